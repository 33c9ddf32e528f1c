// A stand-in for the base library's ValidationHelper, which can't be had: only the members that
// the time-series code calls, written from its callers.
namespace FendaVia.Em2s;

/// <summary>
/// Argument guards; each throws the argument exception that fits, naming the argument.
/// </summary>
public static class ValidationHelper
{
	/// <summary>
	/// Throws an <see cref="ArgumentNullException"/> when the value is null.
	/// </summary>
	public static void IsNotNull(object? value, string? argumentName = null)
	{
		if (value == null)
			throw new ArgumentNullException(argumentName);
	}

	/// <summary>
	/// Throws when the value is null, empty or only white space.
	/// </summary>
	public static void IsNotNullOrWhiteSpace(string? value, string? argumentName = null)
	{
		IsNotNull(value, argumentName);
		IsNotWhiteSpace(value, argumentName);
	}

	/// <summary>
	/// Throws when the value is empty or only white space; null passes.
	/// </summary>
	public static void IsNotWhiteSpace(string? value, string? argumentName = null)
	{
		if (value != null && string.IsNullOrWhiteSpace(value))
			throw new ArgumentException("The value cannot be empty or white space.", argumentName);
	}

	/// <summary>
	/// Throws when the sequence is null or holds a null item.
	/// </summary>
	public static void AllItemsAreNotNull<T>(IEnumerable<T>? items, string? argumentName = null)
	{
		IsNotNull(items, argumentName);

		if (items!.Any(item => item == null))
			throw new ArgumentException("The collection cannot contain null items.", argumentName);
	}

	/// <summary>
	/// Throws when the time is not in Coordinated Universal Time (UTC).
	/// </summary>
	public static void IsUtcDateTime(DateTime value, string? argumentName = null)
	{
		if (value.Kind != DateTimeKind.Utc)
			throw new ArgumentException("The time must be in Coordinated Universal Time (UTC).", argumentName);
	}

	/// <summary>
	/// Throws when the time is not in UTC; null passes.
	/// </summary>
	public static void IsUtcDateTime(DateTime? value, string? argumentName = null)
	{
		if (value.HasValue)
			IsUtcDateTime(value.Value, argumentName);
	}

	/// <summary>
	/// Throws when the time has a part below the second.
	/// </summary>
	public static void HasNoMillisecond(DateTime value, string? argumentName = null)
	{
		if (value.Ticks % TimeSpan.TicksPerSecond != 0)
			throw new ArgumentException("The time cannot have a part below the second.", argumentName);
	}

	/// <summary>
	/// Throws when the time has a part below the second; null passes.
	/// </summary>
	public static void HasNoMillisecond(DateTime? value, string? argumentName = null)
	{
		if (value.HasValue)
			HasNoMillisecond(value.Value, argumentName);
	}

	/// <summary>
	/// Throws when the value is not defined by its enumeration.
	/// </summary>
	public static void IsDefined<TEnum>(TEnum value, string? argumentName = null)
		where TEnum : struct, Enum
	{
		if (!Enum.IsDefined(value))
			throw new ArgumentOutOfRangeException(argumentName, value, "The value is not defined.");
	}

	/// <summary>
	/// Throws when the identifier is not above 0.
	/// </summary>
	public static void IsValidId(int value, string? argumentName = null)
	{
		if (value <= 0)
			throw new ArgumentOutOfRangeException(argumentName, value, "An identifier must be above 0.");
	}

	/// <summary>
	/// Throws when the identifier is not above 0; null passes.
	/// </summary>
	public static void IsValidId(int? value, string? argumentName = null)
	{
		if (value.HasValue)
			IsValidId(value.Value, argumentName);
	}

	/// <summary>
	/// Throws when the value is not greater than the bound.
	/// </summary>
	public static void IsGreaterThan<T>(T value, T bound, string? argumentName = null)
		where T : IComparable<T>
	{
		if (value.CompareTo(bound) <= 0)
			throw new ArgumentOutOfRangeException(argumentName, value, $"The value must be greater than {bound}.");
	}

	/// <summary>
	/// Throws when the value is less than the bound.
	/// </summary>
	public static void IsGreaterOrEqualThan<T>(T value, T bound, string? argumentName = null)
		where T : IComparable<T>
	{
		if (value.CompareTo(bound) < 0)
			throw new ArgumentOutOfRangeException(argumentName, value, $"The value must be greater than or equal to {bound}.");
	}
}
