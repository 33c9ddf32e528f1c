/*
 * Holds status-record deletion entries in a collection that cannot be replaced, and a
 * NewUpdatedTime that starts as the precise UTC time at construction and can be reassigned without
 * checks.
 */
using System;
using FendaVia.Em2s.Collections;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class TimeSeriesDataSamplesStatusRecordsDeletionCriteria
	{
		private readonly NonNullItemCollection<TimeSeriesDataSamplesStatusRecordsDeletion> timeSeries;

		public TimeSeriesDataSamplesStatusRecordsDeletionCriteria()
		{
			timeSeries = new NonNullItemCollection<TimeSeriesDataSamplesStatusRecordsDeletion>() ;
			NewUpdatedTime = DateTimeHelper.UtcNowPrecise ;
		}

		public NonNullItemCollection<TimeSeriesDataSamplesStatusRecordsDeletion> TimeSeries => timeSeries ;
		public DateTime                                                NewUpdatedTime { get ; set ; }
	}
}
