/*
 * Rejects NaN, positive infinity and negative infinity, each with its own ArgumentException
 * message, so only finite doubles, zero and negatives included, get through.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace FendaVia.Em2s.TimeSeries
{
	partial class DataSampleValueValidator<TValue>
	{
		private sealed class ScalarDataSampleValueValidator : DataSampleValueValidator<Double>
		{
			public override void Validate( Double value, String argumentName )
			{
				if ( Double.IsNaN(value) )
					throw new ArgumentException(Em2sTimeSeriesResources.DoubleDataSampleNaNValueNotSupported, argumentName) ;

				if ( Double.IsPositiveInfinity(value) )
					throw new ArgumentException(Em2sTimeSeriesResources.DoubleDataSamplePositiveInfinityValueNotSupported, argumentName) ;

				if ( Double.IsNegativeInfinity(value) )
					throw new ArgumentException(Em2sTimeSeriesResources.DoubleDataSampleNegativeInfinityValueNotSupported, argumentName) ;

				// The argument name is checked only after the value, so a bad value with a blank
				// name reports the value error.
				base.Validate(value, argumentName);
			}
		}
	}
}
