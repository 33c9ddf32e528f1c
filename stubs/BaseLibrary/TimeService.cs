// A stand-in for the base library's time service, which can't be had.
namespace FendaVia.Em2s;

/// <summary>
/// Tells the time.
/// </summary>
public interface ITimeService
{
	/// <summary>
	/// Gets the current UTC time.
	/// </summary>
	DateTime GetCurrentUtcTime();
}

/// <summary>
/// Tells the time of the machine's clock.
/// </summary>
public sealed class TimeService : ITimeService
{
	/// <inheritdoc />
	public DateTime GetCurrentUtcTime()
		=> DateTime.UtcNow;
}
