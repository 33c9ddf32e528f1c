namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents the time series repository options.
/// </summary>
public class TimeSeriesRepositoryOptions
{
	/// <summary>
	/// Both block sizes are kept only through their property setters, so the greater-than-1 check
	/// applies to the defaults too.
	/// </summary>
	private int blockSizeDataSamplesDeletion;
	private int blockSizeDataSamplesSaving;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesRepositoryOptions" /> class.
	/// </summary>
	public TimeSeriesRepositoryOptions()
	{
		// Defaults go through the setters and must pass their validation: 100 per deletion block,
		// 500 per saving block.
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
			// Rejects values not greater than 1, so the smallest block allowed is 2 records.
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
