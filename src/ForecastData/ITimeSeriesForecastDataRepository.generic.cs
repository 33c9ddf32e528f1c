/*
 * Adds value-typed forecast operations on top of the non-generic repository, so one implementation
 * serves both. Reads and saves take and return lists of per-series forecast samples, each call
 * scoped to a single data container.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FendaVia.Em2s.TimeSeries.ForecastData;

public interface ITimeSeriesForecastDataRepository<TValue> : ITimeSeriesForecastDataRepository
{
    Task<IReadOnlyList<TimeSeriesForecastDataSamples<TValue>>> GetDataSamplesAsync(TimeSeriesDataContainer dataContainer, IReadOnlyList<ITimeSeries<TValue>> timeSeries, TimeSeriesForecastDataIntervalQuery query, CancellationToken cancellationToken = default);

    Task<SavedForecastDataSamplesResult<TValue>> SaveDataSamplesAsync(TimeSeriesDataContainer dataContainer, IReadOnlyList<TimeSeriesForecastDataSamples<TValue>> timeSeriesForecastDataSamples, CancellationToken cancellationToken = default);
}
