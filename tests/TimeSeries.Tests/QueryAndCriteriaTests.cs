/*
 * Tests the argument checks on query, deletion criteria and repository option types, for both
 * ordinary and forecast series. Most cases only construct an object or set one property and expect
 * an exception, so the exact exception type each one throws is part of what is checked.
 */
using FendaVia.Em2s.TimeSeries.ForecastData;
using FendaVia.Em2s.TimeSeries.ForecastData.Sql;

namespace FendaVia.Em2s.TimeSeries.Tests;

public class QueryAndCriteriaTests
{
	private static readonly DateTime Time = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	[Fact]
	public void IntervalQueriesRefuseReversedBounds()
	{
		// Assert.Throws needs the exact type: the interval query throws
		// ArgumentOutOfRangeException, the forecast one plain ArgumentException; equal bounds are
		// accepted by both.
		Assert.Throws<ArgumentOutOfRangeException>(() => new IntervalTimeSeriesQuery(Time.AddHours(1), Time));
		Assert.Throws<ArgumentException>(() => new ForecastIntervalQuery(Time.AddHours(1), Time));
		Assert.Equal(Time, new IntervalTimeSeriesQuery(Time, Time).EndTime);
		Assert.Equal(Time, new ForecastIntervalQuery(Time, Time).EndTime);
	}

	[Fact]
	public void ForecastIntervalQueryRefusesALocalOrMillisecondEndTime()
	{
		Assert.Throws<ArgumentException>(() => new ForecastIntervalQuery(Time, DateTime.SpecifyKind(Time.AddHours(1), DateTimeKind.Local)));
		Assert.Throws<ArgumentException>(() => new ForecastIntervalQuery(Time, Time.AddHours(1).AddMilliseconds(1)));
	}

	[Fact]
	public void InstantQueryReadsAtLeastOneSample()
	{
		var query = new InstantTimeSeriesQuery(Time);

		Assert.Equal(1, query.DataSampleCount);
		// The count defaults to 1 and zero is refused.
		Assert.Throws<ArgumentOutOfRangeException>(() => query.DataSampleCount = 0);
	}

	[Fact]
	public void SnapshotTimeRefusesATimeWithMilliseconds()
	{
		var query = new InstantTimeSeriesQuery(Time);

		Assert.Throws<ArgumentException>(() => query.SnapshotTime = Time.AddMilliseconds(1));
		// Null is allowed and clears the snapshot time.
		query.SnapshotTime = null;
		Assert.Null(query.SnapshotTime);
	}

	[Fact]
	public void StatusRecordsDeletionTakesTheUserStatusAlone()
	{
		var interval = new FiniteIntervalTime(Time, Time.AddDays(1));
		var criteria = DataSamplesStatusRecordsDeletionCriteria.CreateUserStatusCriteria(interval);

		Assert.Same(DataSampleStatus.User, criteria.Status);
		// Only the User status fits these criteria, so changing it throws.
		Assert.Throws<NotSupportedException>(() => criteria.Status = DataSampleStatus.Raw);
#pragma warning disable CS0618
		Assert.Throws<NotSupportedException>(() => new DataSamplesStatusRecordsDeletionCriteria(DataSampleStatus.Estimated, interval));
#pragma warning restore CS0618
	}

	[Fact]
	public void DeletionCriteriaAtOneTimeIsTheClosedIntervalOfThatTime()
	{
		var criteria = new DataSamplesDeletionCriteria(Time);

		// One time becomes an interval whose start and end are both that time.
		Assert.Equal((Time, Time), (criteria.IntervalTime.StartTime, criteria.IntervalTime.EndTime));
	}

	[Fact]
	public void RepositoryOptionsRefuseBlockSizesOfOneOrLess()
	{
		Assert.Throws<ArgumentOutOfRangeException>(() => new TimeSeriesRepositoryOptions { BlockSizeDataSamplesSaving = 1 });
		Assert.Throws<ArgumentOutOfRangeException>(() => new TimeSeriesRepositoryOptions { BlockSizeDataSamplesDeletion = 1 });
		Assert.Throws<ArgumentOutOfRangeException>(() => new TimeSeriesForecastDataRepositoryOptions { BlockSizeDataSamplesSaving = 1 });
		Assert.Throws<ArgumentOutOfRangeException>(() => new TimeSeriesForecastDataRepositoryOptions { BlockSizeDataSamplesDeletion = 1 });
		// 2 is the smallest block size accepted.
		Assert.Equal(2, new TimeSeriesRepositoryOptions { BlockSizeDataSamplesSaving = 2 }.BlockSizeDataSamplesSaving);
	}
}
