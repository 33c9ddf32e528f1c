/*
 * Resolves data containers: either a single one by name, or a list of those matching criteria.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FendaVia.Em2s.TimeSeries;

public interface ITimeSeriesDataContainerManager
{
    Task<TimeSeriesDataContainer> GetAsync(string name, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<TimeSeriesDataContainer>> FindAsync(TimeSeriesDataContainerCriteria criteria, CancellationToken cancellationToken = default);
}
