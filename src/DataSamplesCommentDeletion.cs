namespace FendaVia.Em2s.TimeSeries
{
    using System.Collections.ObjectModel;
    using System;

    /// <summary>
    /// Identifies a comment to delete by its validated id. It also carries a list of sample times
    /// that starts empty and that callers fill in. The manager forwards this object to the
    /// repository unchanged.
    /// </summary>
    public sealed class DataSamplesCommentDeletion
    {
        public DataSamplesCommentDeletion(int id)
        {
            ValidationHelper.IsValidId(id, "id");

            this.id = id;
            this.times = new Collection<DateTime>();
        }

        public int Id
        {
            get { return this.id; }
        }

        public Collection<DateTime> Times
        {
            get { return this.times; }
        }

        private readonly int id;
        private readonly Collection<DateTime> times;
    }
}
