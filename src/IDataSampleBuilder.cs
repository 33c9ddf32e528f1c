namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a derived data sample builder.
/// </summary>
public interface IDataSampleBuilder
{
	/// <summary>
	/// Gets or sets whether the data sample is missing.
	/// </summary>
	bool IsMissing
	{
		// Set when a missing sample is built; its value is then not stored.
		get; set;
	}

	/// <summary>
	/// Gets or sets whether the data sample is to be ignored.
	/// </summary>
	bool IsIgnored
	{
		get; set;
	}

	/// <summary>
	/// Gets or sets whether the value is legitimate in terms of time series definitions.
	/// </summary>
	/// <remarks>
	/// For example, regarding rain cumulative-to-date series,
	/// decreasing values (e.g. 0 to 10 to 1) or constant value (e.g. 0 to 0 to 0) at interval start time are invalid, but negative incremental
	/// raw intensity values (e.g. -1 mm/h instead of 0) are valid since raw.
	/// </remarks>
	bool IsValid
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the data quality.
	/// </summary>
	DataSampleQuality Quality
	{
		get; set;
	}

	/// <summary>
	/// Gets the tags collection builder to configure the collection of optional free-form key-value pairs associated with the data sample.
	/// </summary>
	DataSampleTagCollectionBuilder Tags
	{
		// Get-only; tags are changed through the returned builder.
		get;
	}
}
