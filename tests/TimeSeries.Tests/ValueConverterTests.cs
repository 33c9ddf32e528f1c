/*
 * Tests the value converters used to store sample values: compressed binary converters for
 * ordinary and forecast series, the double converter, and the mapping of stored status codes to
 * status objects.
 */
using System.Text;
using FendaVia.Em2s.TimeSeries.DataSamples;
using FendaVia.Em2s.TimeSeries.ForecastData.Sql;
using Microsoft.Extensions.Options;

namespace FendaVia.Em2s.TimeSeries.Tests;

public class ValueConverterTests
{
	/// <summary>
	/// UTF-8 round trip, so the text comes back unchanged.
	/// </summary>
	private sealed class TextSerializer : IDataSampleValueBinarySerializer<string>
	{
		public byte[] Serialize(string value) => Encoding.UTF8.GetBytes(value);

		public string Deserialize(byte[] data) => Encoding.UTF8.GetString(data);
	}

	/// <summary>
	/// A 15-character phrase repeated 50 times gives 750 ASCII characters, repetitive enough that
	/// compression must shrink it below that many bytes.
	/// </summary>
	private static readonly string Text = string.Concat(Enumerable.Repeat("rain gauge 42; ", 50));

	[Theory]
	[InlineData(CompressionLevel.Maximum)]
	[InlineData(CompressionLevel.Balanced)]
	public void BinaryConvertersGiveTheValueBackAtTheirLevel(CompressionLevel level)
	{
		var converter = new BinaryDataSampleValueConverter<string>(new TextSerializer(),
			Options.Create(new BinaryTimeSeriesRepositoryOptions { DataCompressionLevel = level }));
		var forecastConverter = new BinaryForecastDataSampleValueConverter<string>(new TextSerializer(),
			Options.Create(new BinaryTimeSeriesForecastDataRepositoryOptions { DataCompressionLevel = level }));

		var stored = Assert.IsType<byte[]>(converter.ConvertTo(Text));
		var forecastStored = Assert.IsType<byte[]>(forecastConverter.ConvertTo(Text));

		Assert.True(stored.Length < Text.Length);
		Assert.Equal(Text, converter.ConvertFrom(stored));
		Assert.Equal(Text, forecastConverter.ConvertFrom(forecastStored));
		// The ordinary converter reads the forecast converter's bytes, so both write the same
		// format at a given level.
		Assert.Equal(Text, converter.ConvertFrom(forecastStored));
	}

	[Fact]
	public void DoubleConverterStoresTheValueAsItIs()
	{
		var converter = DoubleDataSampleValueConverter.Instance;

		Assert.Equal(2.5, converter.ConvertFrom(converter.ConvertTo(2.5)));
	}

	[Theory]
	[InlineData(DataSampleStatusInfo.Raw, "Raw")]
	[InlineData(DataSampleStatusInfo.User, "User")]
	[InlineData(DataSampleStatusInfo.Reconstructed, "Reconstructed")]
	[InlineData(DataSampleStatusInfo.Estimated, "Estimated")]
	public void StatusInfoConvertsToTheStatusOfTheSameName(DataSampleStatusInfo info, string name)
	{
		// Each status code maps to the very instance FromName returns for its name.
		Assert.Same(DataSampleStatus.FromName(name), info.ConvertToDataSampleStatus());
	}

	[Fact]
	public void UnknownStatusInfoIsNotSupported()
	{
		// A value with no mapping throws NotSupportedException.
		Assert.Throws<NotSupportedException>(() => ((DataSampleStatusInfo)9).ConvertToDataSampleStatus());
	}
}
