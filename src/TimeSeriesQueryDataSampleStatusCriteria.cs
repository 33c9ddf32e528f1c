using FendaVia.Em2s.Collections;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents criteria for filtering time series query on data samples' statuses.
/// </summary>
public sealed class TimeSeriesQueryDataSampleStatusCriteria
{
	/// <summary>
	/// Both collections are readonly and exposed directly, so the criteria object owns them and
	/// callers only add or remove items.
	/// </summary>
	private readonly NonNullItemCollection<DataSampleStatus> includes;
	private readonly NonNullItemCollection<DataSampleStatus> excludes;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesQueryDataSampleStatusCriteria" /> class.
	/// </summary>
	public TimeSeriesQueryDataSampleStatusCriteria()
	{
		// Both start empty, so a fresh query adds no status filter until statuses are added.
		this.includes = new NonNullItemCollection<DataSampleStatus>();
		this.excludes = new NonNullItemCollection<DataSampleStatus>();
	}

	/// <summary>
	/// Gets the collection of statuses to exclude in data samples query.
	/// </summary>
	public NonNullItemCollection<DataSampleStatus> Excludes
		=> this.excludes;

	/// <summary>
	/// Gets the collection of statuses to include in data samples query.
	/// </summary>
	public NonNullItemCollection<DataSampleStatus> Includes
		=> this.includes;
}
