/*
 * Pairs a typed time series with a snapshot of samples: the constructor enumerates the given
 * sequence once into an array, so a lazy query runs at construction and later changes to the
 * source are not seen. The explicit interface members return the same collection as a list of
 * untyped DataSample, which works because IReadOnlyList is covariant.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class TimeSeriesDataSamples<TValue> : ITimeSeriesDataSamples
	{
		private readonly ITimeSeries<TValue>                  timeSeries ;
		private readonly ReadOnlyCollection<DataSample<TValue>> dataSamples ;

		public TimeSeriesDataSamples( ITimeSeries<TValue> timeSeries,
		                              IEnumerable<DataSample<TValue>>    dataSamples )
		{
			ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));
			ValidationHelper.IsNotNull(dataSamples, nameof(dataSamples));

			this.timeSeries  = timeSeries ;
			this.dataSamples = new ReadOnlyCollection<DataSample<TValue>>(dataSamples.ToArray()) ;
		}

		public ITimeSeries<TValue> TimeSeries => timeSeries ;

		public ReadOnlyCollection<DataSample<TValue>> DataSamples => dataSamples ;

		ITimeSeries ITimeSeriesDataSamples.TimeSeries => timeSeries ;

		IReadOnlyList<DataSample> ITimeSeriesDataSamples.DataSamples => dataSamples ;

		public override String ToString()
		{
			return StringHelper.FormatCurrentCulture("{0} (DataSamples count = {1})", TimeSeries, DataSamples.Count) ;
		}
	}
}
