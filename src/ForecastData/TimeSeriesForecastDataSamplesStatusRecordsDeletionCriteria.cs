using FendaVia.Em2s.Collections;

namespace FendaVia.Em2s.TimeSeries.ForecastData;

/// <summary>
/// Represents criteria for deleting forecast data samples with a specific updated time of a specific forecast
/// In one or several time series
/// </summary>
public sealed class TimeSeriesForecastDataSamplesStatusRecordsDeletionCriteria
{
	/// <summary>
	/// Owned and exposed directly, so callers add one entry per time series to affect.
	/// </summary>
	private readonly NonNullItemCollection<TimeSeriesDataSamplesStatusRecordsDeletion> timeSeries;
	private Forecast forecast;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesForecastDataSamplesStatusRecordsDeletionCriteria" /> class.
	/// </summary>
	/// <param name="forecast">The forecast specification for data-samples.</param>
	public TimeSeriesForecastDataSamplesStatusRecordsDeletionCriteria(Forecast forecast)
	{
		// A forecast is required both here and in the setter, so the property is never null.
		ValidationHelper.IsNotNull(forecast, nameof(forecast));
		
		this.forecast = forecast;

		this.timeSeries = new NonNullItemCollection<TimeSeriesDataSamplesStatusRecordsDeletion>();

		// Taken once at construction; reusing the criteria object later keeps the original time
		// unless it is reset.
		this.NewUpdatedTime = DateTimeHelper.UtcNowPrecise;
	}
		
	/// <summary>
	/// Gets or sets the forecast specification for forecast data sample to be deleted.
	/// </summary>
	public Forecast Forecast
	{
		get => this.forecast;
		set
		{
			ValidationHelper.IsNotNull(value, nameof(value));

			this.forecast = value;
		}
	}

	/// <summary>
	/// Gets the collection of time series for which forecast data samples are to be deleted.
	/// </summary>
	public NonNullItemCollection<TimeSeriesDataSamplesStatusRecordsDeletion> TimeSeries
		=> this.timeSeries;

	/// <summary>
	/// Gets or sets the new value for the "UpdatedTime" of the "Raw" status record.
	/// </summary>
	/// <remarks>
	/// Defaults to the UTC "now" date/time.
	/// </remarks>
	public DateTime NewUpdatedTime
	{
		// The setter has no UTC or millisecond check, unlike the other time properties.
		get; set;
	}
}
