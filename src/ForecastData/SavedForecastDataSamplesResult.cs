using System.Collections.ObjectModel;

namespace FendaVia.Em2s.TimeSeries.ForecastData;

/// <summary>
/// Represents the result of the computed forecast data samples
/// saving operation.
/// </summary>
public sealed class SavedForecastDataSamplesResult<TValue>
{
	/// <summary>
	/// Keeps a snapshot of the incoming list at construction time.
	/// </summary>
	private readonly ReadOnlyCollection<SavedTimeSeriesForecastDataSamples<TValue>> timeSeries;

	/// <summary>
	/// Initializes a new instance of the <see cref="SavedForecastDataSamplesResult{TValue}" /> class.
	/// </summary>
	/// <param name="timeSeries">The collection of saved forecasts.</param>
	public SavedForecastDataSamplesResult(IReadOnlyList<SavedTimeSeriesForecastDataSamples<TValue>> timeSeries)
	{
		ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));

		// ToArray snapshots the list, so later changes to the caller's list do not show here.
		this.timeSeries = new ReadOnlyCollection<SavedTimeSeriesForecastDataSamples<TValue>>(
			timeSeries.ToArray());
	}

	/// <summary>
	/// Gets the collection of saved forecasts.
	/// </summary>
	public ReadOnlyCollection<SavedTimeSeriesForecastDataSamples<TValue>> TimeSeries
		=> this.timeSeries;
}
