/*
 * Instance info with an int Id that maps a data record to an instance.
 */
using System.Data;

namespace FendaVia.Em2s.TimeSeries.Instances;

public interface ITimeSeriesInstanceInfo
{
    int Id { get; }

    TimeSeriesInstance FromRecord(IDataRecord record);
}
