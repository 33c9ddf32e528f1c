namespace FendaVia.Em2s.TimeSeries.ForecastData;

/// <summary>
/// Represents a time series forecast
/// </summary>
public sealed class TimeSeriesForecastDataSamples<TValue>
{
	/// <summary>
	/// The time series is required; the forecast is not null-checked here.
	/// </summary>
	private readonly ITimeSeries<TValue> timeSeries;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesForecastDataSamples{TValue}" /> class.
	/// </summary>
	/// <param name="timeSeries">The time series.</param>
	/// <param name="forecast">The time series forecast.</param>
	public TimeSeriesForecastDataSamples(ITimeSeries<TValue> timeSeries, ForecastDataSamples<TValue> forecast)
	{
		ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));

		this.timeSeries = timeSeries;
		// Forecast may be null, since only the time series is checked.
		this.Forecast = forecast;
	}

	/// <summary>
	/// Gets the time series.
	/// </summary>
	public ITimeSeries<TValue> TimeSeries
		=> this.timeSeries;

	/// <summary>
	/// Gets the forecast.
	/// </summary>
	public ForecastDataSamples<TValue> Forecast
	{
		get;
	}
}
