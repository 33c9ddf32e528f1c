/*
 * Pairs a typed time series with one sample and also exposes both, through explicit
 * implementation, as the untyped ITimeSeries and DataSample of ITimeSeriesDataSample. Only the
 * series is checked for null.
 */
using System;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class TimeSeriesDataSample<TValue> : ITimeSeriesDataSample
	{
		private readonly ITimeSeries<TValue> timeSeries ;
		private readonly DataSample<TValue>  dataSample ;

		public TimeSeriesDataSample( ITimeSeries<TValue> timeSeries, DataSample<TValue> dataSample )
		{
			ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));

			this.timeSeries = timeSeries ;
			this.dataSample  = dataSample ;
		}

		public ITimeSeries<TValue> TimeSeries => timeSeries ;

		public DataSample<TValue> DataSample => dataSample ;

		ITimeSeries ITimeSeriesDataSample.TimeSeries => timeSeries ;

		DataSample ITimeSeriesDataSample.DataSample => dataSample ;

		public override String ToString()
		{
			return StringHelper.FormatCurrentCulture("{0} (DataSample: {1})", TimeSeries, DataSample) ;
		}
	}
}
