/*
 * Forecast repository operations that need no value type: deleting status records of forecast
 * samples and reading forecasts for a list of series, both within one data container.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FendaVia.Em2s.TimeSeries.ForecastData;

public interface ITimeSeriesForecastDataRepository
{
    Task DeleteForecastDataSamplesStatusRecordsAsync(TimeSeriesDataContainer dataContainer, TimeSeriesForecastDataSamplesStatusRecordsDeletionCriteria criteria, TimeSeriesDataSamplesStatusRecordsDeletionOptions options, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a list of series and returns a list of forecast sets, one call for many series.
    /// </summary>
    Task<IReadOnlyList<TimeSeriesForecasts>> GetForecastsAsync(TimeSeriesDataContainer dataContainer, IReadOnlyList<ITimeSeries> timeSeries, ForecastIntervalQuery query, CancellationToken cancellationToken = default);
}
