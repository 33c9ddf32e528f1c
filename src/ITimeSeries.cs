/*
 * Identity of a time series: a Guid and a name.
 */
using System;

namespace FendaVia.Em2s.TimeSeries;

public interface ITimeSeries
{
    Guid Id { get; }

    string Name { get; }
}
