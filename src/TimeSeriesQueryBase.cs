namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a time series query.
/// </summary>
public abstract class TimeSeriesQueryBase
{
	/// <summary>
	/// Created once in the constructor and never replaced, so callers edit the Includes and
	/// Excludes collections in place rather than assigning new criteria.
	/// </summary>
	private readonly TimeSeriesQueryDataSampleStatusCriteria status;
	private DateTime? snapshotTime;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesQueryBase" /> class.
	/// </summary>
	protected TimeSeriesQueryBase()
	{
		// Starts with empty include and exclude lists, which adds no status filtering.
		this.status = new TimeSeriesQueryDataSampleStatusCriteria();

		// Defaults to excluding ignored samples; set null to drop filtering on the ignored state.
		this.IsIgnored = false;
	}

	/// <summary>
	/// Gets or sets the "Ignored" flag for the data query, equals null meaning no filtering on ignored state.
	/// </summary>
	/// <seealso cref="IDataSample.IsIgnored"/>
	public bool? IsIgnored
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the "Missing" flag for the data query, equals null meaning no filtering on missing state.
	/// </summary>
	/// <seealso cref="IDataSample.IsMissing"/>
	public bool? IsMissing
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the "Valid" flag for the data query, equals null meaning no filtering on validity state.
	/// </summary>
	/// <seealso cref="IDataSample.IsValid"/>
	public bool? IsValid
	{
		get;
		set;
	}

	/// <summary>
	/// Gets the criteria defining statuses filtering for the data query.
	/// </summary>
	/// <seealso cref="IDataSample.Status"/>
	public TimeSeriesQueryDataSampleStatusCriteria Status
		=> this.status;

	/// <summary>
	/// Gets or sets whether to include data sample tags.
	/// </summary>
	public bool IncludeTags
	{
		get;
		set;
	}

	/// <summary>
	///  Gets or sets whether to include the records by status.
	/// </summary>
	public bool IncludeRecordByStatus
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets a "snapshot" of the state of the time series time to only retrieve data samples whose updated time precedes, by equality included, the snapshot time.
	/// Use it like a stable transaction (in db terms) that always retrieves a stable state, protected from concurrency issues.
	/// Use it in conjunction with a <see cref="TimeSeriesQueryBase.Status"/> value
	/// for statuses computation workflows when overhanging data changes (edits) are expected.
	/// </summary>
	/// <remarks>
	/// Set value to null to query all data samples whatever the updated time.
	/// </remarks>
	public DateTime? SnapshotTime
	{
		get => this.snapshotTime;
		set
		{
			// Null passes through as "no snapshot"; a non-null value must be UTC and have no
			// milliseconds, so it compares at whole-second precision.
			ValidationHelper.IsUtcDateTime(value, nameof(SnapshotTime));
			ValidationHelper.HasNoMillisecond(value, nameof(SnapshotTime));

			this.snapshotTime = value;
		}
	}
}
