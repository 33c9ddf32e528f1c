/*
 * Runs comment operations through the repository for a given data container and time series. Add
 * and update stamp the login of the current thread's principal and the UTC time from the time
 * service, then write the comment. After writing, they read it back by id and rebuild it, so
 * callers receive the stored values and not their own input. Find maps each repository entry to a
 * time with its comments, and delete forwards the request unchanged. Two private classes carry the
 * data that the repository writes.
 */
namespace FendaVia.Em2s.TimeSeries
{
    using System.Collections.ObjectModel;
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    public class DataSamplesCommentManager : IDataSamplesCommentManager
    {
        public DataSamplesCommentManager(
            ITimeService timeService,
            IDataSamplesCommentRepository repository)
        {
            this.timeService = timeService;
            this.repository = repository;
        }

        public async Task<DataSamplesComment> AddAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentCreation dataSampleCreation, CancellationToken cancellationToken = default(CancellationToken))
        {
            ValidationHelper.IsNotNull(dataContainer, "dataContainer");
            ValidationHelper.IsNotNull(timeSeries, "timeSeries");
            ValidationHelper.IsNotNull(dataSampleCreation, "dataSampleCreation");

            // The nested constructor takes message before type, the reverse of the creation
            // object's member order.
            DataSamplesCommentCreationPersistence dataSamplesPersistence =
                new DataSamplesCommentCreationPersistence(
                    dataSampleCreation.Message,
                    dataSampleCreation.Type,
                    dataSampleCreation.Times);
            string updateBy =
                Thread.CurrentPrincipal.Identity.GetLogin();
            DateTime updateTime =
                timeService.GetCurrentUtcTime();

            // The same login and the same time fill both the created and the updated stamps, so a
            // new comment starts with equal created and updated values.
            dataSamplesPersistence.CreatedBy = updateBy;
            dataSamplesPersistence.CreatedDateTime = updateTime;
            dataSamplesPersistence.UpdatedBy = updateBy;
            dataSamplesPersistence.UpdatedDateTime = updateTime;

            // The repository returns the new comment's id, which the lookup below uses to read it
            // back.
            int commentId = await this.repository
                .CreateAsync(dataContainer, timeSeries, dataSamplesPersistence, cancellationToken).ConfigureAwait(false);

            var criteria = new DataSamplesCommentCriteria(new IntervalTime())
            {
                Id = commentId
            };
            // The repository returns one entry per sample time, each listing its comments, so a
            // single comment can appear once for every time it is attached to. SelectMany flattens
            // these entries, Distinct removes items that are equal under the persisted type's
            // equality, and Single throws unless exactly one item remains.
            var persistedComment = (await this.repository
                .FindAsync(dataContainer, timeSeries, criteria, cancellationToken).ConfigureAwait(false))
                .SelectMany(c => c.Comments)
                .Distinct()
                .Single();

            // Rebuilding through DataSamplesComment applies its checks to the stored values before
            // they are returned.
            return new DataSamplesComment(
                persistedComment.Id,
                persistedComment.Type,
                persistedComment.Message,
                persistedComment.CreatedBy,
                persistedComment.CreatedDateTime,
                persistedComment.UpdatedBy,
                persistedComment.UpdatedDateTime);
        }

