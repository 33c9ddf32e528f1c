/*
 * Storage for data container records: finds them by criteria and saves one at a time.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FendaVia.Em2s.TimeSeries;

public interface ITimeSeriesDataContainerRepository
{
    Task<IReadOnlyList<ITimeSeriesDataContainerInfo>> FindAsync(TimeSeriesDataContainerCriteria criteria, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns an int, the same type as the record's nullable Id.
    /// </summary>
    Task<int> SaveAsync(ITimeSeriesDataContainerInfo dataContainer, CancellationToken cancellationToken = default);
}
