/*
 * Pairs one untyped DataSample with the series it belongs to.
 */
namespace FendaVia.Em2s.TimeSeries;

public interface ITimeSeriesDataSample
{
    DataSample DataSample { get; }

    ITimeSeries TimeSeries { get; }
}
