using System;
using System.Collections.Generic;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a record of a data sample value.
/// </summary>
/// <typeparam name="TValue">The type of the data sample value.</typeparam>
/// <remarks>
/// Use the <see cref="DataSampleRecordBuilder{TValue}"/> class to create new instance
/// of the <see cref="DataSampleRecord{TValue}"/> class.
/// </remarks>
public sealed class DataSampleRecord<TValue> : IDataSample<TValue>
{
    private readonly DataSampleValue<TValue> value;
    /// <summary>
    /// Stays unset until the owning status record assigns it; Time reads through it, so reading
    /// Time before then fails.
    /// </summary>
    private DataSample<TValue> final = default!;

    internal DataSampleRecord(
        System.DateTime updatedTime,
        DataSampleStatus status,
        bool isIgnored,
        bool isValid,
        DataSampleQuality quality,
        DataSampleValue<TValue> value,
        IReadOnlyList<DataSampleTag> tags)
    {
        ValidationHelper.IsUtcDateTime(updatedTime, nameof(updatedTime));
        ValidationHelper.IsNotNull(status, nameof(status));
        // Quality must be a defined enumeration value.
        ValidationHelper.IsDefined(quality, nameof(quality));
        ValidationHelper.AllItemsAreNotNull(tags, nameof(tags));

        UpdatedTime = updatedTime;
        Status = status;
        IsIgnored = isIgnored;
        IsValid = isValid;
        Quality = quality;
        this.value = value;

        // Empty tag lists share a single empty collection instead of allocating one per record.
        if (tags.Count == 0)
        {
            Tags = DataSampleTagCollection.Empty;
        }
        else
        {
            Tags = new DataSampleTagCollection(tags);
        }
    }

    /// <summary>
    /// Gets the value associated to the data sample.
    /// </summary>
    /// <value>The value associated to the data sample.</value>
    /// <exception cref="InvalidOperationException">
    /// The current instance represents a missing value and then no value is associated to the data sample.
    /// </exception>
    public TValue Value => value;

    /// <summary>
    /// Gets the date and time, in Coordinated Universal Time (UTC) format, when the current instance of the
    /// <see cref="DataSampleRecord{TValue}"/> class was last updated.
    /// </summary>
    /// <value>
    /// The <see cref="System.DateTime"/> instance that represents the date and time, in Coordinated Universal
    /// Time (UTC) format, when the current instance of the <see cref="DataSampleRecord{TValue}"/> class was last
    /// updated.
    /// </value>
    public System.DateTime UpdatedTime { get; }

    /// <summary>
    /// Gets the time associated to the data sample.
    /// </summary>
    /// <value>The time associated to the data sample.</value>
    public System.DateTime Time => final.Time;

    /// <summary>
    /// Gets the status of the data sample.
    /// </summary>
    /// <value>A <see cref="DataSampleStatus"/> that represents the status of the data sample.</value>
    public DataSampleStatus Status { get; }

    /// <summary>
    /// Gets a value indicating whether the value of the data sample is missing.
    /// </summary>
    /// <value><see langword="true"/> if value is missing; otherwise, <see langword="false"/>.</value>
    public bool IsMissing => value.IsMissing;

    /// <summary>
    /// Gets a value indicating whether the value must be ignored.
    /// </summary>
    /// <value><see langword="true"/> if value must be ignored; otherwise, <see langword="false"/>.</value>
    public bool IsIgnored { get; }

    /// <summary>
    /// Gets a value indicating whether the value is valid.
    /// </summary>
    /// <value>
    /// <see langword="true"/> if value is valid; otherwise, <see langword="false"/> if value is not valid.
    /// </value>
    public bool IsValid { get; }

    /// <summary>
    /// Gets the quality of the data sample value.
    /// </summary>
    /// <value>The quality of the data sample value.</value>
    public DataSampleQuality Quality { get; }

    /// <summary>
    /// Gets the tags associated to the data sample.
    /// </summary>
    /// <value>The tags associated to the data sample.</value>
    public DataSampleTagCollection Tags { get; }

    /// <summary>
    /// Gets the definitive, immutable, and built data sample.
    /// </summary>
    /// <value>
    /// A <see cref="DataSample{TValue}"/> that represents the definitive, immutable, and built data sample.
    /// </value>
    /// <exception cref="ArgumentNullException"><paramref name="value"/> is <see langword="null"/>.</exception>
    public DataSample<TValue> Final
    {
        get
        {
            return final;
        }

        internal set
        {
            // Set once by the status record constructor, right after the final sample it belongs
            // to is built.
            ValidationHelper.IsNotNull(value, nameof(value));
            final = value;
        }
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A <see langword="string"/> that represents the current object.</returns>
    public override string ToString()
    {
        // UpdatedTime is printed twice, the second time as the seven-digit fraction of a second,
        // so records stamped within the same second can be told apart.
        return StringHelper.FormatCurrentCulture("{0} => {1} (Status={2}, IsIgnored={3}, IsValid={4}, Quality={5}, UpdatedTime={6}.{6:fffffff})", Time, value, Status, IsIgnored, IsValid, Quality, UpdatedTime);
    }
}
