using Microsoft.Extensions.Options;
using Npgsql;

namespace FendaVia.Em2s.TimeSeries.DataContainers;

/// <summary>
/// Stores the time series data containers in PostgreSQL (table time_series_data_container of
/// schema.sql), at the connection string of the time series repository options.
/// </summary>
public sealed class TimeSeriesDataContainerRepository : ITimeSeriesDataContainerRepository
{
	private readonly IOptions<TimeSeriesRepositoryOptions> options;

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeSeriesDataContainerRepository" /> class.
	/// </summary>
	/// <param name="options">The options, holding the connection string.</param>
	public TimeSeriesDataContainerRepository(IOptions<TimeSeriesRepositoryOptions> options)
	{
		ValidationHelper.IsNotNull(options, nameof(options));

		this.options = options;
	}

	/// <summary>
	/// Returns the stored containers, only the one named when the criteria has a name.
	/// </summary>
	/// <param name="criteria">The criteria.</param>
	/// <param name="cancellationToken">The cancellation token.</param>
	/// <returns>The stored containers, in the order they were saved.</returns>
	public async Task<IReadOnlyList<ITimeSeriesDataContainerInfo>> FindAsync(TimeSeriesDataContainerCriteria criteria, CancellationToken cancellationToken = default)
	{
		ValidationHelper.IsNotNull(criteria, nameof(criteria));

		await using var connection = await this.OpenAsync(cancellationToken).ConfigureAwait(false);
		await using var command = new NpgsqlCommand(
			"SELECT id, name FROM time_series_data_container WHERE @name::text IS NULL OR name = @name ORDER BY id",
			connection);
		command.Parameters.AddWithValue("name", (object?)criteria.Name ?? DBNull.Value);

		var containers = new List<ITimeSeriesDataContainerInfo>();
		await using var reader = await command.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false);
		while (await reader.ReadAsync(cancellationToken).ConfigureAwait(false))
			containers.Add(new TimeSeriesDataContainerInfo(reader.GetInt32(0), reader.GetString(1)));

		return containers;
	}

	/// <summary>
	/// Stores a new container.
	/// </summary>
	/// <param name="dataContainer">The container to store.</param>
	/// <param name="cancellationToken">The cancellation token.</param>
	/// <returns>The identifier given to the container.</returns>
	public async Task<int> SaveAsync(ITimeSeriesDataContainerInfo dataContainer, CancellationToken cancellationToken = default)
	{
		ValidationHelper.IsNotNull(dataContainer, nameof(dataContainer));

		await using var connection = await this.OpenAsync(cancellationToken).ConfigureAwait(false);
		await using var command = new NpgsqlCommand(
			"INSERT INTO time_series_data_container (name) VALUES (@name) RETURNING id",
			connection);
		command.Parameters.AddWithValue("name", dataContainer.Name);

		return (int)(await command.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false))!;
	}

	private async Task<NpgsqlConnection> OpenAsync(CancellationToken cancellationToken)
	{
		var connection = new NpgsqlConnection(this.options.Value.ConnectionString);
		await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
		return connection;
	}
}
