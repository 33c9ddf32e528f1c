/*
 * Data container record with a name and a nullable int Id.
 */
namespace FendaVia.Em2s.TimeSeries;

public interface ITimeSeriesDataContainerInfo
{
    int? Id { get; }

    string Name { get; }
}
