/*
 * Pairs a typed time series with its saved samples and exposes the samples through the collection
 * that ToReadOnlyCollection returns. Both arguments are checked for null before they are stored.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class SavedTimeSeriesDataSamples<TValue>
	{
		private readonly ITimeSeries<TValue> timeSeries ;

		private readonly ReadOnlyCollection<SavedDataSample<TValue>> dataSamples ;

		public SavedTimeSeriesDataSamples( ITimeSeries<TValue> timeSeries, IReadOnlyList<SavedDataSample<TValue>> dataSamples )
		{
			ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));
			ValidationHelper.IsNotNull(dataSamples, nameof(dataSamples));

			this.timeSeries = timeSeries ;

			this.dataSamples = dataSamples.ToReadOnlyCollection() ;
		}

		public ITimeSeries<TValue> TimeSeries => timeSeries ;

		public ReadOnlyCollection<SavedDataSample<TValue>> DataSamples => dataSamples ;
	}
}
