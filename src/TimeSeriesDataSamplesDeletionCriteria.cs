/*
 * Creates its deletion collection at construction; the property has no setter, so the collection
 * cannot be replaced.
 */
namespace FendaVia.Em2s.TimeSeries
{
	public sealed class TimeSeriesDataSamplesDeletionCriteria
	{
		private readonly TimeSeriesDataSamplesDeletionCollection timeSeries ;

		public TimeSeriesDataSamplesDeletionCriteria()
		{
			this.timeSeries = new TimeSeriesDataSamplesDeletionCollection() ;
		}

		public TimeSeriesDataSamplesDeletionCollection TimeSeries => timeSeries ;
	}
}
