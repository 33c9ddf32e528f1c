/*
 * Integration tests against a real PostgreSQL database for the container manager and the comment
 * manager. Each test names its container with a new Guid so runs can share one database without
 * clashing, and fresh managers are built to read what an earlier one stored. Comment tests set
 * Thread.CurrentPrincipal first, because adding and updating take the creator and updater from its
 * NameIdentifier claim.
 */
using System.Security.Claims;
using FendaVia.Em2s.TimeSeries.CommentManagement;
using FendaVia.Em2s.TimeSeries.DataContainers;
using Microsoft.Extensions.Options;

namespace FendaVia.Em2s.TimeSeries.Tests;

/// <summary>
/// Runs against the PostgreSQL that tools/postgres.sh starts, or the one named by the
/// TIMESERIES_CONNECTION_STRING environment variable.
/// </summary>
public class StorageTests
{
	/// <summary>
	/// The environment variable overrides the local default.
	/// </summary>
	private static readonly string ConnectionString = Environment.GetEnvironmentVariable("TIMESERIES_CONNECTION_STRING")
		?? "Host=127.0.0.1;Port=5432;Database=timeseries;Username=timeseries;Password=timeseries";

	private static readonly DateTime Time = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// Each instance gets a new Id, so two instances are two series even though they share a name.
	/// </summary>
	private sealed class Series : ITimeSeries<double>
	{
		public Guid Id { get; } = Guid.NewGuid();

		public string Name => "rain";
	}

	private static TimeSeriesDataContainerManager NewContainerManager()
		=> new(new TimeSeriesDataContainerRepository(Options.Create(new TimeSeriesRepositoryOptions { ConnectionString = ConnectionString })));

	private static DataSamplesCommentManager NewCommentManager()
		=> new(new TimeService(), new DataSamplesCommentRepository(Options.Create(new DataSamplesCommentRepositoryOptions { ConnectionString = ConnectionString })));

	/// <summary>
	/// Giving ClaimsIdentity an authentication type makes it authenticated; the principal is set on
	/// the current thread for the managers to read.
	/// </summary>
	private static void LogIn(params Claim[] claims)
		=> Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(claims, "test"));

	[Fact]
	public async Task ContainerIsCreatedOnceAndFoundByName()
	{
		var name = "container-" + Guid.NewGuid();
		var manager = NewContainerManager();

		var created = await manager.GetAsync(name);
		var again = await manager.GetAsync(name);
		var fromNewManager = await NewContainerManager().GetAsync(name);
		var found = await NewContainerManager().FindAsync(new TimeSeriesDataContainerCriteria { Name = name });

		Assert.Equal(name, created.Name);
		// The same manager returns the same instance for a name, while a new manager loads the
		// stored container with the same Id.
		Assert.Same(created, again);
		Assert.Equal(created.Id, fromNewManager.Id);
		Assert.Equal(created.Id, Assert.Single(found).Id);
		Assert.Contains(await NewContainerManager().FindAsync(new TimeSeriesDataContainerCriteria()), c => c.Id == created.Id);
	}

	[Fact]
	public async Task CommentIsAddedFoundUpdatedAndDeleted()
	{
		LogIn(new Claim(ClaimTypes.NameIdentifier, "jdoe"));
		var container = await NewContainerManager().GetAsync("comments-" + Guid.NewGuid());
		var series = new Series();
		var otherSeries = new Series();
		var manager = NewCommentManager();
		// An IntervalTime with no bounds matches every time.
		var all = new DataSamplesCommentCriteria(new IntervalTime());

		// One comment covers two sample times; found comments come back grouped by time.
		var added = await manager.AddAsync(container, series, new DataSamplesCommentCreation("note", "gauge cleaned", [Time, Time.AddHours(1)]));
		var other = await manager.AddAsync(container, otherSeries, new DataSamplesCommentCreation("note", "other series", [Time]));

		Assert.Equal(("note", "gauge cleaned", "jdoe", "jdoe"), (added.Type, added.Message, added.CreatedBy, added.UpdatedBy));
		Assert.Equal(DateTimeKind.Utc, added.CreatedDateTime.Kind);
		var found = await manager.FindAsync(container, series, all);
		Assert.Equal([Time, Time.AddHours(1)], found.Times.Select(t => t.Time));
		Assert.All(found.Times, t => Assert.Equal(added.Id, Assert.Single(t.Comments).Id));
		// Starting the interval one minute after the first time, with no end, leaves only the
		// second time.
		var second = Assert.Single((await manager.FindAsync(container, series, new DataSamplesCommentCriteria(new IntervalTime(Time.AddMinutes(1), null)))).Times);
		Assert.Equal(Time.AddHours(1), second.Time);
		// Filtering by the Id of a comment on another series finds nothing here.
		Assert.Empty((await manager.FindAsync(container, series, new DataSamplesCommentCriteria(new IntervalTime()) { Id = other.Id })).Times);

		LogIn(new Claim(ClaimTypes.NameIdentifier, "asmith"));
		// Updating as a second user keeps the creator and changes only the updater.
		var updated = await manager.UpdateAsync(container, series, new DataSamplesCommentUpdate(added.Id) { Type = "fix", Message = "gauge replaced" });
		Assert.Equal((added.Id, "fix", "gauge replaced", "jdoe", "asmith"), (updated.Id, updated.Type, updated.Message, updated.CreatedBy, updated.UpdatedBy));

		var atOneTime = new DataSamplesCommentDeletion(added.Id);
		// A deletion with times removes the comment at those times only; without times, as below,
		// it removes the whole comment, while the other series' comment stays.
		atOneTime.Times.Add(Time);
		await manager.DeleteAsync(container, series, atOneTime);
		Assert.Equal(Time.AddHours(1), Assert.Single((await manager.FindAsync(container, series, all)).Times).Time);

		await manager.DeleteAsync(container, series, new DataSamplesCommentDeletion(added.Id));
		Assert.Empty((await manager.FindAsync(container, series, all)).Times);
		Assert.Equal(other.Id, Assert.Single(Assert.Single((await manager.FindAsync(container, otherSeries, all)).Times).Comments).Id);
	}

	[Fact]
	public async Task CommentNeedsALoginWithANameIdentifierClaim()
	{
		// A Name claim alone is not enough: the error message names the NameIdentifier claim type.
		LogIn(new Claim(ClaimTypes.Name, "jdoe"));
		var container = await NewContainerManager().GetAsync("login-" + Guid.NewGuid());

		var error = await Assert.ThrowsAsync<InvalidOperationException>(() =>
			NewCommentManager().AddAsync(container, new Series(), new DataSamplesCommentCreation("note", "text", [Time])));

		Assert.Contains(ClaimTypes.NameIdentifier, error.Message);
	}
}
