/*
 * Tests that a formatted sample wraps a built sample with its own value and two strings, keeping
 * the time, flags, tags and records of the sample it wraps.
 */
namespace FendaVia.Em2s.TimeSeries.Tests;

public class FormattedDataSampleTests
{
	private static readonly DateTime Time = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	[Fact]
	public void FormattedSampleKeepsTheSampleAndItsRecords()
	{
		var builder = DataSample.Create(Time, 1.25).Ignore().WithTag("Source", "gauge");
		builder.RecordByStatus.Set(DataSampleStatus.Raw, 1.0);
		DataSample<double> sample = builder;

		// The value 1.3 given here replaces the sample's 1.25, and ToString returns the formatted
		// string, not the display one.
		var formatted = new FormattedDataSample<double>(sample, 1.3, "1.3", "1.3 mm");

		Assert.Equal((Time, 1.3, true, "1.3", "1.3 mm"), (formatted.Time, formatted.Value, formatted.IsIgnored, formatted.FormattedValue, formatted.DisplayValue));
		Assert.Equal("gauge", formatted.Tags["Source"]);
		Assert.Equal(1.0, formatted.RecordByStatus[DataSampleStatus.Raw].Value);
		Assert.Equal("1.3", formatted.ToString());
	}

	[Fact]
	public void FormattedMissingSampleHasNoValue()
	{
		// Only the quality is passed; the status falls back to Raw and the formatted value stays
		// null.
		var missing = FormattedDataSample<double>.CreateFormattedMissing(Time, quality: DataSampleQuality.Bad);

		Assert.True(missing.IsMissing);
		Assert.Equal((DataSampleQuality.Bad, DataSampleStatus.Raw), (missing.Quality, missing.Status));
		Assert.Null(missing.FormattedValue);
		Assert.Throws<InvalidOperationException>(() => missing.Value);
	}
}
