namespace FendaVia.Em2s.TimeSeries
{
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Search filter for comments: a required time interval, plus an optional comment id that must
    /// be a valid id whenever it is set.
    /// </summary>
    public sealed class DataSamplesCommentCriteria
    {
        public DataSamplesCommentCriteria(IntervalTime intervalTime)
        {
            ValidationHelper.IsNotNull(intervalTime, "intervalTime");

            this.intervalTime = intervalTime;
        }

        public IntervalTime IntervalTime
        {
            get { return this.intervalTime; }
        }

        /// <summary>
        /// Null means the search is not filtered by id. The manager sets this together with a
        /// default IntervalTime to reload a single comment by its id.
        /// </summary>
        public int? Id
        {
            get { return this.id; }
            set
            {
                ValidationHelper.IsValidId(value, "value");
                this.id = value;
            }
        }

        private readonly IntervalTime intervalTime;
        private int? id;
    }
}
