/*
 * Keeps comments on data samples in two PostgreSQL tables, with one row per comment and one row
 * per time the comment is attached to. Each public method validates its arguments, opens its own
 * connection through OpenAsync and disposes it when done. CreateAsync writes the comment row and
 * then its time rows in one transaction, using the id the first insert returns. CreateAsync,
 * DeleteAsync and FindAsync scope their SQL to one container and one series through
 * AddSeriesParameters, while UpdateAsync matches on the comment id alone. FindAsync turns the
 * joined rows back into per-time groups that share one object per comment.
 */
using System.Collections.ObjectModel;
using Microsoft.Extensions.Options;
using Npgsql;

namespace FendaVia.Em2s.TimeSeries.CommentManagement;

/// <summary>
/// Stores the comments on data samples in PostgreSQL (tables data_samples_comment and
/// data_samples_comment_time of schema.sql): each comment belongs to one container and one time
/// series and is attached to one or more sample times.
/// </summary>
public sealed class DataSamplesCommentRepository : IDataSamplesCommentRepository
{
	/// <summary>
	/// Kept as IOptions and read through Value each time a connection opens, so the connection
	/// string is looked up on every call.
	/// </summary>
	private readonly IOptions<DataSamplesCommentRepositoryOptions> options;

	/// <summary>
	/// Initializes a new instance of the <see cref="DataSamplesCommentRepository" /> class.
	/// </summary>
	/// <param name="options">The options, holding the connection string.</param>
	public DataSamplesCommentRepository(IOptions<DataSamplesCommentRepositoryOptions> options)
	{
		ValidationHelper.IsNotNull(options, nameof(options));

		this.options = options;
	}

