namespace FendaVia.Em2s.TimeSeries.DataSamples;

/// <summary>
/// Provides no-op double data sample value converter (to and from storage type).
/// </summary>
public sealed class DoubleDataSampleValueConverter : IDataSampleValueConverter<double>
{
	/// <summary>
	/// A single shared instance is enough because the converter holds no state.
	/// </summary>
	private static readonly DoubleDataSampleValueConverter instance =
		new DoubleDataSampleValueConverter();

	/// <summary>
	/// Prevents a default instance of the <see cref="DoubleDataSampleValueConverter" /> class from being created.
	/// </summary>
	private DoubleDataSampleValueConverter()
	{ }

	/// <summary>
	/// Gets the instance.
	/// </summary>
	public static DoubleDataSampleValueConverter Instance
		=> instance;

	/// <summary>
	/// Converts to storage value.
	/// </summary>
	/// <param name="value">The instance value.</param>
	/// <returns>
	/// The storage value.
	/// </returns>
	public object ConvertTo(double value)
		=> value;

	/// <summary>
	/// Convert from storage value.
	/// </summary>
	/// <param name="value">The storage value.</param>
	/// <returns>
	/// The instance value.
	/// </returns>
	public double ConvertFrom(object value)
		=> (double)value;
}
