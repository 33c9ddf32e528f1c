/*
 * Holds a UTC start and end time, each with no milliseconds. The constructor rejects a start later
 * than the end and accepts equal times; the setters check each time on its own, without comparing
 * the two.
 */
using System;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class IntervalTimeSeriesQuery : TimeSeriesQueryBase
	{
		private DateTime startTime ;

		private DateTime endTime ;

		public IntervalTimeSeriesQuery( DateTime startTime, DateTime endTime )
		{
			ValidationHelper.IsUtcDateTime(startTime, nameof(startTime));
			ValidationHelper.HasNoMillisecond(startTime, nameof(startTime));
			ValidationHelper.IsUtcDateTime(endTime, nameof(endTime));
			ValidationHelper.HasNoMillisecond(endTime, nameof(endTime));
			if ( startTime > endTime )
                throw new ArgumentOutOfRangeException();
			// Assigning through the setters runs the UTC and millisecond checks a second time.
			StartTime = startTime;
			EndTime = endTime;
		}

		public DateTime StartTime
		{
			get => startTime;
			set
			{
				ValidationHelper.IsUtcDateTime(value, nameof(StartTime));
				ValidationHelper.HasNoMillisecond(value, nameof(StartTime));
				startTime = value;
			}
		}

		public DateTime EndTime
		{
			get => endTime;
			set
			{
				ValidationHelper.IsUtcDateTime(value, nameof(EndTime));
				ValidationHelper.HasNoMillisecond(value, nameof(EndTime));
				endTime = value;
			}
		}
	}
}