	/// <summary>
	/// Stores the comment with its times.
	/// </summary>
	/// <returns>The identifier given to the comment.</returns>
	public async Task<int> CreateAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, IDataSamplesCommentCreationPersistence commentCreationPersistance, CancellationToken cancellationToken = default)
	{
		ValidationHelper.IsNotNull(dataContainer, nameof(dataContainer));
		ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));
		ValidationHelper.IsNotNull(commentCreationPersistance, nameof(commentCreationPersistance));

		// Both are disposed when the method ends; if anything throws before CommitAsync, disposing
		// the uncommitted Npgsql transaction rolls it back, so no comment row is stored without
		// its times.
		await using var connection = await this.OpenAsync(cancellationToken).ConfigureAwait(false);
		await using var transaction = await connection.BeginTransactionAsync(cancellationToken).ConfigureAwait(false);

		await using var insertComment = new NpgsqlCommand(
			"INSERT INTO data_samples_comment (data_container_id, time_series_id, type, message, created_by, created_time, updated_by, updated_time) "
			+ "VALUES (@container, @series, @type, @message, @createdBy, @createdTime, @updatedBy, @updatedTime) RETURNING id",
			connection,
			transaction);
		AddSeriesParameters(insertComment, dataContainer, timeSeries);
		insertComment.Parameters.AddWithValue("type", commentCreationPersistance.Type);
		insertComment.Parameters.AddWithValue("message", commentCreationPersistance.Message);
		insertComment.Parameters.AddWithValue("createdBy", commentCreationPersistance.CreatedBy);
		insertComment.Parameters.AddWithValue("createdTime", commentCreationPersistance.CreatedDateTime);
		insertComment.Parameters.AddWithValue("updatedBy", commentCreationPersistance.UpdatedBy);
		insertComment.Parameters.AddWithValue("updatedTime", commentCreationPersistance.UpdatedDateTime);
		// RETURNING id makes the generated id the scalar result, and the cast requires it to come
		// back as a 32-bit integer.
		int id = (int)(await insertComment.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false))!;

		// unnest turns the times array into one row per time, and DISTINCT drops repeats, so times
		// [t1, t2, t1] insert two rows; an empty array inserts none and leaves a comment row with
		// no times, which the join in FindAsync never returns.
		await using var insertTimes = new NpgsqlCommand(
			"INSERT INTO data_samples_comment_time (comment_id, time) SELECT DISTINCT @id, unnest(@times)",
			connection,
			transaction);
		insertTimes.Parameters.AddWithValue("id", id);
		insertTimes.Parameters.AddWithValue("times", commentCreationPersistance.Times.ToArray());
		await insertTimes.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);

		await transaction.CommitAsync(cancellationToken).ConfigureAwait(false);
		return id;
	}

	/// <summary>
	/// Removes the comment at the times listed in the deletion, or the whole comment when none is
	/// listed.
	/// </summary>
	public async Task DeleteAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentDeletion dataSampleCommentDeletionCriteria, CancellationToken cancellationToken = default)
	{
		ValidationHelper.IsNotNull(dataContainer, nameof(dataContainer));
		ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));
		ValidationHelper.IsNotNull(dataSampleCommentDeletionCriteria, nameof(dataSampleCommentDeletionCriteria));

		var times = dataSampleCommentDeletionCriteria.Times;

		await using var connection = await this.OpenAsync(cancellationToken).ConfigureAwait(false);
		// An empty times list deletes the comment row itself; otherwise only that comment's time
		// rows at the listed times are deleted, and the USING join checks that the comment belongs
		// to this container and series. For a comment at t1 and t2, times [t1] leaves it at t2,
		// while listing both leaves the comment row with no times.
		await using var command = new NpgsqlCommand(
			times.Count == 0
				? "DELETE FROM data_samples_comment c WHERE c.id = @id AND c.data_container_id = @container AND c.time_series_id = @series"
				: "DELETE FROM data_samples_comment_time t USING data_samples_comment c WHERE t.comment_id = c.id AND c.id = @id "
					+ "AND c.data_container_id = @container AND c.time_series_id = @series AND t.time = ANY(@times)",
			connection);
		AddSeriesParameters(command, dataContainer, timeSeries);
		command.Parameters.AddWithValue("id", dataSampleCommentDeletionCriteria.Id);
		// Only the second statement names @times, so the parameter is added just for it.
		if (times.Count != 0)
			command.Parameters.AddWithValue("times", times.ToArray());
		// The affected row count is not checked, so an id outside this container and series, or an
		// unlisted time, deletes nothing and raises no error.
		await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
	}

	/// <summary>
	/// Returns, for each time within the criteria interval (closed, a null side open), the comments
	/// attached to it, only the comment of criteria.Id when it is set. A comment attached to
	/// several times is one object in all of them.
	/// </summary>
	public async Task<IReadOnlyCollection<IDataSamplesCommentTimePersistence>> FindAsync(TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries, DataSamplesCommentCriteria criteria, CancellationToken cancellationToken = default)
	{
		ValidationHelper.IsNotNull(dataContainer, nameof(dataContainer));
		ValidationHelper.IsNotNull(timeSeries, nameof(timeSeries));
		ValidationHelper.IsNotNull(criteria, nameof(criteria));

		await using var connection = await this.OpenAsync(cancellationToken).ConfigureAwait(false);
		// The casts give the parameters a type when DBNull is sent, and a null bound or id turns
		// its condition off. Sorting by time and then by id is what the grouping loop below relies
		// on.
		await using var command = new NpgsqlCommand(
			"SELECT t.time, c.id, c.type, c.message, c.created_by, c.created_time, c.updated_by, c.updated_time FROM data_samples_comment c JOIN data_samples_comment_time t ON t.comment_id = c.id "
			+ "WHERE c.data_container_id = @container AND c.time_series_id = @series "
			+ "AND (@start::timestamptz IS NULL OR t.time >= @start) AND (@end::timestamptz IS NULL OR t.time <= @end) "
			+ "AND (@id::integer IS NULL OR c.id = @id) ORDER BY t.time, c.id",
			connection);
		AddSeriesParameters(command, dataContainer, timeSeries);
		// Both bounds are inclusive, so an interval [00:00, 02:00] keeps rows at exactly 00:00 and
		// at 02:00.
		command.Parameters.AddWithValue("start", (object?)criteria.IntervalTime.StartTime ?? DBNull.Value);
		command.Parameters.AddWithValue("end", (object?)criteria.IntervalTime.EndTime ?? DBNull.Value);
		command.Parameters.AddWithValue("id", (object?)criteria.Id ?? DBNull.Value);

		// Keyed by comment id, so each comment is built from its first row only and reused for its
		// later times.
		var comments = new Dictionary<int, CommentPersistence>();
		var times = new List<(DateTime Time, List<IDataSamplesCommentPersistence> Comments)>();
		await using var reader = await command.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false);
		while (await reader.ReadAsync(cancellationToken).ConfigureAwait(false))
		{
			var time = reader.GetDateTime(0);
			int id = reader.GetInt32(1);
			if (!comments.TryGetValue(id, out var comment))
			{
				comment = new CommentPersistence(id, reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetDateTime(5), reader.GetString(6), reader.GetDateTime(7));
				comments.Add(id, comment);
			}

			// Rows arrive sorted by time, so a new group starts only when the time changes. Rows
			// (t1, 5), (t1, 7), (t2, 5) give t1: [5, 7] and t2: [5], with comment 5 the same
			// object in both.
			if (times.Count == 0 || times[^1].Time != time)
				times.Add((time, new List<IDataSamplesCommentPersistence>()));
			times[^1].Comments.Add(comment);
		}

		// No matching row gives an empty array, and each group's list is wrapped read-only.
		return times
			.Select(t => new CommentTimePersistence(t.Time, new ReadOnlyCollection<IDataSamplesCommentPersistence>(t.Comments)))
			.ToArray();
	}

	/// <summary>
	/// Writes the type, message, updated-by and updated time of the comment with that Id; a null
	/// type or message keeps the stored one.
	/// </summary>
	public async Task UpdateAsync(IDataSamplesCommentPersistence dataSamplesCommentUpdates, CancellationToken cancellationToken = default)
	{
		ValidationHelper.IsNotNull(dataSamplesCommentUpdates, nameof(dataSamplesCommentUpdates));

		await using var connection = await this.OpenAsync(cancellationToken).ConfigureAwait(false);
		// COALESCE keeps the stored type or message when its parameter is null, while updated_by
		// and updated_time are always written; an id with no row updates nothing and raises no
		// error.
		await using var command = new NpgsqlCommand(
			"UPDATE data_samples_comment SET type = COALESCE(@type, type), message = COALESCE(@message, message), "
			+ "updated_by = @updatedBy, updated_time = @updatedTime WHERE id = @id",
			connection);
		command.Parameters.AddWithValue("id", dataSamplesCommentUpdates.Id);
		command.Parameters.AddWithValue("type", (object?)dataSamplesCommentUpdates.Type ?? DBNull.Value);
		command.Parameters.AddWithValue("message", (object?)dataSamplesCommentUpdates.Message ?? DBNull.Value);
		command.Parameters.AddWithValue("updatedBy", dataSamplesCommentUpdates.UpdatedBy);
		command.Parameters.AddWithValue("updatedTime", dataSamplesCommentUpdates.UpdatedDateTime);
		await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
	}

	private static void AddSeriesParameters(NpgsqlCommand command, TimeSeriesDataContainer dataContainer, ITimeSeries timeSeries)
	{
		command.Parameters.AddWithValue("container", dataContainer.Id);
		command.Parameters.AddWithValue("series", timeSeries.Id);
	}

	/// <summary>
	/// Each call returns a new, opened connection that the caller owns and must dispose, as every
	/// method here does with await using.
	/// </summary>
	private async Task<NpgsqlConnection> OpenAsync(CancellationToken cancellationToken)
	{
		var connection = new NpgsqlConnection(this.options.Value.ConnectionString);
		await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
		return connection;
	}

	private sealed record CommentPersistence(int Id, string Type, string Message, string CreatedBy, DateTime CreatedDateTime, string UpdatedBy, DateTime UpdatedDateTime)
		: IDataSamplesCommentPersistence;

	private sealed record CommentTimePersistence(DateTime Time, ReadOnlyCollection<IDataSamplesCommentPersistence> Comments)
		: IDataSamplesCommentTimePersistence;
}
