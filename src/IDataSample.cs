namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a read-only data sample.
/// </summary>
public interface IDataSample
{
	/// <summary>
	/// Gets the data sample UTC date/time when it was last updated.
	/// </summary>
	/// <remarks>
	/// Although similar, this value is different from the <see cref="Time" /> that specifies the date and time of the data sample.
	/// </remarks>
	DateTime UpdatedTime
	{
		// The time the record was last changed, as opposed to Time, the time the sample is for.
		get;
	}

	/// <summary>
	/// Gets the data sample UTC date and time.
	/// </summary>
	DateTime Time
	{
		get;
	}

	/// <summary>
	/// Gets the data sample status.
	/// </summary>
	DataSampleStatus Status
	{
		get;
	}

	/// <summary>
	/// Gets whether the data sample is missing.
	/// </summary>
	bool IsMissing
	{
		// A missing sample carries no usable value; the serializers write 0 in its place.
		get;
	}

	/// <summary>
	/// Gets whether the data sample is to be ignored.
	/// </summary>
	bool IsIgnored
	{
		// Kept apart from IsValid and IsMissing; a query can filter on each flag on its own.
		get;
	}

	/// <summary>
	/// Gets whether the value is legitimate in terms of time series definitions.
	/// </summary>
	/// <remarks>
	/// For example, regarding rain cumulative-to-date series,
	/// decreasing values (e.g. 0 to 10 to 1) or constant value (e.g. 0 to 0 to 0) at interval start time are invalid, but negative incremental
	/// raw intensity values (e.g. -1 mm/h instead of 0) are valid since raw.
	/// </remarks>
	bool IsValid
	{
		// Validity follows the rules of the time series, not the acquisition quality, which
		// Quality holds.
		get;
	}

	/// <summary>
	/// Gets the data quality.
	/// </summary>
	DataSampleQuality Quality
	{
		get;
	}

	/// <summary>
	/// Gets the collection of optional free-form key-value pairs associated with the data sample.
	/// </summary>
	DataSampleTagCollection Tags
	{
		get;
	}
}
