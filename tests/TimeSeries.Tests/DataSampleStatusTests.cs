/*
 * Checks that DataSampleStatus finds the same status by priority and by name in any case, and that
 * it rejects a priority or name it does not know.
 */
namespace FendaVia.Em2s.TimeSeries.Tests;

public class DataSampleStatusTests
{
	[Theory]
	[InlineData(50, "Estimated")]
	[InlineData(100, "Raw")]
	[InlineData(150, "Reconstructed")]
	[InlineData(200, "User")]
	public void StatusIsFoundByPriorityAndByNameInAnyCase(byte priority, string name)
	{
		var status = DataSampleStatus.FromPriority(priority);

		Assert.Equal(name, status.ToString());
		// Assert.Same requires the name lookup to return the very instance that the priority
		// lookup returned.
		Assert.Same(status, DataSampleStatus.FromName(name.ToUpperInvariant()));
		Assert.True(DataSampleStatus.IsValidName(name.ToLowerInvariant()));
		Assert.True(DataSampleStatus.IsValidPriority(priority));
	}

	[Fact]
	public void UnknownPriorityOrNameThrows()
	{
		// An unknown priority throws InvalidOperationException with a message that includes the
		// priority.
		var error = Assert.Throws<InvalidOperationException>(() => DataSampleStatus.FromPriority(7));
		Assert.Contains("7", error.Message);
		Assert.Throws<InvalidOperationException>(() => DataSampleStatus.FromName("Computed"));
		Assert.False(DataSampleStatus.IsValidName("Computed"));
		Assert.False(DataSampleStatus.IsValidPriority(7));
	}
}
