/*
 * Deletion-entry collection whose internal constructor lets only this assembly create instances.
 */
namespace FendaVia.Em2s.TimeSeries
{
	public sealed class TimeSeriesDataSamplesDeletionCollection : FendaVia.Em2s.Collections.NonNullItemCollection<TimeSeriesDataSamplesDeletion>
	{
		internal TimeSeriesDataSamplesDeletionCollection()
		{
		}
	}
}
