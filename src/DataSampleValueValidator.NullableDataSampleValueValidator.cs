/*
 * Throws ArgumentNullException for a value equal to default(TValue), which for reference and
 * Nullable types is null, and only then runs the base check on the argument name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace FendaVia.Em2s.TimeSeries
{
	partial class DataSampleValueValidator<TValue>
	{
		private sealed class NullableDataSampleValueValidator : DataSampleValueValidator<TValue>
		{
			public override void Validate( TValue value, String argumentName )
			{
				if ( EqualityComparer<TValue>.Default.Equals(value, default) )
					throw new ArgumentNullException(argumentName) ;

				base.Validate(value, argumentName) ;
			}
		}
	}
}
