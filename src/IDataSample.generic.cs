namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Typed data sample; out makes TValue covariant for reference types.
/// </summary>
public interface IDataSample<out TValue> : IDataSample
{
    TValue Value { get; }
}
