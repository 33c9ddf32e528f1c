// A stand-in for the base library's time intervals, which can't be had.
namespace FendaVia.Em2s;

/// <summary>
/// A closed interval of time; a null side is open.
/// </summary>
public class IntervalTime
{
	/// <summary>
	/// Creates an interval open on both sides.
	/// </summary>
	public IntervalTime()
	{
	}

	/// <summary>
	/// Creates the interval [startTime, endTime]; null leaves that side open.
	/// </summary>
	public IntervalTime(DateTime? startTime, DateTime? endTime)
	{
		this.StartTime = startTime;
		this.EndTime = endTime;
	}

	/// <summary>
	/// Gets the start time (inclusive), or null when the interval has no start.
	/// </summary>
	public DateTime? StartTime { get; }

	/// <summary>
	/// Gets the end time (inclusive), or null when the interval has no end.
	/// </summary>
	public DateTime? EndTime { get; }
}

/// <summary>
/// An interval of time bounded on both sides.
/// </summary>
public class FiniteIntervalTime
{
	/// <summary>
	/// Creates the interval from startTime to endTime.
	/// </summary>
	public FiniteIntervalTime(DateTime startTime, DateTime endTime)
	{
		this.StartTime = startTime;
		this.EndTime = endTime;
	}

	/// <summary>
	/// Gets the start time.
	/// </summary>
	public DateTime StartTime { get; }

	/// <summary>
	/// Gets the end time.
	/// </summary>
	public DateTime EndTime { get; }
}
