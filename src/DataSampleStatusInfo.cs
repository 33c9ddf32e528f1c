#pragma warning disable CA1027 // Mark enums with FlagsAttribute: The enum items are exclusive.
namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents the status information of a data sample.
/// </summary>
public enum DataSampleStatusInfo : int
{
	/// <summary>
	/// The data sample is raw.
	/// </summary>
	Raw = 0,

	/// <summary>
	/// The data sample is edited by a user.
	/// </summary>
	User = 1,

	/// <summary>
	/// The data sample is reconstructed.
	/// </summary>
	Reconstructed = 2,

	/// <summary>
	/// The data sample has been determined using an estimation method.
	/// </summary>
	Estimated = 3
}
