using System.Collections.ObjectModel;

namespace FendaVia.Em2s.TimeSeries.ForecastData;

/// <summary>
/// Represents a time series forecast
/// </summary>
public sealed class ForecastDataSamples<TValue>
{
	/// <summary>
	/// Both fields are set once in the constructor and are never null.
	/// </summary>
	private readonly Forecast forecast;
	private readonly ReadOnlyCollection<DataSample<TValue>> dataSamples;

	/// <summary>
	/// Initializes a new instance of the <see cref="ForecastDataSamples{TValue}" /> class.
	/// </summary>
	/// <param name="forecast">The forecast specification.</param>
	/// <param name="dataSamples">The data samples.</param>
	public ForecastDataSamples(Forecast forecast, IReadOnlyList<DataSample<TValue>> dataSamples)
	{
		ValidationHelper.IsNotNull(forecast, nameof(forecast));
		ValidationHelper.IsNotNull(dataSamples, nameof(dataSamples));

		this.forecast = forecast;
		// Wrapped as a read-only collection so callers cannot add or remove samples through this
		// object.
		this.dataSamples = dataSamples.ToReadOnlyCollection();
	}

	/// <summary>
	/// Gets the forecast specification.
	/// </summary>
	public Forecast Forecast
		=> this.forecast;

	/// <summary>
	/// Gets the collection of forecast data samples.
	/// </summary>
	public ReadOnlyCollection<DataSample<TValue>> DataSamples
		=> this.dataSamples;
}
