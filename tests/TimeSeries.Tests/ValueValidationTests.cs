/*
 * Tests that creating or changing a sample refuses values it cannot hold: non-finite doubles, and
 * null for reference and nullable types.
 */
namespace FendaVia.Em2s.TimeSeries.Tests;

public class ValueValidationTests
{
	private static readonly DateTime Time = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	[Theory]
	[InlineData(double.NaN, "NaN")]
	[InlineData(double.PositiveInfinity, "positive infinity")]
	[InlineData(double.NegativeInfinity, "negative infinity")]
	public void NonFiniteDoublesAreRefused(double value, string message)
	{
		// Create, nullable Create and WithValue all refuse the value, and the message names which
		// kind of non-finite value it is.
		Assert.Contains(message, Assert.Throws<ArgumentException>(() => DataSample.Create(Time, value)).Message);
		Assert.Contains(message, Assert.Throws<ArgumentException>(() => DataSample.Create<double?>(Time, value)).Message);
		Assert.Contains(message, Assert.Throws<ArgumentException>(() => DataSample.Create(Time, 1.0).WithValue(value)).Message);
	}

	[Fact]
	public void NullIsRefusedForReferenceAndNullableValues()
	{
		Assert.Throws<ArgumentNullException>(() => DataSample.Create<string>(Time, null!));
		Assert.Throws<ArgumentNullException>(() => DataSample.Create<double?>(Time, null));
		Assert.Equal("text", ((DataSample<string>)DataSample.Create(Time, "text")).Value);
	}
}
