namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// A series whose samples hold values of <typeparamref name="TValue"/>.
/// </summary>
public interface ITimeSeries<TValue> : ITimeSeries
{
}
