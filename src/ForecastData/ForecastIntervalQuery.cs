using System.Diagnostics.Contracts;

namespace FendaVia.Em2s.TimeSeries.ForecastData;

/// <summary>
/// Represents a forecast-time-based interval time series forecast
/// </summary>
/// <remarks>
/// Represents the half-open interval [<see cref="ForecastIntervalQuery.StartTime"/>, <see cref="ForecastIntervalQuery.EndTime"/>)
/// </remarks>
public sealed class ForecastIntervalQuery
{
	/// <summary>
	/// Not readonly, because the properties can replace either bound after construction.
	/// </summary>
	private DateTime startTime;
	private DateTime endTime;

	/// <summary>
	/// Initializes a new instance of the <see cref="ForecastIntervalQuery" /> class.
	/// </summary>
	/// <param name="startTime">The interval start time in UTC (inclusive).</param>
	/// <param name="endTime">The interval end time in UTC (exclusive).</param>
	public ForecastIntervalQuery(DateTime startTime, DateTime endTime)
	{
		// Both times are checked as the setters check them, and the end may not be before the start.
		ValidationHelper.IsUtcDateTime(startTime, nameof(startTime));
		ValidationHelper.HasNoMillisecond(startTime, nameof(startTime));
		ValidationHelper.IsUtcDateTime(endTime, nameof(endTime));
		ValidationHelper.HasNoMillisecond(endTime, nameof(endTime));

		// An equal start and end gives an empty half-open interval.
		if (startTime > endTime)
			throw new ArgumentException("The start time cannot be after the end time.", nameof(startTime));

		this.startTime = startTime;
		this.endTime = endTime;
	}

	/// <summary>
	/// Gets or sets the forecast-time interval start time.
	/// </summary>
	public DateTime StartTime
	{
		get => this.startTime;
		set
		{
			ValidationHelper.IsUtcDateTime(value, nameof(value));
			ValidationHelper.HasNoMillisecond(value, nameof(value));

			// The setters do not re-check start <= end, so changing one bound can invert the
			// interval.
			this.startTime = value;
		}
	}

	/// <summary>
	/// Gets or sets the forecast-time interval end time.
	/// </summary>
	public DateTime EndTime
	{
		get => this.endTime;
		set
		{
			ValidationHelper.IsUtcDateTime(value, nameof(value));
			ValidationHelper.HasNoMillisecond(value, nameof(value));

			this.endTime = value;
		}
	}
}
