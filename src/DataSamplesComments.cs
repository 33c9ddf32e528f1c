/*
 * Result of a comment search. It holds a mutable list of times, and each time pairs a UTC,
 * whole-second sample time with a read-only list of the comments attached to it.
 */
namespace FendaVia.Em2s.TimeSeries
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System;

    public class DataSamplesComments
    {
        public DataSamplesComments()
        {
            // Starts empty; the manager fills it with AddRange after a search.
            this.times = new Collection<DataSamplesCommentTime>();
        }

        public Collection<DataSamplesCommentTime> Times
        {
            get { return this.times; }
        }

        private readonly Collection<DataSamplesCommentTime> times;
    }

    public class DataSamplesCommentTime
    {
        /// <summary>
        /// The time must be in UTC with no millisecond part, and the comments list must contain no
        /// null item; the list is then stored in read-only form.
        /// </summary>
        public DataSamplesCommentTime(DateTime time, IReadOnlyList<DataSamplesComment> comments)
        {
            ValidationHelper.IsUtcDateTime(time, "time");
            ValidationHelper.HasNoMillisecond(time, "time");
            ValidationHelper.AllItemsAreNotNull(comments, "comments");

            this.time = time;
            this.comments = comments.ToReadOnlyCollection();
        }

        public ReadOnlyCollection<DataSamplesComment> Comments
        {
            get { return this.comments; }
        }

        public DateTime Time
        {
            get { return this.time; }
        }

        private readonly ReadOnlyCollection<DataSamplesComment> comments;
        private readonly DateTime time;
    }
}
