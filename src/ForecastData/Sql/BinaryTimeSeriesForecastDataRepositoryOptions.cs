namespace FendaVia.Em2s.TimeSeries.ForecastData.Sql;

/// <summary>
/// Represents the time series repository options.
/// </summary>
public class BinaryTimeSeriesForecastDataRepositoryOptions : TimeSeriesForecastDataRepositoryOptions
{
	/// <summary>
	/// Initializes a new instance of the <see cref="BinaryTimeSeriesForecastDataRepositoryOptions" /> class.
	/// </summary>
	public BinaryTimeSeriesForecastDataRepositoryOptions()
	{
		// Inherits the block size defaults and validation and adds only the compression level.
		this.DataCompressionLevel = CompressionLevel.Balanced;
	}

	/// <summary>
	/// Gets or sets the data compression level when storing binary values.
	/// </summary>
	public CompressionLevel DataCompressionLevel
	{
		get; set;
	}
}
