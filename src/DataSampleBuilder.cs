using System;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a builder to create a new instance of the <see cref="DataSample{TValue}"/> class.
/// </summary>
/// <typeparam name="TValue">The type of the data sample value.</typeparam>
public sealed class DataSampleBuilder<TValue> : IDataSampleBuilder
{
    /// <summary>
    /// The sample is built only to read its default quality, validity, ignore flag and status; its
    /// time and value are never used.
    /// </summary>
    private static readonly DataSample<double> defaultValues = new DataSample<double>(new System.DateTime(1975, 4, 4, 0, 0, 0, System.DateTimeKind.Utc), 0d);
    private readonly DataSampleStatusRecordBuilder<TValue> recordByStatus;
    private readonly DataSampleTagCollectionBuilder tags;
    private System.DateTime time;
    private DataSampleStatus status;
    private System.DateTime updatedTime;
    private DataSampleValue<TValue> value;

    /// <summary>
    /// Initializes a new instance of the <see cref="DataSampleBuilder{TValue}"/> class.
    /// </summary>
    /// <param name="time">The time, in Coordinated Universal Time (UTC) format, associated to data sample.</param>
    /// <param name="value">The value associated to data sample.</param>
    public DataSampleBuilder(System.DateTime time, TValue value)
        : this(time, (DataSampleValue<TValue>)value)
    {
        ValidationHelper.IsUtcDateTime(time, nameof(time));
        ValidationHelper.HasNoMillisecond(time, nameof(time));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataSampleBuilder{TValue}"/> class.
    /// </summary>
    /// <param name="dataSample">The source data sample.</param>
    public DataSampleBuilder(IDataSample<TValue> dataSample)
    {
        ValidationHelper.IsNotNull(dataSample, nameof(dataSample));

        // The updated time starts at the moment the builder is made, not the source sample's
        // updated time, so building from an existing sample stamps it as newly updated unless
        // WithUpdatedTime is called.
        updatedTime = DateTimeHelper.UtcNowPrecise;
        Quality = dataSample.Quality;
        IsIgnored = dataSample.IsIgnored;
        IsValid = dataSample.IsValid;
        Status = dataSample.Status;
        time = dataSample.Time;

        // Reading Value on a missing sample throws, so the missing case is copied as the Missing
        // marker instead of through the value.
        if (dataSample.IsMissing)
        {
            value = DataSampleValue<TValue>.Missing;
        }
        else
        {
            value = dataSample.Value;
        }

        // Tags are copied into a new list, so adding or removing tags here leaves the source
        // sample's tags as they were.
        tags = new DataSampleTagCollectionBuilder(dataSample.Tags);
        // Earlier values per status are not copied from the source; the builder starts with an
        // empty record set.
        recordByStatus = new DataSampleStatusRecordBuilder<TValue>();
    }

    /// <summary>
    /// Shared by the public value constructor and CreateMissing; taking the wrapped value lets a
    /// missing marker pass without value validation.
    /// </summary>
    private DataSampleBuilder(System.DateTime time, DataSampleValue<TValue> value)
    {
        ValidationHelper.IsUtcDateTime(time, nameof(time));
        ValidationHelper.HasNoMillisecond(time, nameof(time));

        updatedTime = DateTimeHelper.UtcNowPrecise;

        // Defaults come from the shared default sample, so every new builder matches a freshly
        // built sample's flags, quality and status.
        Quality = defaultValues.Quality;
        IsValid = defaultValues.IsValid;
        IsIgnored = defaultValues.IsIgnored;
        Status = defaultValues.Status;
        this.time = time;
        this.value = value;
        tags = new DataSampleTagCollectionBuilder();
        recordByStatus = new DataSampleStatusRecordBuilder<TValue>();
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
    /// Gets or sets the status of the data sample.
    /// </summary>
    /// <value>The status of the data sample.</value>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="value"/> is <see langword="null"/>.
    /// </exception>
    public DataSampleStatus Status
    {
        get
        {
            return status;
        }

        set
        {
            ValidationHelper.IsNotNull(value, nameof(value));
            status = value;
        }
    }

    /// <summary>
    /// Gets or sets the time, in Coordinated Universal Time (UTC) format, associated to the data sample.
    /// </summary>
    /// <value>The time associated to the data sample.</value>
    public System.DateTime Time
    {
        get
        {
            return time;
        }

        set
        {
            ValidationHelper.IsUtcDateTime(value, nameof(value));
            ValidationHelper.HasNoMillisecond(value, nameof(value));
            time = value;
        }
    }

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
            // Reading Value on a builder holding a missing value throws InvalidOperationException
            // through the implicit conversion.
            return value;
        }

        set
        {
            // The implicit conversion to DataSampleValue validates the value, so this may throw
            // ArgumentOutOfRangeException and leave the old value in place.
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
            // Setting the same state again keeps the current value; only a real change replaces
            // it.
            if (this.value.IsMissing != value)
            {
                if (value)
                {
                    this.value = DataSampleValue<TValue>.Missing;
                }
                else
                {
                    // Clearing the missing flag stores default(TValue) as a real value, e.g. 0 for
                    // double, and it goes through validation.
                    this.value = new DataSampleValue<TValue>(default);
                }
            }
        }
    }

