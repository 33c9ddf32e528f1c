using System;
using System.Collections.Generic;
using System.Linq;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a builder that creates a <see cref="DataSampleStatusRecord{TValue}"/>.
/// </summary>
/// <typeparam name="TValue">The type of the data sample value.</typeparam>
public sealed class DataSampleStatusRecordBuilder<TValue>
{
    /// <summary>
    /// Shared empty result, so building with no records allocates nothing.
    /// </summary>
    private static readonly IReadOnlyDictionary<DataSampleStatus, DataSampleRecord<TValue>> noRecordByStatus = new Dictionary<DataSampleStatus, DataSampleRecord<TValue>>(0);
    private readonly Dictionary<DataSampleStatus, DataSampleRecordBuilder<TValue>> recordByStatus;

    internal DataSampleStatusRecordBuilder()
    {
        recordByStatus = new Dictionary<DataSampleStatus, DataSampleRecordBuilder<TValue>>();
    }

    /// <summary>
    /// Adds a data sample record with the specified status and value.
    /// </summary>
    /// <param name="status">The status of the data sample record to add.</param>
    /// <param name="value">The value of the data sample record to add.</param>
    /// <returns>The added <see cref="DataSampleRecordBuilder{TValue}"/> instance.</returns>
    /// <exception cref="ArgumentException">
    /// <paramref name="status"/> is <see cref="DataSampleStatus.User"/>.
    /// </exception>
    /// <exception cref="ArgumentNullException"><paramref name="status"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <paramref name="value"/> is out of range of allowable values for its type.
    /// </exception>
    public DataSampleRecordBuilder<TValue> Set(DataSampleStatus status, TValue value)
    {
        ValidationHelper.IsNotNull(status, nameof(status));
        // The conversion validates the value and may throw ArgumentOutOfRangeException before
        // anything is stored.
        return Set(status, (DataSampleValue<TValue>)value);
    }

    /// <summary>
    /// Adds a data sample record with the specified status and a missing value.
    /// </summary>
    /// <param name="status">The status of the data sample record to add.</param>
    /// <returns>The added <see cref="DataSampleRecordBuilder{TValue}"/> instance.</returns>
    /// <exception cref="ArgumentException">
    /// <paramref name="status"/> is <see cref="DataSampleStatus.User"/>.
    /// </exception>
    /// <exception cref="ArgumentNullException"><paramref name="status"/> is <see langword="null"/>.</exception>
    public DataSampleRecordBuilder<TValue> SetMissing(DataSampleStatus status)
    {
        ValidationHelper.IsNotNull(status, nameof(status));
        return Set(status, DataSampleValue<TValue>.Missing);
    }

    internal IReadOnlyDictionary<DataSampleStatus, DataSampleRecord<TValue>> Build()
    {
        if (recordByStatus.Count == 0)
        {
            return noRecordByStatus;
        }

        // Builds a new record for each status on every call, so records from separate builds are
        // distinct objects.
        return recordByStatus.ToDictionary(v => v.Key, v => v.Value.Build());
    }

    private DataSampleRecordBuilder<TValue> Set(DataSampleStatus status, DataSampleValue<TValue> value)
    {
        // The user status may never hold an earlier value.
        if (status == DataSampleStatus.User)
        {
            throw new ArgumentException(Em2sTimeSeriesResources.UnableToDefineStateOfDataSampleForUserStatus, nameof(status));
        }

        // The first Set for a status creates its record; later Sets overwrite the value and keep
        // the record's other settings.
        if (!recordByStatus.TryGetValue(status, out DataSampleRecordBuilder<TValue>? record))
        {
            record = new DataSampleRecordBuilder<TValue>(status, value);
            recordByStatus.Add(status, record);
        }
        else
        {
            if (value.IsMissing)
            {
                record.Missing();
            }
            else
            {
                record.WithValue(value);
            }
        }

        return record;
    }
}
