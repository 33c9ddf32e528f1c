// One short example of the library in use: a data container and comments stored in PostgreSQL
// (start it with tools/postgres.sh), samples written to a file and read back.
using System.Security.Claims;
using FendaVia.Em2s;
using FendaVia.Em2s.TimeSeries;
using FendaVia.Em2s.TimeSeries.CommentManagement;
using FendaVia.Em2s.TimeSeries.DataContainers;
using FendaVia.Em2s.TimeSeries.Serialization;
using Microsoft.Extensions.Options;

// The connection string comes from the TIMESERIES_CONNECTION_STRING environment variable, with a
// local default used when it is unset.
var connectionString = Environment.GetEnvironmentVariable("TIMESERIES_CONNECTION_STRING")
	?? "Host=127.0.0.1;Port=5432;Database=timeseries;Username=timeseries;Password=timeseries";
// Gives the current thread an authenticated identity, with authentication type "example" and a
// NameIdentifier claim, before any comment is created.
Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, "example")], "example"));

// Both repositories get the same connection string, wrapped by Options.Create into the IOptions
// their constructors require.
var containers = new TimeSeriesDataContainerManager(
	new TimeSeriesDataContainerRepository(Options.Create(new TimeSeriesRepositoryOptions { ConnectionString = connectionString })));
var comments = new DataSamplesCommentManager(
	new TimeService(),
	new DataSamplesCommentRepository(Options.Create(new DataSamplesCommentRepositoryOptions { ConnectionString = connectionString })));

var container = await containers.GetAsync("example");
Console.WriteLine($"Container: {container}");

// Every sample time is a whole hour from this UTC start: 00:00, 01:00 and 02:00.
var time = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
var corrected = DataSample.Create(time.AddHours(2), 1.5).WithStatus(DataSampleStatus.User);
// Stores 9.5 under the Raw status on a sample whose own status is User; it is read back below
// through RecordByStatus.
corrected.RecordByStatus.Set(DataSampleStatus.Raw, 9.5);
DataSample<double>[] samples =
[
	DataSample.Create(time, 1.2).WithTag("Source", "gauge"),
	DataSample<double>.CreateMissing(time.AddHours(1)),
	corrected,
];
foreach (var sample in samples)
	Console.WriteLine($"Sample: {sample}");
Console.WriteLine($"Tag Source at {samples[0].Time:u}: {samples[0].Tags["Source"]}");
Console.WriteLine($"Earlier Raw value at {samples[2].Time:u}: {samples[2].RecordByStatus[DataSampleStatus.Raw].Value}");

var file = Path.Combine(Path.GetTempPath(), "example-samples.bin");
DataSampleBinarySerializer.Serialize(file, samples);
foreach (var sample in DataSampleBinarySerializer.Deserialize(file))
	Console.WriteLine($"Read back: {sample}");

// A new Guid on each run gives a series id that no earlier run used.
var series = new RainSeries(Guid.NewGuid(), "rain");
// Attaches one comment to two times, 00:00 and 02:00, while the missing sample at 01:00 gets none.
var comment = await comments.AddAsync(container, series, new DataSamplesCommentCreation("note", "gauge cleaned", [samples[0].Time, samples[2].Time]));
Console.WriteLine($"Comment {comment.Id} added by {comment.CreatedBy}: {comment.Message}");
// The parameterless IntervalTime is open on both sides, so the criteria set no time bound.
foreach (var commentTime in (await comments.FindAsync(container, series, new DataSamplesCommentCriteria(new IntervalTime()))).Times)
	Console.WriteLine($"Found at {commentTime.Time:u}: {string.Join(", ", commentTime.Comments.Select(c => c.Message))}");

/// <summary>
/// The example's own series of rain values.
/// </summary>
internal sealed record RainSeries(Guid Id, string Name) : ITimeSeries<double>;
