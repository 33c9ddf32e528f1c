namespace FendaVia.Em2s.TimeSeries.DataContainers;

/// <summary>
/// Represents the time series data container information.
/// </summary>
/// <remarks>
/// When applicable, the data container is mapped to an equivalent container type in a persistence layer (database).
/// </remarks>
public sealed class TimeSeriesDataContainerInfo : ITimeSeriesDataContainerInfo
{
	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesDataContainerInfo" /> class.
	/// </summary>
	/// <param name="id">The unique identifier.</param>
	/// <param name="name">The name.</param>
	public TimeSeriesDataContainerInfo(int id, string name)
	{
		// A valid ID and a name that is not blank are required; both are fixed after construction.
		ValidationHelper.IsValidId(id, nameof(id));
		ValidationHelper.IsNotNullOrWhiteSpace(name, nameof(name));

		this.Id = id;
		this.Name = name;
	}

	/// <summary>
	/// Gets the unique identifier.
	/// </summary>
	public int Id
	{
		get;
	}

	/// <summary>
	/// Gets the unique identifier; a stored container always has one.
	/// </summary>
	int? ITimeSeriesDataContainerInfo.Id
		=> this.Id;

	/// <summary>
	/// Gets the name.
	/// </summary>
	public string Name
	{
		get;
	}

	/// <summary>
	/// Returns a <see cref="System.String" /> that represents this instance.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String" /> that represents this instance.
	/// </returns>
	public override string ToString()
		=> $"{this.Name} (Id: {this.Id})";
}
