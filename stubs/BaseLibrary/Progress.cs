// A stand-in for the base library's progress reporting, which can't be had.
namespace FendaVia.Em2s;

/// <summary>
/// Receives the progress of a long operation.
/// </summary>
public interface IProgress
{
}

/// <summary>
/// Progress reporting that does nothing.
/// </summary>
public sealed class Progress : IProgress
{
	private Progress()
	{
	}

	/// <summary>
	/// Gets the progress that reports nowhere.
	/// </summary>
	public static IProgress None { get; } = new Progress();
}
