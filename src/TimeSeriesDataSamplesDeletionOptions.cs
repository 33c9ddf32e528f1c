/*
 * Holds an optional parallelism limit; the setter passes every value, null included, through
 * IsValidId before storing it.
 */
using System;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class TimeSeriesDataSamplesDeletionOptions
	{
		private Int32? maxDegreeOfParallelism ;

		public Int32? MaxDegreeOfParallelism
		{
			get => maxDegreeOfParallelism ;
			set
			{
				ValidationHelper.IsValidId(value, nameof(value));
				maxDegreeOfParallelism = value ;
			}
		}
	}
}
