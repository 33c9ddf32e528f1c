/*
 * Immutable record of one stored comment. The constructor requires a valid id, non-blank type,
 * message and author names, and UTC timestamps. It then copies these values into read-only fields,
 * which the getters return unchanged. The manager builds these from repository results, so every
 * comment it returns has passed these checks.
 */
namespace FendaVia.Em2s.TimeSeries
{
    using System;

    public class DataSamplesComment
    {
        /// <summary>
        /// If any check fails, the constructor throws before a field is assigned, so a half-filled
        /// instance never reaches a caller.
        /// </summary>
        public DataSamplesComment(
            int id,
            string type,
            string message,
            string createdBy,
            DateTime createdDateTime, 
            string updatedBy,
            DateTime updatedDateTime
            )
        {
            ValidationHelper.IsValidId(id, "id");
            ValidationHelper.IsNotNullOrWhiteSpace(type, "type");
            ValidationHelper.IsNotNullOrWhiteSpace(message, "message");
            ValidationHelper.IsNotNullOrWhiteSpace(createdBy, "createdBy");
            // The two timestamps are checked each on its own and never compared, so an update time
            // earlier than the creation time is accepted.
            ValidationHelper.IsUtcDateTime(createdDateTime, "createdDateTime");
            ValidationHelper.IsNotNullOrWhiteSpace(updatedBy, "updatedBy");
            ValidationHelper.IsUtcDateTime(updatedDateTime, "updatedDateTime");

            this.id = id;
            this.type = type;
            this.message = message;
            this.createdBy = createdBy;
            this.createdDateTime = createdDateTime;
            this.updatedBy = updatedBy;
            this.updatedDateTime = updatedDateTime;
        }

        /// <summary>
        /// Identifier that the manager uses to reload this comment after an add or an update.
        /// </summary>
        public int Id
        {
            get { return this.id; }
        }

        public string Type
        {
            get { return this.type; }
        }

        public string Message
        {
            get { return this.message; }
        }

        public string CreatedBy
        {
            get { return this.createdBy; }
        }

        public DateTime CreatedDateTime
        {
            get { return this.createdDateTime; }
        }

        public string UpdatedBy
        {
            get { return this.updatedBy; }
        }

        public DateTime UpdatedDateTime
        {
            get { return this.updatedDateTime; }
        }

        private readonly int id;
        private readonly string type;
        private readonly string message;
        private readonly string createdBy;
        private readonly DateTime createdDateTime;
        private readonly string updatedBy;
        private readonly DateTime updatedDateTime;
    }
}
