using System.Globalization;

namespace FendaVia.Em2s.TimeSeries.ForecastData;

/// <summary>
/// Defines a generic forecast for any time series
/// </summary>
public sealed class Forecast
{
	/// <summary>
	/// Readonly; the forecast is identified by this computation time alone.
	/// </summary>
	private readonly DateTime time;

	/// <summary>
	/// Initializes a new instance of the <see cref="Forecast" /> class.
	/// </summary>
	/// <param name="time">The UTC time of forecast computation.</param>
	public Forecast(DateTime time)
	{
		// Forecast times are UTC and whole-second, the same precision used by the query and sample
		// times.
		ValidationHelper.IsUtcDateTime(time, nameof(time));
		ValidationHelper.HasNoMillisecond(time, nameof(time));

		this.time = time;
	}

	/// <summary>
	/// Returns a <see cref="System.String" /> that represents this instance.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String" /> that represents this instance.
	/// </returns>
	public override string ToString()
		=> this.Time.ToString(CultureInfo.CurrentCulture);

	/// <summary>
	/// Gets the UTC time of forecast computation.
	/// </summary>
	public DateTime Time
		=> this.time;
}
