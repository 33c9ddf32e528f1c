/*
 * Storage for time series instances in a data container, where every method takes a tableToJoin
 * name. An instance can be fetched by series Guid, instances can be refreshed in bulk, and int
 * instance Ids can be queried into a map keyed by Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FendaVia.Em2s.TimeSeries.Instances;

public interface ITimeSeriesInstanceRepository
{
    Task<TimeSeriesInstance> GetAsync(TimeSeriesDataContainer dataContainer, Guid timeSeriesId, string tableToJoin, CancellationToken cancellationToken);
    Task RefreshAsync(TimeSeriesDataContainer dataContainer, IEnumerable<TimeSeriesInstance> instances, string tableToJoin, CancellationToken cancellationToken);
    /// <summary>
    /// Refreshes one series by Guid, taking its nullable first and last sample times.
    /// </summary>
    Task RefreshCacheAsync(TimeSeriesDataContainer dataContainer, Guid timeSeriesId, DateTime? firstDataSampleTime, DateTime? lastDataSampleTime, string tableToJoin, CancellationToken cancellationToken);
    Task<IDictionary<Guid, TimeSeriesInstance>> QueryTimeSeriesInstancesAsync(TimeSeriesDataContainer dataContainer, IReadOnlyList<int> instanceIds, string tableToJoin, CancellationToken cancellationToken);
}
