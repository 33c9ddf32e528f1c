namespace FendaVia.Em2s.TimeSeries.ForecastData;

/// <summary>
/// Represents a forecast-time-based interval time series forecast
/// </summary>
/// <remarks>
/// Represents the half-open interval [<see cref="TimeSeriesForecastDataIntervalQuery.StartTime"/>, <see cref="TimeSeriesForecastDataIntervalQuery.EndTime"/>)
/// at forecast time <see cref="TimeSeriesForecastDataIntervalQuery.Time"/>.
/// </remarks>
public sealed class TimeSeriesForecastDataIntervalQuery
{
	/// <summary>
	/// Holds the sample interval; only the forecast time can be changed later.
	/// </summary>
	private readonly IntervalTimeSeriesQuery dataSamplesQuery;
	/// <summary>
	/// The forecast computation time, distinct from the sample interval it selects.
	/// </summary>
	private DateTime time;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesForecastDataIntervalQuery" /> class.
	/// </summary>
	/// <param name="time">The UTC time of forecast computation.</param>
	/// <param name="startTime">The interval start time in UTC (inclusive).</param>
	/// <param name="endTime">The interval end time in UTC (exclusive).</param>
	public TimeSeriesForecastDataIntervalQuery(DateTime time, DateTime startTime, DateTime endTime)
	{
		// All three times must be UTC and whole-second before the interval query is built.
		ValidationHelper.IsUtcDateTime(time, nameof(time));
		ValidationHelper.HasNoMillisecond(time, nameof(time));

		ValidationHelper.IsUtcDateTime(startTime, nameof(startTime));
		ValidationHelper.HasNoMillisecond(startTime, nameof(startTime));

		ValidationHelper.IsUtcDateTime(endTime, nameof(endTime));
		ValidationHelper.HasNoMillisecond(endTime, nameof(endTime));

		this.time = time;
		// The interval query receives start and end already validated here.
		this.dataSamplesQuery = new IntervalTimeSeriesQuery(startTime, endTime);
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesForecastDataIntervalQuery" /> class.
	/// </summary>
	/// <param name="time">The UTC time of forecast computation.</param>
	/// <param name="dataSamplesQuery">The forecast data samples query.</param>
	public TimeSeriesForecastDataIntervalQuery(DateTime time, IntervalTimeSeriesQuery dataSamplesQuery)
	{
		ValidationHelper.IsUtcDateTime(time, nameof(time));
		ValidationHelper.HasNoMillisecond(time, nameof(time));

		// This overload takes an existing query as it is, checking only that it is not null.
		ValidationHelper.IsNotNull(dataSamplesQuery, nameof(dataSamplesQuery));

		this.time = time;
		// The query is shared, not copied, so later changes by the caller show through here.
		this.dataSamplesQuery = dataSamplesQuery;
	}

	/// <summary>
	/// Gets or sets the UTC time of forecast computation.
	/// </summary>
	public DateTime Time
	{
		get => this.time;
		set
		{
			// Replacing the forecast time does not touch the sample interval.
			ValidationHelper.IsUtcDateTime(value, nameof(value));
			ValidationHelper.HasNoMillisecond(value, nameof(value));

			this.time = value;
		}
	}

	/// <summary>
	/// Gets the data samples query.
	/// </summary>
	public IntervalTimeSeriesQuery DataSamplesQuery
		=> this.dataSamplesQuery;
}
