/*
 * Last compute and lock times, the properties SavePropertiesAsync accepts.
 */
using System;

namespace FendaVia.Em2s.TimeSeries;

public interface ITimeSeriesPersistableProperties
{
    DateTime? LastComputeTime { get; }

    DateTime? LockTime { get; }
}
