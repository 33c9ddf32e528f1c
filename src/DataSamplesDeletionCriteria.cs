/*
 * Range of data samples to delete, always stored as an IntervalTime. The three constructors build
 * it from optional start and end times, from an existing interval, or from a single time that
 * becomes an interval with equal start and end.
 */
namespace FendaVia.Em2s.TimeSeries;

using System;
using System.Diagnostics.Contracts;

public sealed class DataSamplesDeletionCriteria
{
    private readonly IntervalTime intervalTime;

    /// <summary>
    /// Chains to the interval constructor first, so the IntervalTime exists before the checks below
    /// run. Those checks cover precision, UTC and start not later than end, and a null bound leaves
    /// that side open.
    /// </summary>
    public DataSamplesDeletionCriteria(DateTime? startTime, DateTime? endTime)
        : this(new IntervalTime(startTime, endTime))
    {
        ValidationHelper.HasNoMillisecond(startTime, nameof(startTime));
        ValidationHelper.IsUtcDateTime(startTime, nameof(startTime));
        ValidationHelper.HasNoMillisecond(endTime, nameof(endTime));
        ValidationHelper.IsUtcDateTime(endTime, nameof(endTime));
        Contract.Requires(!startTime.HasValue || !endTime.HasValue || startTime.Value <= endTime.Value);
    }

    public DataSamplesDeletionCriteria(IntervalTime intervalTime)
    {
        ValidationHelper.IsNotNull(intervalTime, "intervalTime");

        this.intervalTime = intervalTime;
    }

    public DataSamplesDeletionCriteria(DateTime time)
    {
        ValidationHelper.HasNoMillisecond(time, nameof(time));
        ValidationHelper.IsUtcDateTime(time, nameof(time));

        // A single time gives equal bounds; for example, 10:00:00 becomes the interval 10:00:00 to
        // 10:00:00.
        this.intervalTime = new IntervalTime(time, time);
    }

    public IntervalTime IntervalTime
    {
        get { return this.intervalTime; }
    }
}
