/*
 * Operations on comments attached to the data samples of one time series within a data container:
 * add, find, update and delete. Add and update return the resulting comment, find returns a
 * collection of comments, and delete returns nothing.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FendaVia.Em2s.TimeSeries;

public interface IDataSamplesCommentManager
{
    Task<DataSamplesComment> AddAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentCreation dataSampleCreation, CancellationToken cancellationToken = default);

    Task DeleteAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentDeletion dataSampleDeletion, CancellationToken cancellationToken = default);

    Task<DataSamplesComments> FindAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentCriteria dataSamplesCommentCriteria, CancellationToken cancellationToken = default);

    Task<DataSamplesComment> UpdateAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentUpdate dataSampleUpdate, CancellationToken cancellationToken = default);
}
