/*
 * Validates a nullable double in two stages: the nullable validator rejects null first, then the
 * unwrapped value goes through the double validator's NaN and infinity checks.
 */
using System;

namespace FendaVia.Em2s.TimeSeries
{
	partial class DataSampleValueValidator<TValue>
	{
		private sealed class NullableScalarDataSampleValueValidator : DataSampleValueValidator<Double?>
		{
			private static readonly DataSampleValueValidator<Double?>.NullableDataSampleValueValidator nullableValidator = new() ;

			public override void Validate( Double? value, String argumentName )
			{
				nullableValidator.Validate(value, argumentName);

				DataSampleValueValidator<Double>.Instance.Validate(value!.Value, argumentName);
			}
		}
	}
}
