/*
 * Tests the per-status records of earlier values kept on a sample: setting, replacing and marking
 * records missing through the builder, reading them back, and picking the most recently updated
 * one.
 */
namespace FendaVia.Em2s.TimeSeries.Tests;

public class RecordByStatusTests
{
	private static readonly DateTime Time = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	[Fact]
	public void EarlierValuesAreKeptByStatus()
	{
		var builder = DataSample.Create(Time, 5.0).WithStatus(DataSampleStatus.Reconstructed);
		builder.RecordByStatus.Set(DataSampleStatus.Raw, 4.0).WithUpdatedTime(Time.AddHours(2));
		builder.RecordByStatus.SetMissing(DataSampleStatus.Estimated).WithUpdatedTime(Time.AddHours(1));
		DataSample<double> sample = builder;

		var raw = sample.RecordByStatus[DataSampleStatus.Raw];
		// A record takes the sample's time, not its updated time, and its Final equals the sample.
		Assert.Equal((4.0, Time, sample), (raw.Value, raw.Time, raw.Final));
		Assert.True(sample.RecordByStatus[DataSampleStatus.Estimated].IsMissing);
		Assert.True(sample.RecordByStatus.Contains(DataSampleStatus.Estimated));
		// The sample's own status, Reconstructed, gets no record.
		Assert.False(sample.RecordByStatus.Contains(DataSampleStatus.Reconstructed));
		// Raw wins because its updated time is two hours on, against one hour for Estimated.
		Assert.Same(raw, sample.RecordByStatus.GetMostRecentRecord());
		Assert.Equal(DataSampleStatus.Estimated, sample.RecordByStatus.GetMostRecentRecordExcept(DataSampleStatus.Raw)!.Status);
		Assert.Throws<ArgumentException>(() => sample.RecordByStatus[DataSampleStatus.Reconstructed]);
	}

	[Fact]
	public void SettingTheRecordOfAStatusAgainReplacesItsValue()
	{
		var builder = DataSample.Create(Time, 5.0);
		builder.RecordByStatus.Set(DataSampleStatus.Raw, 4.0);
		builder.RecordByStatus.Set(DataSampleStatus.Raw, 3.0);
		builder.RecordByStatus.Set(DataSampleStatus.Estimated, 2.0);
		// SetMissing replaces the value 2.0 set just before for the same status.
		builder.RecordByStatus.SetMissing(DataSampleStatus.Estimated);
		DataSample<double> sample = builder;

		Assert.Equal(3.0, sample.RecordByStatus[DataSampleStatus.Raw].Value);
		Assert.True(sample.RecordByStatus[DataSampleStatus.Estimated].IsMissing);
	}

	[Fact]
	public void SampleWithoutRecordsHasNone()
	{
		DataSample<double> sample = DataSample.Create(Time, 5.0);

		Assert.Null(sample.RecordByStatus.GetMostRecentRecord());
		Assert.Null(sample.RecordByStatus.GetMostRecentRecordExcept(DataSampleStatus.Raw));
	}

	[Fact]
	public void UserStatusCannotHoldAnEarlierValue()
	{
		var builder = DataSample.Create(Time, 5.0);

		// User is refused by both Set and SetMissing, and the message names the status.
		var error = Assert.Throws<ArgumentException>(() => builder.RecordByStatus.Set(DataSampleStatus.User, 1.0));
		Assert.Contains("User", error.Message);
		Assert.Throws<ArgumentException>(() => builder.RecordByStatus.SetMissing(DataSampleStatus.User));
	}
}
