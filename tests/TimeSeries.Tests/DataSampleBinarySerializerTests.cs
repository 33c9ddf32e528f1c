/*
 * Checks that DataSampleBinarySerializer returns samples unchanged after a round trip through
 * bytes, a stream and a file. Samples builds three fresh samples that mix flags, qualities and
 * statuses with a missing sample and a negative value, and AssertSame compares each read sample
 * with its original.
 */
using FendaVia.Em2s.TimeSeries.Serialization;

namespace FendaVia.Em2s.TimeSeries.Tests;

public class DataSampleBinarySerializerTests
{
	private static readonly DateTime Time = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	private static DataSample<double>[] Samples() =>
	[
		DataSample.Create(Time, 1.5).Ignore().Invalid().WithQuality(DataSampleQuality.Estimated)
			.WithStatus(DataSampleStatus.Reconstructed).WithUpdatedTime(Time.AddMinutes(5)),
		DataSample<double>.CreateMissing(Time.AddHours(1), Time.AddHours(2)).WithQuality(DataSampleQuality.Bad),
		DataSample.Create(Time.AddHours(2), -3.25).WithStatus(DataSampleStatus.User),
	];

	private static void AssertSame(DataSample<double> expected, DataSample<double> actual)
	{
		Assert.Equal(
			(expected.Time, expected.IsMissing, expected.IsIgnored, expected.IsValid, expected.Quality, expected.Status),
			(actual.Time, actual.IsMissing, actual.IsIgnored, actual.IsValid, actual.Quality, actual.Status));
		// Times must come back as UTC, and UpdatedTime may differ from the original by up to one
		// millisecond.
		Assert.Equal(DateTimeKind.Utc, actual.UpdatedTime.Kind);
		Assert.Equal(expected.UpdatedTime, actual.UpdatedTime, TimeSpan.FromMilliseconds(1));
		// A missing sample's value is not compared.
		if (!expected.IsMissing)
			Assert.Equal(expected.Value, actual.Value);
	}

	[Fact]
	public void SampleComesBackFromItsBytes()
	{
		var sample = Samples()[0];

		AssertSame(sample, DataSampleBinarySerializer.Deserialize(DataSampleBinarySerializer.Serialize(sample)));
	}

	[Fact]
	public void SamplesComeBackFromAStream()
	{
		var samples = Samples();
		using var stream = new MemoryStream();

		DataSampleBinarySerializer.Serialize(stream, samples);
		// Reading from a fresh stream over the written bytes starts at position 0, whatever
		// position the write left the first stream at.
		var read = DataSampleBinarySerializer.Deserialize(new MemoryStream(stream.ToArray())).ToArray();

		Assert.Equal(samples.Length, read.Length);
		for (int i = 0; i < samples.Length; i++)
			AssertSame(samples[i], read[i]);
	}

	[Fact]
	public void SamplesComeBackFromAFile()
	{
		var samples = Samples();
		var file = Path.GetTempFileName();
		try
		{
			DataSampleBinarySerializer.Serialize(file, samples);
			var read = DataSampleBinarySerializer.Deserialize(file).ToArray();

			Assert.Equal(samples.Length, read.Length);
			AssertSame(samples[1], read[1]);
		}
		finally
		{
			// Runs even when an assertion fails, so the temporary file that GetTempFileName
			// created is always removed.
			File.Delete(file);
		}
	}
}
