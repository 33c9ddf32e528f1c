/*
 * Pairs an untyped time series with status-record deletion criteria, checking both for null before
 * storing them. It is the item type of the collection in
 * TimeSeriesDataSamplesStatusRecordsDeletionCriteria.
 */
namespace FendaVia.Em2s.TimeSeries
{
	public sealed class TimeSeriesDataSamplesStatusRecordsDeletion
	{
		private readonly ITimeSeries                                                          timeSeries;
		private readonly DataSamplesStatusRecordsDeletionCriteria criteria;

		public TimeSeriesDataSamplesStatusRecordsDeletion(ITimeSeries timeSeries,
		                                                  DataSamplesStatusRecordsDeletionCriteria    criteria)
		{
			ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries)) ;
			ValidationHelper.IsNotNull(criteria, nameof(criteria)) ;
			this.timeSeries = timeSeries ;
			this.criteria   = criteria ;
		}

		public ITimeSeries TimeSeries => timeSeries ;

		public DataSamplesStatusRecordsDeletionCriteria Criteria => criteria ;
	}
}
