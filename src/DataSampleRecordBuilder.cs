using System;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a builder to create a new instance of the <see cref="DataSampleRecord{TValue}"/> class.
/// </summary>
/// <typeparam name="TValue">The type of the data sample value.</typeparam>
public sealed class DataSampleRecordBuilder<TValue> : IDataSampleBuilder
{
    /// <summary>
    /// Only the default quality and validity are read from this sample.
    /// </summary>
    private static readonly DataSample<double> defaultValues = new DataSample<double>(new System.DateTime(1975, 4, 4, 0, 0, 0, System.DateTimeKind.Utc), 0d);

    private readonly DataSampleStatus status;
    private System.DateTime updatedTime;
    private DataSampleValue<TValue> value;

    /// <summary>
    /// Only created by the status record builder, which keeps one per status; the status cannot
    /// change afterward.
    /// </summary>
    internal DataSampleRecordBuilder(DataSampleStatus status, DataSampleValue<TValue> value)
    {
        this.status = status;
        this.value = value;
        // Each record carries its own update time, which is what the most-recent lookups in the
        // status record order by.
        updatedTime = DateTimeHelper.UtcNowPrecise;

        Quality = defaultValues.Quality;
        IsValid = defaultValues.IsValid;
        // IsIgnored is not taken from the defaults and starts as false.
        Tags = new DataSampleTagCollectionBuilder();
    }

    /// <summary>
    /// Gets or sets a value indicating whether the value must be ignored.
    /// </summary>
    /// <value><see langword="true"/> if value must be ignored; otherwise, <see langword="false"/>.</value>
    public bool IsIgnored { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the value is valid.
    /// </summary>
    /// <value>
    /// <see langword="true"/> if value is valid; otherwise, <see langword="false"/> if value is not valid.
    /// </value>
    public bool IsValid { get; set; }

    /// <summary>
    /// Gets or sets the quality of the data sample value.
    /// </summary>
    /// <value>The quality of the data sample value.</value>
    public DataSampleQuality Quality { get; set; }

    /// <summary>
    /// Gets or sets the value associated to the data sample.
    /// </summary>
    /// <value>The value associated to the data sample.</value>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <paramref name="value"/> is out of range of allowable values for its type.
    /// </exception>
    public TValue? Value
    {
        get
        {
            return value;
        }

        set
        {
            this.value = value;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the value of the data sample is missing.
    /// </summary>
    /// <value><see langword="true"/> if value is missing; otherwise, <see langword="false"/>.</value>
    public bool IsMissing
    {
        get
        {
            return value.IsMissing;
        }

        set
        {
            if (this.value.IsMissing != value)
            {
                if (value)
                {
                    this.value = DataSampleValue<TValue>.Missing;
                }
                else
                {
                    // Clearing the missing flag stores default(TValue) as a real, validated value.
                    this.value = new DataSampleValue<TValue>(default);
                }
            }
        }
    }

    /// <summary>
    /// Gets the tags associated to the data sample.
    /// </summary>
    /// <value>The tags associated to the data sample.</value>
    public DataSampleTagCollectionBuilder Tags { get; }

    internal DateTime UpdatedTime
    {
        get
        {
            return updatedTime;
        }

        set
        {
            ValidationHelper.IsUtcDateTime(value, nameof(value));
            updatedTime = value;
        }
    }

    /// <summary>
    /// Sets the specified value to the current value.
    /// </summary>
    /// <param name="value">The value to set to the current value.</param>
    /// <returns>The current instance of the data sample record builder.</returns>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <paramref name="value"/> is out of range of allowable values for its type.
    /// </exception>
    public DataSampleRecordBuilder<TValue> WithValue(TValue value)
    {
        Value = value;
        return this;
    }

    /// <summary>
    /// Sets the specified updated time to the current updated time.
    /// </summary>
    /// <param name="updatedTime">The updated time to set to the current updated time.</param>
    /// <returns>The current instance of the builder.</returns>
    public DataSampleRecordBuilder<TValue> WithUpdatedTime(System.DateTime updatedTime)
    {
        ValidationHelper.IsUtcDateTime(updatedTime, nameof(updatedTime));
        UpdatedTime = updatedTime;
        return this;
    }

    internal DataSampleRecord<TValue> Build()
    {
        // The record reads its time from the final sample, which is set afterward when the status
        // record is built.
        return new DataSampleRecord<TValue>(updatedTime, status, IsIgnored, IsValid, Quality, value, Tags);
    }
}
