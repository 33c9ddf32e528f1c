/*
 * Chooses one validator per TValue when the type is first used and exposes it as Instance: Double
 * gets the finite check, Double? the null-then-finite check, other reference and Nullable types
 * the null check, other value types only the argument-name check.
 */
using System;

namespace FendaVia.Em2s.TimeSeries
{
	partial class DataSampleValueValidator<TValue>
	{
		public static DataSampleValueValidator<TValue> Instance => instance ;

		private static readonly DataSampleValueValidator<TValue> instance = Create() ;

		private DataSampleValueValidator()
		{
		}

		private static DataSampleValueValidator<TValue> Create()
		{
			var type = typeof(TValue) ;

			if ( type == typeof(Double) )
				return ((DataSampleValueValidator<TValue>)(Object)(new ScalarDataSampleValueValidator()));
			
			// Must come before the general Nullable test below, which would otherwise catch
			// Double? and skip the finite check.
			if ( type == typeof(Double?) )
				return ((DataSampleValueValidator<TValue>)(Object)(new NullableScalarDataSampleValueValidator()));

			if ( type.IsClass || Nullable.GetUnderlyingType(type) != null )
				return new NullableDataSampleValueValidator() ;

			return new DataSampleValueValidator<TValue>() ;
		}

		public virtual void Validate( TValue value, String argumentName )
		{
			ValidationHelper.IsNotNullOrWhiteSpace(argumentName, nameof(argumentName));
		}
	}
}
