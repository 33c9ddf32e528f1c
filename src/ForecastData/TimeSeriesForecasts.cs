using System.Collections.ObjectModel;

namespace FendaVia.Em2s.TimeSeries.ForecastData;

/// <summary>
/// Represents a time series forecasts
/// </summary>
/// <remarks>
/// Represents forecasts defined by their respective computation date for a given time series.
/// </remarks>
public sealed class TimeSeriesForecasts
{
	/// <summary>
	/// Both fields are required and set once.
	/// </summary>
	private readonly ITimeSeries timeSeries;
	private readonly ReadOnlyCollection<Forecast> forecasts;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesForecasts" /> class.
	/// </summary>
	/// <param name="timeSeries">The time series.</param>
	/// <param name="forecasts">The collection of forecasts for the time series.</param>
	public TimeSeriesForecasts(ITimeSeries timeSeries, IReadOnlyList<Forecast> forecasts)
	{
		ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));
		ValidationHelper.IsNotNull(forecasts, nameof(forecasts));

		this.timeSeries = timeSeries;
		// Exposed read-only, so the forecast list cannot be changed through this object.
		this.forecasts = forecasts.ToReadOnlyCollection();
	}

	/// <summary>
	/// Gets the time series.
	/// </summary>
	public ITimeSeries TimeSeries
		=> this.timeSeries;

	/// <summary>
	/// Gets the time series forecasts.
	/// </summary>
	public ReadOnlyCollection<Forecast> Forecasts
		=> this.forecasts;
}
