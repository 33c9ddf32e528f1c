/*
 * Pairs a read-only list of DataSamples with one time series.
 */
using System.Collections.Generic;

namespace FendaVia.Em2s.TimeSeries;

public interface ITimeSeriesDataSamples
{
    IReadOnlyList<DataSample> DataSamples { get; }

    ITimeSeries TimeSeries { get; }
}
