using System.Collections.ObjectModel;

namespace FendaVia.Em2s.TimeSeries.ForecastData;

/// <summary>
/// Represents a time of time series forecast
/// </summary>
public sealed class SavedTimeSeriesForecastDataSamples<TValue>
{
	/// <summary>
	/// All three fields are required and never null once the constructor returns.
	/// </summary>
	private readonly ITimeSeries<TValue> timeSeries;
	private readonly Forecast forecast;
	private readonly ReadOnlyCollection<SavedDataSample<TValue>> dataSamples;

	/// <summary>
	/// Initializes a new instance of the <see cref="SavedTimeSeriesForecastDataSamples{TValue}" /> class.
	/// </summary>
	/// <param name="timeSeries">The time series.</param>
	/// <param name="forecast">The time series forecast specification.</param>
	/// <param name="dataSamples">The forecast data samples.</param>
	public SavedTimeSeriesForecastDataSamples(ITimeSeries<TValue> timeSeries, Forecast forecast, IReadOnlyList<SavedDataSample<TValue>> dataSamples)
	{
		// Each argument is checked in turn; the first null one causes the failure.
		ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));
		ValidationHelper.IsNotNull(forecast, nameof(forecast));
		ValidationHelper.IsNotNull(dataSamples, nameof(dataSamples));

		this.timeSeries = timeSeries;
		this.forecast = forecast;
		// Exposed as read-only, so consumers cannot add or remove saved samples through this
		// object.
		this.dataSamples = dataSamples.ToReadOnlyCollection();
	}

	/// <summary>
	/// Gets the time series.
	/// </summary>
	public ITimeSeries<TValue> TimeSeries
		=> this.timeSeries;

	/// <summary>
	/// Gets the forecast specification.
	/// </summary>
	public Forecast Forecast
		=> this.forecast;
	
	/// <summary>
	/// Gets the forecast data samples.
	/// </summary>
	public ReadOnlyCollection<SavedDataSample<TValue>> DataSamples
		=> this.dataSamples;
}
