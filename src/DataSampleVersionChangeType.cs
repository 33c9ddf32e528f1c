using System.Diagnostics.CodeAnalysis;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents the details of a data samples' scan version change.
/// </summary>
[SuppressMessage("Design", "CA1027: Mark enums with FlagsAttribute", Justification = "The enum items are exclusive.")]
public enum DataSampleVersionChangeType : int
{
	/// <summary>
	/// A data sample has been created using a scan.
	/// </summary>
	Created = 0,

	/// <summary>
	/// A data sample final record has been updated using a scan.
	/// </summary>
	FinalRecordUpdated = 1,

	/// <summary>
	/// A data sample status record has been updated using a scan.
	/// </summary>
	StatusRecordUpdated = 2,

	/// <summary>
	/// A data sample final record has been deleted.
	/// </summary>
	FinalRecordDeleted = 3,

	/// <summary>
	/// A data sample status record has been deleted.
	/// </summary>
	StatusRecordDeleted = 4,

	/// <summary>
	/// A data sample final record has been restored using a scan.
	/// </summary>
	FinalRecordRestored = 5
}
