namespace FendaVia.Em2s.TimeSeries.ForecastData.Sql;

/// <summary>
/// Represents the time series repository options.
/// </summary>
public class TimeSeriesForecastDataRepositoryOptions
{
	/// <summary>
	/// Kept separate from the time series repository options and checked the same way.
	/// </summary>
	private int blockSizeDataSamplesDeletion;
	private int blockSizeDataSamplesSaving;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesForecastDataRepositoryOptions" /> class.
	/// </summary>
	public TimeSeriesForecastDataRepositoryOptions()
	{
		// Defaults pass through the validating setters: 100 per deletion block, 500 per saving
		// block.
		this.BlockSizeDataSamplesDeletion = 100;
		this.BlockSizeDataSamplesSaving = 500;
	}

	/// <summary>
	/// Gets or sets (a delegate to get) the underlying database connection string.
	/// </summary>
	public string ConnectionString
	{
		get; set;
	}

	/// <summary>
	/// Gets or sets the maximum number of records in a single block of data samples to delete.
	/// </summary>
	public int BlockSizeDataSamplesDeletion
	{
		get => this.blockSizeDataSamplesDeletion;
		set
		{
			// Only values greater than 1 are accepted, so the smallest block is 2 records.
			ValidationHelper.IsGreaterThan(value, 1, null);

			this.blockSizeDataSamplesDeletion = value;
		}
	}

	/// <summary>
	/// Gets or sets the maximum number of records in a single block of data samples to save.
	/// </summary>
	public int BlockSizeDataSamplesSaving
	{
		get => this.blockSizeDataSamplesSaving;
		set
		{
			ValidationHelper.IsGreaterThan(value, 1, null);

			this.blockSizeDataSamplesSaving = value;
		}
	}
}
