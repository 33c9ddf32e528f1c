/*
 * Readable series properties: the persistable times plus the first and last sample times, all
 * nullable.
 */
using System;

namespace FendaVia.Em2s.TimeSeries;

public interface ITimeSeriesProperties
{
    DateTime? LastComputeTime { get; }
    
    DateTime? FirstDataSampleTime { get; }

    DateTime? LastDataSampleTime { get; }

    DateTime? LockTime { get; }
}
