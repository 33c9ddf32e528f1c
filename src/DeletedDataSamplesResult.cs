/*
 * Lists per-series deletion outcomes; the constructor copies the given list into an array, so
 * later changes to the caller's list do not show through the read-only TimeSeries collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class DeletedDataSamplesResult
	{
		private readonly ReadOnlyCollection<DeletedTimeSeriesDataSamplesResult> timeSeries ;

		public DeletedDataSamplesResult( IReadOnlyList<DeletedTimeSeriesDataSamplesResult> timeSeries )
		{
			ValidationHelper.AllItemsAreNotNull(timeSeries, nameof(timeSeries));

			this.timeSeries = new ReadOnlyCollection<DeletedTimeSeriesDataSamplesResult>(timeSeries.ToArray()) ;
		}

		public ReadOnlyCollection<DeletedTimeSeriesDataSamplesResult> TimeSeries => timeSeries ;
	}
}
