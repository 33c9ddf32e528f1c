namespace FendaVia.Em2s.TimeSeries.CommentManagement;

/// <summary>
/// Represents the data samples comment repository options.
/// </summary>
public class DataSamplesCommentRepositoryOptions
{
	/// <summary>
	/// Initializes a new instance of the <see cref="DataSamplesCommentRepositoryOptions" /> class.
	/// </summary>
	public DataSamplesCommentRepositoryOptions()
	{
	}

	/// <summary>
	/// Gets or sets (a delegate to get) the underlying database connection string.
	/// </summary>
	public string ConnectionString
	{
		// Holds the connection string only; no other setting has a default.
		get; set;
	}
}
