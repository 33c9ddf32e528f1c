namespace FendaVia.Em2s.TimeSeries.DataSamples;

/// <summary>
/// Represents a dedicated data sample information for double precision values.
/// </summary>
public sealed class DoubleDataSampleInfo
{
	/// <summary>
	/// Initializes a new instance of the <see cref="DoubleDataSampleInfo" /> class.
	/// </summary>
	/// <param name="value">The value.</param>
	/// <param name="date">The UTC time of the data sample.</param>
	/// <param name="isIgnored">Whether the data sample is to be ignored.</param>
	/// <param name="isValid">Whether the value is legitimate in terms of time series definitions.</param>
	/// <param name="quality">The data acquisition quality.</param>
	/// <param name="status">The status.</param>
	/// <param name="isMissing">Whether the data sample is missing.</param>
	/// <param name="tags">The tags.</param>
	/// <param name="updatedTime">The UTC time when the data sample was last updated.</param>
	public DoubleDataSampleInfo(double value, DateTime date, bool isIgnored, bool isValid, DataSampleQuality quality, DataSampleStatusInfo status,
		bool isMissing, KeyValuePair<string, string>[] tags, DateTime updatedTime)
	{
		// No argument is checked; null tags or a non-UTC date are stored as given.
		this.Value = value;
		this.Date = date;
		this.IsIgnored = isIgnored;
		this.IsValid = isValid;
		this.Quality = quality;
		this.Status = status;
		this.IsMissing = isMissing;
		// The array is stored as given, not copied, so later changes by the caller show through.
		this.Tags = tags;
		this.UpdatedTime = updatedTime;
	}

	/// <summary>
	/// Gets whether the data sample is to be ignored.
	/// </summary>
	public bool IsIgnored
	{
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
	public bool IsValid
	{
		get;
	}

	/// <summary>
	/// Gets the data acquisition quality.
	/// </summary>
	public DataSampleQuality Quality
	{
		get;
	}

	/// <summary>
	/// Gets the status.
	/// </summary>
	public DataSampleStatusInfo Status
	{
		get;
	}

	/// <summary>
	/// Gets whether the data sample is missing.
	/// </summary>
	public bool IsMissing
	{
		get;
	}

	/// <summary>
	/// Gets the tags.
	/// </summary>
	public KeyValuePair<string, string>[] Tags
	{
		get;
	}

	/// <summary>
	/// Gets the value.
	/// </summary>
	public double Value
	{
		get;
	}

	/// <summary>
	/// Gets the UTC time of the data sample.
	/// </summary>
	public DateTime Date
	{
		// Holds the sample time, not the update time; see UpdatedTime.
		get;
	}

	/// <summary>
	/// Gets the UTC time when the data sample was last updated.
	/// </summary>
	/// <remarks>
	/// Although similar, this value is different from the <see cref="Date" /> that specifies the date and time of the data sample.
	/// </remarks>
	public DateTime UpdatedTime
	{
		get;
	}
}