    /// <summary>
    /// Gets the tags associated to the data sample.
    /// </summary>
    /// <value>The tags associated to the data sample.</value>
    public DataSampleTagCollectionBuilder Tags
    {
        get
        {
            return tags;
        }
    }

    /// <summary>
    /// Gets a record of the data sample value by its status.
    /// </summary>
    /// <value>
    /// The <see cref="DataSampleStatusRecord{TValue}"/> that represents the record of the data
    /// sample value by its status.
    /// </value>
    public DataSampleStatusRecordBuilder<TValue> RecordByStatus
    {
        get
        {
            return recordByStatus;
        }
    }

    internal DateTime UpdatedTime
    {
        get
        {
            return updatedTime;
        }

        set
        {
            // Only UTC is checked here; unlike Time, sub-second parts are allowed because the
            // updated time is meant to be precise.
            ValidationHelper.IsUtcDateTime(value, nameof(value));
            updatedTime = value;
        }
    }

    /// <summary>
    /// Performs an implicit conversion from <see cref="DataSampleBuilder{TValue}"/> to
    /// <see cref="DataSample{TValue}"/>.
    /// </summary>
    /// <param name="builder">A <see cref="DataSampleBuilder{TValue}"/> instance.</param>
    /// <returns>
    /// The <see cref="DataSample{TValue}"/> instance that matches the <see cref="DataSampleBuilder{TValue}"/>
    /// instance.
    /// </returns>
    public static implicit operator DataSample<TValue>(DataSampleBuilder<TValue>? builder)
    {
        if (builder == null)
        {
            // A null builder converts to null rather than throwing.
            return null!;
        }

        return builder.Build();
    }

    /// <summary>
    /// Creates a new <see cref="DataSampleBuilder{TValue}"/> instance with the value at the specified time
    /// as missing.
    /// </summary>
    /// <param name="time">The time, in Coordinated Universal Time (UTC) format, of the data sample value.</param>
    /// <returns>The created <see cref="DataSampleBuilder{TValue}"/> instance.</returns>
    public static DataSampleBuilder<TValue> CreateMissing(System.DateTime time)
    {
        return new DataSampleBuilder<TValue>(time, DataSampleValue<TValue>.Missing);
    }

    /// <summary>
    /// Sets the specified status to the current value.
    /// </summary>
    /// <param name="status">The status to set to the current value.</param>
    /// <returns>The current instance of the data sample builder.</returns>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="status"/> is <see langword="null"/>.
    /// </exception>
    public DataSampleBuilder<TValue> WithStatus(DataSampleStatus status)
    {
        ValidationHelper.IsNotNull(status, nameof(status));
        this.status = status;
        return this;
    }

    /// <summary>
    /// Sets the specified time to the current time.
    /// </summary>
    /// <param name="time">The time to set to the current time.</param>
    /// <returns>The current instance of the data sample builder.</returns>
    public DataSampleBuilder<TValue> WithTime(System.DateTime time)
    {
        ValidationHelper.IsUtcDateTime(time, nameof(time));
        ValidationHelper.HasNoMillisecond(time, nameof(time));
        // The property setter repeats the UTC and millisecond checks already done above.
        Time = time;
        return this;
    }

    /// <summary>
    /// Sets the specified value to the current value.
    /// </summary>
    /// <param name="value">The value to set to the current value.</param>
    /// <returns>The current instance of the data sample builder.</returns>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <paramref name="value"/> is out of range of allowable values for its type.
    /// </exception>
    public DataSampleBuilder<TValue> WithValue(TValue value)
    {
        Value = value;
        return this;
    }

    /// <summary>
    /// Creates a new instance of the <see cref="DataSample{TValue}"/> class.
    /// </summary>
    /// <returns>The new instance of the <see cref="DataSample{TValue}"/> class.</returns>
    public DataSample<TValue> Build()
    {
        // Each Build turns the current state into a new immutable sample, so one builder can
        // produce several samples that differ only by later changes.
        return new DataSample<TValue>(
            time,
            updatedTime,
            Status,
            value,
            IsIgnored,
            IsValid,
            Quality,
            tags,
            recordByStatus.Build());
    }

    /// <summary>
    /// Sets the specified updated time to the current updated time.
    /// </summary>
    /// <param name="updatedTime">The updated time to set to the current updated time.</param>
    /// <returns>The current instance of the data sample builder.</returns>
    public DataSampleBuilder<TValue> WithUpdatedTime(System.DateTime updatedTime)
    {
        ValidationHelper.IsUtcDateTime(updatedTime, nameof(updatedTime));
        UpdatedTime = updatedTime;
        return this;
    }
}
