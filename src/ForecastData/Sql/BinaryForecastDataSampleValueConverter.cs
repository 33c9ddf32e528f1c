using System.Diagnostics.Contracts;
using Microsoft.Extensions.Options;
using FendaVia.Em2s.TimeSeries.DataSamples;

namespace FendaVia.Em2s.TimeSeries.ForecastData.Sql;

/// <summary>
/// Provides binary data sample value converter (to and from storage type).
/// </summary>
public sealed class BinaryForecastDataSampleValueConverter<TValue> : IDataSampleValueConverter<TValue>
{
	/// <summary>
	/// Read through Value on each conversion, so the compression level is applied as currently
	/// configured.
	/// </summary>
	private readonly IOptions<BinaryTimeSeriesForecastDataRepositoryOptions> options;
	private readonly IDataSampleValueBinarySerializer<TValue> binarySerializer;

	/// <summary>
	/// Initializes a new instance of the <see cref="BinaryForecastDataSampleValueConverter{TValue}" /> class.
	/// </summary>
	/// <param name="binarySerializer">The binary value serializer.</param>
	/// <param name="options">The options.</param>
	public BinaryForecastDataSampleValueConverter(IDataSampleValueBinarySerializer<TValue> binarySerializer, IOptions<BinaryTimeSeriesForecastDataRepositoryOptions> options)
	{
		ValidationHelper.IsNotNull(binarySerializer, nameof(binarySerializer));
		ValidationHelper.IsNotNull(options, nameof(options));

		this.binarySerializer = binarySerializer;

		this.options = options;
	}

	/// <summary>
	/// Converts to storage value.
	/// </summary>
	/// <param name="value">The instance value.</param>
	/// <returns>
	/// The storage value.
	/// </returns>
	public object ConvertTo(TValue value)
	{
		// The value is serialized first, then GZip-compressed; ConvertFrom undoes these steps in
		// reverse order.
		Contract.Assert(value != null);

		var bytes = this.binarySerializer.Serialize(value);

		// Only the compression level is configurable; the algorithm is always GZip.
		return CompressionHelper.Compress(bytes, CompressionAlgorithm.GZip, this.options.Value.DataCompressionLevel);
	}

	/// <summary>
	/// Convert from storage value.
	/// </summary>
	/// <param name="value">The storage value.</param>
	/// <returns>
	/// The instance value.
	/// </returns>
	public TValue ConvertFrom(object value)
	{
		ValidationHelper.IsNotNull(value, nameof(value));
		// The storage value must be the byte array produced by ConvertTo.
		Contract.Assert(value.GetType() == typeof(byte[]));

		// The level is not passed here, so data written at any compression level can be read back.
		var rawData = CompressionHelper.DecompressBytes((byte[])value);

		return this.binarySerializer.Deserialize(rawData);
	}
}
