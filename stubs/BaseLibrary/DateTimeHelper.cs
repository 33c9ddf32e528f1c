// A stand-in for the base library's DateTimeHelper, which can't be had.
namespace FendaVia.Em2s;

/// <summary>
/// Clock helpers.
/// </summary>
public static class DateTimeHelper
{
	/// <summary>
	/// Gets the current UTC time, with all its sub-second digits.
	/// </summary>
	public static DateTime UtcNowPrecise
		=> DateTime.UtcNow;
}
