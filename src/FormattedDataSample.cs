/*
 * Adds a formatted string and a display string to a data sample; ToString returns the formatted
 * string instead of the base description. Some constructors copy every field and the status
 * records from an existing sample but take a new value; others build a fresh sample through the
 * base public constructors. DisplayValue equals the formatted string unless a separate display
 * string is given. CreateFormattedMissing builds a sample with no value through the base
 * constructor that skips checks.
 */
using System;
using System.Collections.Generic;

namespace FendaVia.Em2s.TimeSeries
{
	public class FormattedDataSample<TValue> : DataSample<TValue>
	{
		/// <summary>
		/// Reference sample whose Status, IsIgnored, IsValid and Quality supply the defaults for
		/// CreateFormattedMissing: Raw, not ignored, valid and Good, from the two-argument
		/// constructor. Its time and value are never read.
		/// </summary>
		private static readonly DataSample<Double>                          defaultValues = new DataSample<Double>(new DateTime(1975, 04, 04, 00, 00, 00, DateTimeKind.Utc), 0.0) ;
		private readonly        String                                      formattedvalue ;

		/// <summary>
		/// Takes time, update time, status, flags, quality, tags and records from dataSample but
		/// the value from the argument.
		/// </summary>
		public FormattedDataSample( DataSample<TValue> dataSample, TValue value, String formattedValue )
			: this(dataSample.Time, dataSample.UpdatedTime, dataSample.Status, value, dataSample.IsIgnored, dataSample.IsValid, dataSample.Quality, dataSample.Tags, AllRecordValues(dataSample), formattedValue)
		{
			DisplayValue = formattedValue ;
		}

		public FormattedDataSample( DataSample<TValue> dataSample, TValue value, String formattedValue, String displayValue )
			: this(dataSample.Time, dataSample.UpdatedTime, dataSample.Status, value, dataSample.IsIgnored, dataSample.IsValid, dataSample.Quality, dataSample.Tags, AllRecordValues(dataSample), formattedValue)
		{
			// Replaces the DisplayValue the chained constructor set from formattedValue; a
			// get-only auto-property can be assigned again inside a constructor.
			DisplayValue = displayValue ;
		}

		public FormattedDataSample( DateTime time, TValue value, String formattedValue, String displayValue )
			: base(time, value)
		{
			formattedvalue = formattedValue ;

			DisplayValue = displayValue ;
		}

		public FormattedDataSample( DateTime time, TValue value, String formattedValue )
			: base(time, value)
		{
			formattedvalue = formattedValue ;

			DisplayValue = formattedValue ;
		}

		public FormattedDataSample( DateTime time, TValue value, DataSampleStatus status, String formattedValue )
			: base(time, value, status)
		{
			formattedvalue = formattedValue ;

			DisplayValue = formattedValue ;
		}

		/// <summary>
		/// Sets neither formattedvalue nor DisplayValue, so both stay null; CreateFormattedMissing
		/// builds its samples this way.
		/// </summary>
		internal FormattedDataSample( DateTime time, DateTime updatedTime, DataSampleStatus status, Boolean isIgnored, Boolean isValid, DataSampleQuality quality, IReadOnlyList<DataSampleTag> tags )
			: base(time, updatedTime, status, isIgnored, isValid, quality, tags)
		{
		}

		internal FormattedDataSample( DateTime                                        time,
		                              DateTime                                        updatedTime,
		                              DataSampleStatus                                status,
		                              DataSampleValue<TValue>                         value,
		                              Boolean                                         isIgnored,
		                              Boolean                                         isValid,
		                              DataSampleQuality                               quality,
		                              IReadOnlyList<DataSampleTag>                    tags,
		                              IReadOnlyDictionary<DataSampleStatus, DataSampleRecord<TValue>> recordByStatus,
		                              String                                          formattedValue )
			: base(time, updatedTime, status, value, isIgnored, isValid, quality, tags, recordByStatus)
		{
			formattedvalue = formattedValue ;

			DisplayValue = formattedValue ;
		}

		public String FormattedValue => formattedvalue ;
		public String DisplayValue   { get ; }

		#region Methods

		public static FormattedDataSample<TValue> CreateFormattedMissing( DateTime               time,
		                                                                  DateTime?              updatedTime = null,
		                                                                  DataSampleQuality?     quality = null )
		{
			// A null updatedTime becomes the current precise UTC time and a null quality becomes
			// the reference sample's quality; a new DataSampleTagCollectionBuilder is passed as
			// the tag list.
			return new FormattedDataSample<TValue>(time,
			                                       updatedTime ?? DateTimeHelper.UtcNowPrecise,
			                                       defaultValues.Status,
			                                       defaultValues.IsIgnored,
			                                       defaultValues.IsValid,
			                                       quality ?? defaultValues.Quality,
			                                       new DataSampleTagCollectionBuilder()) ;
		}

		public override String ToString()
		{
			// Returns the formatted string as given, which is null for samples made by
			// CreateFormattedMissing.
			return formattedvalue ;
		}

		/// <summary>
		/// Falls back to a new empty dictionary when RecordByStatus is null; its Count of zero then
		/// makes the base constructor use the shared Empty record.
		/// </summary>
		private static IReadOnlyDictionary<DataSampleStatus, DataSampleRecord<TValue>> AllRecordValues( DataSample<TValue> dataSample )
		{
			if ( dataSample.RecordByStatus != null )
				return dataSample.RecordByStatus.AllValues ;

			return new Dictionary<DataSampleStatus, DataSampleRecord<TValue>>();
		}

		#endregion
	}
}
