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
}
