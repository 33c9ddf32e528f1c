/*
 * Pairs a time series with a count, which must be zero or more, as one entry of a deletion result;
 * both are set once.
 */
using System;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class DeletedTimeSeriesDataSamplesResult
	{
		private readonly ITimeSeries timeSeries;
		private readonly Int32       count;

		public DeletedTimeSeriesDataSamplesResult( ITimeSeries timeSeries, Int32 count )
		{
			ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries)) ;
			ValidationHelper.IsGreaterOrEqualThan(count, 0) ;
			this.timeSeries = timeSeries ;
			this.count      = count ;
		}

		public ITimeSeries TimeSeries => timeSeries ;

		public Int32 Count => count ;
	}
}
