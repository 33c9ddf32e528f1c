/*
 * Pairs an untyped time series with deletion criteria, both checked for null and fixed once set.
 * It is the item type of TimeSeriesDataSamplesDeletionCollection.
 */
namespace FendaVia.Em2s.TimeSeries
{
	public sealed class TimeSeriesDataSamplesDeletion
	{
		private readonly ITimeSeries timeSeries;
		private readonly DataSamplesDeletionCriteria criteria;

		public TimeSeriesDataSamplesDeletion( ITimeSeries timeSeries, DataSamplesDeletionCriteria criteria )
		{
			ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries)) ;
			ValidationHelper.IsNotNull(criteria, nameof(criteria)) ;
			this.timeSeries = timeSeries ;
			this.criteria   = criteria ;
		}

		public ITimeSeries TimeSeries => timeSeries ;

		public DataSamplesDeletionCriteria Criteria => criteria ;
	}
}
