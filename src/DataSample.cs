/*
 * Base type for data samples. The static Create method validates a time and then starts a builder
 * for a value. The constructor can only be reached by derived types in the same assembly; it
 * validates and stores the time, status, flags, quality and tags. Every stored property is
 * read-only once set, and whether a sample is missing is left to each derived type.
 */
namespace FendaVia.Em2s.TimeSeries;

using System;
using System.Collections.Generic;

public abstract class DataSample
    : IDataSample
{
    #region data sample builder

    #region create instance methods

    /// <summary>
    /// Both checks run before any builder exists, so a non-UTC time or one with a sub-second part
    /// fails here and not at a later step.
    /// </summary>
    public static DataSampleBuilder<TValue> Create<TValue>(DateTime time, TValue value)
    {
        ValidationHelper.IsUtcDateTime(time, "time");
        ValidationHelper.HasNoMillisecond(time, "time");

        return new DataSampleBuilder<TValue>(time, value);
    }

    #endregion
    #endregion

    #region properties

    public DateTime UpdatedTime { get; }
    public DataSampleStatus Status { get; }
    public DateTime Time { get; }
    public bool IsIgnored { get; }
    public bool IsValid { get; }
    public abstract bool IsMissing { get; }
    public DataSampleQuality Quality { get; }
    public DataSampleTagCollection Tags { get; }

    #endregion

    #region methods

    #region protected methods

    private protected DataSample(DateTime time, DateTime updatedTime, DataSampleStatus status, bool isIgnored, bool isValid, DataSampleQuality quality, IReadOnlyList<DataSampleTag> tags)
    {
        ValidationHelper.IsUtcDateTime(updatedTime, "updatedTime");
        ValidationHelper.IsUtcDateTime(time, "time");
        ValidationHelper.HasNoMillisecond(time, "time");
        ValidationHelper.IsNotNull(status, "status");
        ValidationHelper.IsDefined(quality, "quality");
        ValidationHelper.AllItemsAreNotNull(tags, "tags");

        this.Time = time;
        this.UpdatedTime = updatedTime;
        this.Status = status;
        this.IsIgnored = isIgnored;
        this.IsValid = isValid;
        this.Quality = quality;
        // An empty tag list is mapped to the shared empty collection instead of allocating a new
        // collection for each sample.
        if (tags.Count == 0)
            this.Tags = DataSampleTagCollection.Empty;
        else
            this.Tags = new DataSampleTagCollection(tags);
    }

    #endregion
    #endregion
}
