namespace FendaVia.Em2s.TimeSeries.Instances;

/// <summary>
/// Represents the time series entity
/// </summary>
public class TimeSeriesInstance : ITimeSeriesProperties
{
	/// <summary>
	/// Fixed at construction after ID validation; the other times are mutable and may be null.
	/// </summary>
	private readonly int id;
	private DateTime? lastComputeTime;
	private DateTime? lockTime;
	private DateTime? firstDataSampleTime;
	private DateTime? lastDataSampleTime;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesInstance" /> class.
	/// </summary>
	/// <param name="id">The unique identifier.</param>
	public TimeSeriesInstance(int id)
	{
		// Rejects IDs the validation helper does not accept before the instance exists.
		ValidationHelper.IsValidId(id, nameof(id));
		this.id = id;
	}

	/// <summary>
	/// Gets the unique identifier of the time series.
	/// </summary>
	public int Id
		=> this.id;

	/// <summary>
	/// Gets or sets the UTC time of last statuses re-calculation result.
	/// </summary>
	/// <remarks>
	/// Set it to null to delete previously set last computed time in external persistence layer (database).
	/// </remarks>
	public DateTime? LastComputeTime
	{
		get => this.lastComputeTime;
		set
		{
			// Null is allowed and means "clear the value"; a non-null value must be UTC with no
			// milliseconds.
			ValidationHelper.IsUtcDateTime(value, nameof(value));
			ValidationHelper.HasNoMillisecond(value, nameof(value));

			this.lastComputeTime = value;
		}
	}

	/// <summary>
	/// Gets or sets the UTC time of first data sample.
	/// </summary>
	/// <remarks>
	/// Set it to null to delete previously set value in external persistence layer (database).
	/// </remarks>
	public DateTime? FirstDataSampleTime
	{
		get => this.firstDataSampleTime;
		set
		{
			// Same rule as LastComputeTime: null clears, otherwise the value must be UTC and
			// whole-second.
			ValidationHelper.IsUtcDateTime(value, nameof(value));
			ValidationHelper.HasNoMillisecond(value, nameof(value));

			this.firstDataSampleTime = value;
		}
	}

	/// <summary>
	/// Gets or sets the UTC time of last data sample.
	/// </summary>
	/// <remarks>
	/// Set it to null to delete previously set value in external persistence layer (database).
	/// </remarks>
	public DateTime? LastDataSampleTime
	{
		get => this.lastDataSampleTime;
		set
		{
			// Same rule: null clears, otherwise the value must be UTC and whole-second.
			ValidationHelper.IsUtcDateTime(value, nameof(value));
			ValidationHelper.HasNoMillisecond(value, nameof(value));

			this.lastDataSampleTime = value;
		}
	}

	/// <summary>
	/// Gets or sets the UTC time of the time series lock.
	/// </summary>
	/// <remarks>
	/// Set it to null to delete previously set lock time in external persistence layer (database).
	/// </remarks>
	public DateTime? LockTime
	{
		get => this.lockTime;
		set
		{
			// Same rule: null clears the lock time, otherwise the value must be UTC and
			// whole-second.
			ValidationHelper.IsUtcDateTime(value, nameof(value));
			ValidationHelper.HasNoMillisecond(value, nameof(value));

			this.lockTime = value;
		}
	}
}
