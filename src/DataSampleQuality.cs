using System.Diagnostics.CodeAnalysis;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents the data quality information.
/// </summary>
[SuppressMessage("Design", "CA1027: Mark enums with FlagsAttribute", Justification = "The enum items are exclusive.")]
public enum DataSampleQuality : int
{
	/// <summary>
	/// The data sample is associated with good quality.
	/// </summary>
	Good = 0,

	/// <summary>
	/// The data sample is associated with bad quality.
	/// </summary>
	Bad = 1,

	/// <summary>
	/// The data sample is associated with uncertain quality.
	/// </summary>
	Uncertain = 2,

	/// <summary>
	/// The data sample is associated with estimated quality.
	/// </summary>
	Estimated = 3
}
