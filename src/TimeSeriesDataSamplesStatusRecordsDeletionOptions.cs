/*
 * Carries a progress reporter for status-record deletion that starts as Progress.None; the setter
 * passes every new value through the null check.
 */
namespace FendaVia.Em2s.TimeSeries
{
	public sealed class TimeSeriesDataSamplesStatusRecordsDeletionOptions
	{
		private IProgress progress ;

		public TimeSeriesDataSamplesStatusRecordsDeletionOptions()
		{
			progress = FendaVia.Em2s.Progress.None ;
		}

		public IProgress Progress
		{
			get => progress ;
			set
			{
				ValidationHelper.IsNotNull(value, nameof(value));
				progress = value ;
			}
		}
	}
}
