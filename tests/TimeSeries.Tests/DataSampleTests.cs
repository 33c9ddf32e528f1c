/*
 * Tests building data samples with the fluent builder: flags, quality, status and tags,
 * whole-second UTC times, case-insensitive tag names, missing samples and approximate comparison.
 * Each case starts from DataSample.Create, chains builder calls and gets a DataSample<double> by
 * assigning the builder to it, so that conversion is part of every case.
 */
namespace FendaVia.Em2s.TimeSeries.Tests;

public class DataSampleTests
{
	private static readonly DateTime Time = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	[Fact]
	public void BuiltSampleKeepsValueAndIgnoredFlag()
	{
		DataSample<double> sample = DataSample.Create(Time, 4.5).Ignore();

		Assert.Equal(4.5, sample.Value);
		Assert.True(sample.IsIgnored);
	}

	[Fact]
	public void BuilderSetsEveryFlagAndASampleCopiesBackIntoABuilder()
	{
		DataSample<double> sample = DataSample.Create(Time, 2.0)
			.Invalid()
			.WithQuality(DataSampleQuality.Uncertain)
			.WithTag("Source", "gauge")
			.WithTag("checked");

		// Create() on a built sample gives a new builder holding its values, so WithValue and
		// Valid change only the copy; the last assertion shows the original still holds 2.0.
		DataSample<double> copy = sample.Create().WithValue(3.0).Valid();

		Assert.False(sample.IsValid);
		Assert.Equal(DataSampleQuality.Uncertain, sample.Quality);
		Assert.Equal(DataSampleStatus.Raw, sample.Status);
		// Tag lookup ignores case, and a tag added with a name alone holds a null value.
		Assert.Equal("gauge", sample.Tags["source"]);
		Assert.Null(sample.Tags["Checked"]);
		Assert.Equal((Time, 3.0, true, DataSampleQuality.Uncertain, 2), (copy.Time, copy.Value, copy.IsValid, copy.Quality, copy.Tags.Count));
		Assert.Equal(2.0, sample.Value);
	}

	[Theory]
	[InlineData(DateTimeKind.Unspecified, 0)]
	[InlineData(DateTimeKind.Utc, 1)]
	public void TimeMustBeUtcWithNoPartBelowTheSecond(DateTimeKind kind, int milliseconds)
	{
		var time = new DateTime(2026, 1, 1, 0, 0, 0, milliseconds, kind);

		Assert.Throws<ArgumentException>(() => DataSample.Create(time, 1.0));
		Assert.Throws<ArgumentException>(() => DataSample<double>.CreateMissing(time));
	}

	[Fact]
	public void TagNamesAreUniqueWhateverTheirCaseAndWithTagReplacesTheValue()
	{
		var builder = DataSample.Create(Time, 1.0).WithTag("Flow", "low").WithTag("FLOW", "high");

		// The second WithTag replaced the first because FLOW and Flow count as the same name, so
		// adding flow again is a duplicate.
		Assert.Throws<ArgumentException>(() => builder.Tags.Add("flow"));
		DataSample<double> sample = builder;

		Assert.Equal("high", Assert.Single(sample.Tags).Value);
		Assert.True(sample.Tags.Contains("flow"));
		// Reading or setting an unknown tag throws ArgumentException, so the indexer cannot add a
		// tag.
		Assert.Throws<ArgumentException>(() => sample.Tags["level"]);
		Assert.Throws<ArgumentException>(() => builder.Tags["level"] = "x");
	}

	[Fact]
	public void MissingSampleHasNoValue()
	{
		DataSample<double> sample = DataSample.Create(Time, 1.0).Missing();

		Assert.True(sample.IsMissing);
		var error = Assert.Throws<InvalidOperationException>(() => sample.Value);
		Assert.Contains("missing", error.Message);
		Assert.True(sample.IsInvalidOrMissing());
		// A missing sample has no value, so it compares equal to nothing, not even zero.
		Assert.False(sample.HasValueEqualTo(0.0));
	}

	[Theory]
	[InlineData(1.0000000005, 1.0, true)]
	[InlineData(1.1, 1.0, false)]
	public void HasValueEqualToComparesWithinEpsilon(double value, double other, bool expected)
	{
		DataSample<double> sample = DataSample.Create(Time, value);

		Assert.Equal(expected, sample.HasValueEqualTo(other));
		Assert.False(sample.HasValueEqualTo(other, null));
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void IsInvalidOrMissingFollowsTheValidity(bool isValid, bool expected)
	{
		DataSample<double> sample = DataSample.Create(Time, 1.0).WithValidity(isValid);

		Assert.Equal(expected, sample.IsInvalidOrMissing());
	}
}
