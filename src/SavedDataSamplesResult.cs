/*
 * Wraps per-series save outcomes in a read-only collection over an array copy of the given list;
 * only the list itself is checked for null, not its items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class SavedDataSamplesResult<TValue>
	{
		private readonly ReadOnlyCollection<SavedTimeSeriesDataSamples<TValue>> timeSeries ;

		public SavedDataSamplesResult( IReadOnlyList<SavedTimeSeriesDataSamples<TValue>> timeSeries )
		{
			ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));

			this.timeSeries = new ReadOnlyCollection<SavedTimeSeriesDataSamples<TValue>>(timeSeries.ToArray()) ;
		}

		public ReadOnlyCollection<SavedTimeSeriesDataSamples<TValue>> TimeSeries => timeSeries ;
	}
}
