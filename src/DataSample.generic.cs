/*
 * Holds one time-stamped value with its status, update time, flags, quality, tags and per-status
 * records; the value and record map are fixed once built. The two public constructors chain into
 * the internal one, defaulting to Raw status, the current precise UTC update time, not ignored,
 * valid, Good quality, no tags and no records. That internal constructor validates every argument
 * and stores the value and record map. Missing samples come from CreateMissing, which returns a
 * DataSampleBuilder instead of calling a constructor.
 */
using System;
using System.Collections.Generic;

namespace FendaVia.Em2s.TimeSeries
{
	public class DataSample<TValue> : DataSample, IDataSampleWithStatusRecord<TValue>
	{
		/// <summary>
		/// Shared empty map handed down by the public constructors; its Count of zero makes the
		/// internal constructor store DataSampleStatusRecord.Empty instead of building a record.
		/// </summary>
		private static readonly IReadOnlyDictionary<DataSampleStatus, DataSampleRecord<TValue>> noRecordByStatus = new Dictionary<DataSampleStatus, DataSampleRecord<TValue>>(0) ;

		private readonly DataSampleValue<TValue>        value ;
		private readonly DataSampleStatusRecord<TValue> recordByStatus ;

		public DataSample( DateTime time, TValue value )
			: this(time, value, DataSampleStatus.Raw)
		{
			// The chained constructors have already made these same checks, so these run a second
			// time after the sample is built.
			ValidationHelper.IsUtcDateTime(time, nameof(time));
			ValidationHelper.HasNoMillisecond(time, nameof(time));
		}

		public DataSample( DateTime time, TValue value, DataSampleStatus status )
			: this(time, DateTimeHelper.UtcNowPrecise, status, value, isIgnored : false, isValid : true, DataSampleQuality.Good, DataSampleTagCollection.Empty, noRecordByStatus)
		{
			ValidationHelper.IsUtcDateTime(time,   nameof(time));
			ValidationHelper.HasNoMillisecond(time, nameof(time));
			ValidationHelper.IsNotNull(status, nameof(status));
		}

		internal DataSample( DateTime                                       time,
		                     DateTime                                       updatedTime,
		                     DataSampleStatus                               status,
		                     DataSampleValue<TValue>                        value,
		                     Boolean                                        isIgnored,
		                     Boolean                                        isValid,
		                     DataSampleQuality                              quality,
		                     IReadOnlyList<DataSampleTag>                   tags,
		                     IReadOnlyDictionary<DataSampleStatus, DataSampleRecord<TValue>> recordByStatus )
			: base(time, updatedTime, status, isIgnored, isValid, quality, tags)
		{
			ValidationHelper.IsUtcDateTime(updatedTime, nameof(updatedTime));
			ValidationHelper.IsUtcDateTime(time,        nameof(time));
			ValidationHelper.HasNoMillisecond(time,        nameof(time));
			ValidationHelper.IsNotNull(status,      nameof(status));
			ValidationHelper.IsDefined(quality,     nameof(quality));
			ValidationHelper.AllItemsAreNotNull(tags, nameof(tags));
			ValidationHelper.IsNotNull(recordByStatus, nameof(recordByStatus));

			this.value = value ;

			// An empty map shares the single Empty record; a non-empty one gets its own record
			// built from this sample and the map.
			this.recordByStatus = recordByStatus.Count == 0
				? DataSampleStatusRecord<TValue>.Empty
				: new DataSampleStatusRecord<TValue>(this, recordByStatus) ;
		}

		/// <summary>
		/// Leaves the value and record-map fields at their defaults and runs none of the checks
		/// made by the other constructors.
		/// </summary>
		private protected DataSample( DateTime             time,
		                              DateTime             updatedTime,
		                              DataSampleStatus     status,
		                              Boolean              isIgnored,
		                              Boolean              isValid,
		                              DataSampleQuality    quality,
		                              IReadOnlyList<DataSampleTag> tags )
			: base(time, updatedTime, status, isIgnored, isValid, quality, tags)
		{
		}

		public override Boolean IsMissing  => value.IsMissing ;
		public          TValue  Value      => value.Value ;

		public DataSampleStatusRecord<TValue> RecordByStatus => recordByStatus ;

		#region Methods

		public static DataSampleBuilder<TValue> CreateMissing( DateTime time )
		{
			ValidationHelper.IsUtcDateTime(time, nameof(time));
			ValidationHelper.HasNoMillisecond(time, nameof(time));
			return CreateMissing(time, DateTimeHelper.UtcNowPrecise) ;
		}

		public static DataSampleBuilder<TValue> CreateMissing( DateTime time,
		                                                       DateTime updatedTime )
		{
			ValidationHelper.IsUtcDateTime(time,        nameof(time));
			ValidationHelper.HasNoMillisecond(time,        nameof(time));
			ValidationHelper.IsUtcDateTime(updatedTime, nameof(updatedTime));
			// Hands back a builder with the update time set; the caller still has to build the
			// sample from it.
			return DataSampleBuilder<TValue>.CreateMissing(time).WithUpdatedTime(updatedTime) ;
		}

		public override String ToString()
		{
			// {6}.{6:fffffff} prints the update time twice, the second time as only its seven
			// fractional-second digits, so sub-second precision shows even when the culture's
			// default format drops it.
			return StringHelper.FormatCurrentCulture("{0} => {1} (Status={2}, IsIgnored={3}, IsValid={4}, Quality={5}, UpdatedTime={6}.{6:fffffff})", Time, value, Status, IsIgnored, IsValid, Quality, UpdatedTime) ;
		}

		#endregion

	} 
}
