/*
 * Typed storage for the samples of time series in a data container. It reads, saves and deletes
 * samples, deletes their status records, and reads or writes per-series properties. Reads come in
 * two overloads, one taking an instant query and one an interval query, and both return a list of
 * per-series samples for a list of series. Save and delete report their results, while
 * status-record deletion and property saving return nothing.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FendaVia.Em2s.TimeSeries;

public interface ITimeSeriesRepository<TValue>
{
    Task<DeletedDataSamplesResult> DeleteDataSamplesAsync(TimeSeriesDataContainer dataContainer, TimeSeriesDataSamplesDeletionCriteria criteria, TimeSeriesDataSamplesDeletionOptions deletionOptions, CancellationToken cancellationToken = default);

    Task DeleteDataSamplesStatusRecordsAsync(TimeSeriesDataContainer dataContainer, TimeSeriesDataSamplesStatusRecordsDeletionCriteria criteria, TimeSeriesDataSamplesStatusRecordsDeletionOptions deletionOptions, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<TimeSeriesDataSamples<TValue>>> GetDataSamplesAsync(TimeSeriesDataContainer dataContainer, IReadOnlyList<ITimeSeries<TValue>> timeSeries, InstantTimeSeriesQuery query, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<TimeSeriesDataSamples<TValue>>> GetDataSamplesAsync(TimeSeriesDataContainer dataContainer, IReadOnlyList<ITimeSeries<TValue>> timeSeries, IntervalTimeSeriesQuery query, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the full property set, whereas SavePropertiesAsync accepts only the persistable
    /// subset.
    /// </summary>
    Task<ITimeSeriesProperties> GetPropertiesAsync(TimeSeriesDataContainer dataContainer, ITimeSeries<TValue> timeSeries, CancellationToken cancellationToken = default);

    Task<SavedDataSamplesResult<TValue>> SaveDataSamplesAsync(TimeSeriesDataContainer dataContainer, IReadOnlyList<TimeSeriesDataSamples<TValue>> timeSeriesDataSamples, CancellationToken cancellationToken = default);

    Task SavePropertiesAsync(TimeSeriesDataContainer dataContainer, ITimeSeries<TValue> timeSeries, ITimeSeriesPersistableProperties properties, CancellationToken cancellationToken = default);
}
