// A stand-in for the base library's StringHelper, which can't be had.
using System.Globalization;

namespace FendaVia.Em2s;

/// <summary>
/// Formats strings in the current culture or the current UI culture.
/// </summary>
public static class StringHelper
{
	/// <summary>
	/// Formats with the current culture.
	/// </summary>
	public static string FormatCurrentCulture(string format, params object?[] args)
		=> string.Format(CultureInfo.CurrentCulture, format, args);

	/// <summary>
	/// Formats with the current UI culture, for messages shown to a user.
	/// </summary>
	public static string FormatCurrentUICulture(string format, params object?[] args)
		=> string.Format(CultureInfo.CurrentUICulture, format, args);
}