        /// <summary>
        /// This method is not async and returns the repository's task directly, so a failed
        /// argument check throws from the call itself and not from the task.
        /// </summary>
        public Task DeleteAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentDeletion dataSampleDeletion, CancellationToken cancellationToken = default(CancellationToken))
        {
            ValidationHelper.IsNotNull(dataContainer, "dataContainer");
            ValidationHelper.IsNotNull(timeSeries, "timeSeries");
            ValidationHelper.IsNotNull(dataSampleDeletion, "dataSampleDeletion");

            return this.repository.DeleteAsync(dataContainer, timeSeries, dataSampleDeletion, cancellationToken);
        }

        public async Task<DataSamplesComments> FindAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentCriteria dataSamplesCommentCriteria, CancellationToken cancellationToken = default(CancellationToken))
        {
            ValidationHelper.IsNotNull(dataContainer, "dataContainer");
            ValidationHelper.IsNotNull(timeSeries, "timeSeries");
            ValidationHelper.IsNotNull(dataSamplesCommentCriteria, "dataSamplesCommentCriteria");

            // Each repository entry becomes one DataSamplesCommentTime that holds its time and new
            // DataSamplesComment objects. ToArray builds each entry's comments at once, and the
            // outer query runs when AddRange enumerates it.
            var persistedComments =
                from ds in await this.repository
                    .FindAsync(dataContainer, timeSeries, dataSamplesCommentCriteria, cancellationToken).ConfigureAwait(false)
                select new DataSamplesCommentTime(
                    ds.Time,
                    new ReadOnlyCollection<DataSamplesComment>(ds.Comments.Select(c => new DataSamplesComment(
                        c.Id,
                        c.Type,
                        c.Message,
                        c.CreatedBy,
                        c.CreatedDateTime,
                        c.UpdatedBy,
                        c.UpdatedDateTime)
                    ).ToArray()));
            DataSamplesComments results = new DataSamplesComments();

            // Results keep the order in which the repository returned them; this method does no
            // sorting.
            results.Times.AddRange(persistedComments);

            return results;
        }

        public async Task<DataSamplesComment> UpdateAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentUpdate dataSampleUpdate, CancellationToken cancellationToken = default(CancellationToken))
        {
            ValidationHelper.IsNotNull(dataContainer, "dataContainer");
            ValidationHelper.IsNotNull(timeSeries, "timeSeries");
            ValidationHelper.IsNotNull(dataSampleUpdate, "dataSampleUpdate");

            // Only the id, message and type are taken from the update, and message or type may be
            // null because DataSamplesCommentUpdate does not check them. Only the updated stamps
            // are filled in here; the created fields stay unset.
            var updateData = new DataSamplesCommentPersistence(
                dataSampleUpdate.Id,
                dataSampleUpdate.Message,
                dataSampleUpdate.Type)
            {
                UpdatedBy = Thread.CurrentPrincipal.Identity.GetLogin(),
                UpdatedDateTime = this.timeService.GetCurrentUtcTime()
            };

            // The update call receives no container or series; only the reload below uses them.
            await this.repository.UpdateAsync(updateData, cancellationToken).ConfigureAwait(false);

            var criteria = new DataSamplesCommentCriteria(new IntervalTime())
            {
                Id = updateData.Id
            };
            // Reloads the comment the same way AddAsync does, so Single throws unless exactly one
            // distinct comment matches the id.
            var persistedComment = (await this.repository.FindAsync(dataContainer, timeSeries, criteria, cancellationToken).ConfigureAwait(false))
                .SelectMany(c => c.Comments).Distinct()
                .Single();

            return new DataSamplesComment(
                persistedComment.Id,
                persistedComment.Type,
                persistedComment.Message,
                persistedComment.CreatedBy,
                persistedComment.CreatedDateTime,
                persistedComment.UpdatedBy,
                persistedComment.UpdatedDateTime);
        }

        private readonly ITimeService timeService;
        private readonly IDataSamplesCommentRepository repository;

        /// <summary>
        /// Payload for creating a comment. Id has no setter and no assignment, so it stays 0; the
        /// real id comes back as the result of CreateAsync.
        /// </summary>
        private class DataSamplesCommentCreationPersistence : IDataSamplesCommentCreationPersistence
        {
            public DataSamplesCommentCreationPersistence(
                string message,
                string type,
                ReadOnlyCollection<DateTime> times)
            {
                this.Message = message;
                this.Type = type;
                this.Times = times;
            }

            public int Id { get; }
            public string Message { get; }
            public string Type { get; }
            public string CreatedBy { get; set; }
            public DateTime CreatedDateTime { get; set; }
            public string UpdatedBy { get; set; }
            public DateTime UpdatedDateTime { get; set; }
            public ReadOnlyCollection<DateTime> Times {get;}
        }

        /// <summary>
        /// Payload for updating a comment. CreatedBy is get-only and never assigned, so it is
        /// always null, and CreatedDateTime is never set by the manager.
        /// </summary>
        private class DataSamplesCommentPersistence : IDataSamplesCommentPersistence
        {
            public DataSamplesCommentPersistence(
                int id,
                string message,
                string type)
            {
                this.Id = id;
                this.Message = message;
                this.Type = type;
            }

            public string CreatedBy { get; }
            public DateTime CreatedDateTime { get; set; }
            public int Id { get; }
            public string Message { get; }
            public string Type { get; }
            public string UpdatedBy { get; set; }
            public DateTime UpdatedDateTime { get; set; }
        }
    }
}
