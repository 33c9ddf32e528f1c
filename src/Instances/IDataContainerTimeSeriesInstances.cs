/*
 * Gets or creates a time series instance by series Guid; neither cancellation token has a default
 * value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace FendaVia.Em2s.TimeSeries.Instances;

public interface IDataContainerTimeSeriesInstances
{
    Task<TimeSeriesInstance> GetAsync(Guid timeSeriesId, CancellationToken cancellationToken);
    Task<TimeSeriesInstance> CreateAsync(Guid timeSeriesId, CancellationToken cancellationToken);
}
