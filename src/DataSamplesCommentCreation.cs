namespace FendaVia.Em2s.TimeSeries
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Input for adding one comment to a set of sample times. Type and message must be non-blank.
    /// The times list must not be null, but it may be empty.
    /// </summary>
    public class DataSamplesCommentCreation
    {
        public DataSamplesCommentCreation(string type, string message, IReadOnlyList<DateTime> times)
        {
            ValidationHelper.IsNotNullOrWhiteSpace(type, "type");
            ValidationHelper.IsNotNullOrWhiteSpace(message, "message");
            // Only null is rejected here; an empty list and repeated times both pass.
            ValidationHelper.IsNotNull(times, "times");

            this.type = type;
            this.message = message;
            // Stored as a read-only collection because the manager hands this exact object to the
            // repository.
            this.times = times.ToReadOnlyCollection();
        }

        public string Message
        {
            get { return this.message; }
        }

        public string Type
        {
            get { return this.type; }
        }

        public ReadOnlyCollection<DateTime> Times
        {
            get { return this.times; }
        }

        private readonly string message;
        private readonly string type;
        private readonly ReadOnlyCollection<DateTime> times;
    }
}
