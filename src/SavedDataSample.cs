/*
 * Pairs two non-null samples, original and final; HasBecomeFinal is true only when both are the
 * same instance, not when they are merely equal in value.
 */
using System;

namespace FendaVia.Em2s.TimeSeries
{
	public sealed class SavedDataSample<TValue>
	{
		private readonly DataSample<TValue> original ;
		private readonly DataSample<TValue> final ;

		public SavedDataSample( DataSample<TValue> original, DataSample<TValue> final )
		{
			ValidationHelper.IsNotNull(original, nameof(original));
			ValidationHelper.IsNotNull(final, nameof(final));

			this.original = original ;
			this.final    = final ;
		}

		public Boolean HasBecomeFinal => ReferenceEquals(original, final) ;

		public DataSample<TValue> Original => original ;

		public DataSample<TValue> Final => final ;
	}
}
