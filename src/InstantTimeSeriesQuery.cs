/*
 * Describes a query at one UTC time with no milliseconds, plus an AfterTime flag and a sample
 * count that starts at 1 and cannot be set below 1. The Time setter repeats the constructor's
 * checks.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace FendaVia.Em2s.TimeSeries
{
	public class InstantTimeSeriesQuery : TimeSeriesQueryBase
	{
		private DateTime time ;
		private Int32    dataSampleCount ;

		public InstantTimeSeriesQuery( DateTime time )
		{
			ValidationHelper.IsUtcDateTime(time, nameof(time));
			ValidationHelper.HasNoMillisecond(time, nameof(time));

			this.time = time ;
			this.dataSampleCount = 1 ;
		}

		public DateTime Time
		{
			get => time ;
			set
			{
				ValidationHelper.IsUtcDateTime(value, nameof(Time));
				ValidationHelper.HasNoMillisecond(value, nameof(Time));

				time = value ;
			}
		}

		public Boolean AfterTime { get ; set ; }

		public Int32 DataSampleCount
		{
			get => dataSampleCount ;
			set
			{
				ValidationHelper.IsGreaterOrEqualThan(value, 1, nameof(DataSampleCount));

				dataSampleCount = value ;
			}
		}
		
	}
}
