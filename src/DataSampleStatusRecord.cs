using System;
using System.Collections.Generic;
using System.Linq;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a record of the data sample value by its status.
/// </summary>
/// <typeparam name="TValue">The type of the data sample value.</typeparam>
public sealed class DataSampleStatusRecord<TValue>
{
    /// <summary>
    /// Shared instance with no records.
    /// </summary>
    private static readonly DataSampleStatusRecord<TValue> empty = new();
    private readonly IReadOnlyDictionary<DataSampleStatus, DataSampleRecord<TValue>> records;

    internal DataSampleStatusRecord(
        DataSample<TValue> final,
        IReadOnlyDictionary<DataSampleStatus, DataSampleRecord<TValue>> records)
    {
        ValidationHelper.IsNotNull(final, nameof(final));
        ValidationHelper.IsNotNull(records, nameof(records));

        // The dictionary is kept as given, not copied.
        this.records = records;

        // Every record is linked to the final sample so its Time matches that sample.
        foreach (DataSampleRecord<TValue> record in records.Values)
        {
            record.Final = final;
        }
    }

    /// <summary>
    /// Used only for the shared empty instance, which has no final sample.
    /// </summary>
    private DataSampleStatusRecord()
    {
        records = new Dictionary<DataSampleStatus, DataSampleRecord<TValue>>(0);
    }

    internal static DataSampleStatusRecord<TValue> Empty => empty;

    internal IReadOnlyDictionary<DataSampleStatus, DataSampleRecord<TValue>> AllValues => records;

    /// <summary>
    /// Returns the <see cref="DataSampleRecord{TValue}"/> that matches the specified status.
    /// </summary>
    /// <param name="status">The status of the <see cref="DataSampleRecord{TValue}"/> to return.</param>
    /// <returns>A <see cref="DataSampleRecord{TValue}"/> that matches the specified status.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="status"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentException">No data sample record exists with the specified status.</exception>
    public DataSampleRecord<TValue> this[DataSampleStatus status]
    {
        get
        {
            ValidationHelper.IsNotNull(status, nameof(status));

            if (!records.TryGetValue(status, out DataSampleRecord<TValue>? record))
            {
                // A status with no record throws instead of returning null; call Contains first.
                throw new ArgumentException(StringHelper.FormatCurrentUICulture(Em2sTimeSeriesResources.DataSampleRecordNotFound, status), nameof(status));
            }

            return record;
        }
    }

    /// <summary>
    /// Determines whether a data sample record exists with the specified status.
    /// </summary>
    /// <param name="status">The status to test.</param>
    /// <returns>
    /// <see langword="true"/> if a data sample record exists with the specified status; otherwise,
    /// <see langword="false"/>.
    /// </returns>
    /// <exception cref="ArgumentNullException"><paramref name="status"/> is <see langword="null"/>.</exception>
    public bool Contains(DataSampleStatus status)
    {
        ValidationHelper.IsNotNull(status, nameof(status));
        return records.ContainsKey(status);
    }

    /// <summary>
    /// Gets the most recent data sample record.
    /// </summary>
    /// <returns>
    /// The most recent <see cref="DataSampleRecord{TValue}"/> if data sample records exist;
    /// otherwise, <see langword="null"/>.
    /// </returns>
    public DataSampleRecord<TValue>? GetMostRecentRecord()
    {
        // Returns null when there are no records; among equal update times, which one comes first
        // depends on dictionary order.
        return records.Values.OrderByDescending(r => r.UpdatedTime).FirstOrDefault();
    }

    /// <summary>
    /// Gets the most recent data sample record, except the specified status.
    /// </summary>
    /// <param name="status">The status to be excluded from result.</param>
    /// <returns>
    /// The most recent <see cref="DataSampleRecord{TValue}"/>, except the specified status,
    /// if data sample records exist; otherwise, <see langword="null"/>.
    /// </returns>
    public DataSampleRecord<TValue>? GetMostRecentRecordExcept(DataSampleStatus status)
    {
        // Statuses are compared by reference, which works because only the four shared instances
        // exist.
        return records.Where(kvp => kvp.Key != status).Select(kvp => kvp.Value).OrderByDescending(r => r.UpdatedTime).FirstOrDefault();
    }
}
