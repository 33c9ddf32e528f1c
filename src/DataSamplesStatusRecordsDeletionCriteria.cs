/*
 * Criteria for deleting sample status records within a finite interval, where only the User status
 * is accepted. The private constructor fixes the status to User. The obsolete public constructor
 * and the Status setter throw NotSupportedException for any other status. CreateUserStatusCriteria
 * is the factory to use instead. Both the interval and the status can still be changed after
 * creation, and each assignment is checked again.
 */
namespace FendaVia.Em2s.TimeSeries
{
    using System;
    using System.Diagnostics.Contracts;

    public sealed class DataSamplesStatusRecordsDeletionCriteria
    {
        private DataSampleStatus status;
        private FiniteIntervalTime intervalTime;

        /// <summary>
        /// The chained constructor runs first, so the interval has already been validated and
        /// stored before this status check can throw.
        /// </summary>
        [Obsolete($"Only the deletion of '{nameof(DataSampleStatus)}.{nameof(DataSampleStatus.User)}' is supported. Please use the '{nameof(CreateUserStatusCriteria)}' method instead.")]
        public DataSamplesStatusRecordsDeletionCriteria(DataSampleStatus status, FiniteIntervalTime intervalTime)
            : this(intervalTime)
        {
            ThrowIfStatusIsNotUser(status);
        }

        private DataSamplesStatusRecordsDeletionCriteria(FiniteIntervalTime intervalTime)
        {
            ValidationHelper.IsNotNull(intervalTime, "intervalTime");

            this.intervalTime = intervalTime;
            this.status = DataSampleStatus.User;
        }

        public DataSampleStatus Status
        {
            get { return this.status; }
            set
            {
                // The null check runs before the User check, so a null value fails there and never
                // reaches the comparison.
                ValidationHelper.IsNotNull(value, "value");
                ThrowIfStatusIsNotUser(value);
                this.status = value;
            }
        }

        public FiniteIntervalTime IntervalTime
        {
            get { return this.intervalTime; }
            set
            {
                ValidationHelper.IsNotNull(value, "value");
                this.intervalTime = value;
            }
        }

        /// <summary>
        /// The only public way to build these criteria without a compiler warning; the status is
        /// always User.
        /// </summary>
        public static DataSamplesStatusRecordsDeletionCriteria CreateUserStatusCriteria(FiniteIntervalTime intervalTime)
        {
            return new DataSamplesStatusRecordsDeletionCriteria(intervalTime);
        }

        private static void ThrowIfStatusIsNotUser(DataSampleStatus status)
        {
            if (status != DataSampleStatus.User)
                throw new NotSupportedException($"Only the deletion of '{nameof(DataSampleStatus)}.{nameof(DataSampleStatus.User)}' is supported");
        }
    }
}
