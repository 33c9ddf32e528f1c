/*
 * Storage-level comment operations. Create, delete and find are scoped to a data container and a
 * series, while update takes only the comment data.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FendaVia.Em2s.TimeSeries;

public interface IDataSamplesCommentRepository
{
    /// <summary>
    /// Returns an int, the same type as the Id on IDataSamplesCommentPersistence.
    /// </summary>
    Task<int> CreateAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, IDataSamplesCommentCreationPersistence commentCreationPersistance, CancellationToken cancellationToken = default);

    Task DeleteAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentDeletion dataSampleCommentDeletionCriteria, CancellationToken cancellationToken = default);

    /// <summary>
    /// Results are grouped by time: each entry holds one time and the comments stored at it.
    /// </summary>
    Task<IReadOnlyCollection<IDataSamplesCommentTimePersistence>> FindAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentCriteria criteria, CancellationToken cancellationToken = default);

    Task UpdateAsync(IDataSamplesCommentPersistence dataSamplesCommentUpdates, CancellationToken cancellationToken = default);
}
