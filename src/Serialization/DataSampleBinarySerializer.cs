using System.Runtime.InteropServices;
using System.IO.Compression;

namespace FendaVia.Em2s.TimeSeries.Serialization;

/// <summary>
/// Provides data sample binary serialization infrastructure.
/// </summary>
public static class DataSampleBinarySerializer
{
	/// <summary>
	/// Computed once; every raw sample in a stream has exactly this fixed byte length, which the
	/// stream reader relies on to split records.
	/// </summary>
	private static readonly int DataSampleStructSize = Marshal.SizeOf(typeof(DataSampleStruct));

	/// <summary>
	/// Serializes the specified data sample.
	/// </summary>
	/// <param name="sample">The data sample.</param>
	/// <returns>The serialized data sample.</returns>
	public static byte[] Serialize(IDataSample<double> sample)
	{
		// Throws if the sample is null, before any unmanaged memory is allocated.
		var sampleStruct = new DataSampleStruct(sample);

		// Unmanaged buffer used to marshal the struct layout into bytes; it must be freed after
		// the copy.
		var buffer = Marshal.AllocHGlobal(DataSampleStructSize);

		Marshal.StructureToPtr(sampleStruct, buffer, false);

		var rawData = new byte[DataSampleStructSize];
		
		Marshal.Copy(buffer, rawData, 0, DataSampleStructSize);
		
		Marshal.FreeHGlobal(buffer);

		return rawData;
	}

	/// <summary>
	/// Deserializes the specified raw data sample.
	/// </summary>
	/// <param name="rawData">The raw data sample.</param>
	/// <returns>The deserialized data sample.</returns>
	public static DataSample<double> Deserialize(byte[] rawData)
	{
		// Reads exactly DataSampleStructSize bytes from rawData, so the array must be at least
		// that long.
		var bufferPtr = Marshal.AllocHGlobal(DataSampleStructSize);

		Marshal.Copy(rawData, 0, bufferPtr, DataSampleStructSize);

		// Time values come back with an unspecified kind; ToDataSample marks them as UTC.
		var sampleStruct = Marshal.PtrToStructure<DataSampleStruct>(bufferPtr);
		
		Marshal.FreeHGlobal(bufferPtr);

		return sampleStruct.ToDataSample();
	}

	/// <summary>
	/// Serializes data samples into the specified stream, using GZip compression.
	/// </summary>
	/// <param name="stream">The stream.</param>
	/// <param name="samples">The data samples.</param>
	public static void Serialize(Stream stream, IEnumerable<DataSample<double>> samples)
	{
		// Disposing the GZip stream flushes the compressed trailer; it also closes the underlying
		// stream.
		using (var gZipStream = new GZipStream(stream, CompressionMode.Compress))
		{
			foreach (var sample in samples)
			{
				var rawSample = Serialize(sample);

				gZipStream.Write(rawSample, 0, DataSampleStructSize);
			}
		}
	}

	/// <summary>
	/// Deserializes data samples from the specified stream, using GZip decompression.
	/// </summary>
	/// <param name="stream">The stream.</param>
	/// <returns>The deserialized sequence of data samples.</returns>
	public static IEnumerable<DataSample<double>> Deserialize(Stream stream)
	{
		// The whole decompressed content is buffered in memory before any sample is yielded.
		using (var gZipStream = new GZipStream(stream, CompressionMode.Decompress))
		using (var memoryStream = new MemoryStream())
		{
			gZipStream.CopyTo(memoryStream);

			memoryStream.Seek(0, SeekOrigin.Begin);

			var rawSample = new byte[DataSampleStructSize];

			// Each read fills one record; a zero-byte read ends the loop, and an empty stream
			// yields no samples.
			while (memoryStream.Read(rawSample, 0, DataSampleStructSize) != 0)
			{
				yield return Deserialize(rawSample);
			}
		}
	}

	/// <summary>
	/// Serializes data samples into the specified file, using GZip compression and binary serialization.
	/// </summary>
	/// <param name="filename">The file name.</param>
	/// <param name="samples">The data samples.</param>
	public static void Serialize(string filename, IEnumerable<DataSample<double>> samples)
	{
		using (var outputStream = new FileStream(filename, FileMode.Create))
		{
			Serialize(outputStream, samples);
		}
	}

	/// <summary>
	/// Deserializes data samples from the contents of the specified file, by decompressing using GZip and unserializing binary data.
	/// </summary>
	/// <param name="filename">The file name.</param>
	/// <returns>The deserialized data samples.</returns>
	public static IEnumerable<DataSample<double>> Deserialize(string filename)
	{
		// ToArray runs the lazy reader fully while the file is still open; returning the iterator
		// directly would read after the file is closed.
		using (var inputStream = new FileStream(filename, FileMode.Open))
		{
			return Deserialize(inputStream).ToArray();
		}
	}

	/// <summary>
	/// Converts the specified data sample structure into an actual data sample.
	/// </summary>
	/// <param name="sampleStruct">The data sample structure.</param>
	/// <returns>The data sample.</returns>
	private static DataSample<double> ToDataSample(this DataSampleStruct sampleStruct)
	{
		var time = DateTime.SpecifyKind(sampleStruct.Time, DateTimeKind.Utc);
		var updatedTime = DateTime.SpecifyKind(sampleStruct.UpdatedTime, DateTimeKind.Utc);

		// Missing samples are rebuilt without a value, so the stored 0 for a missing value is
		// dropped.
		var dataSampleBuilder = sampleStruct.IsMissing == 1 ? DataSample<double>.CreateMissing(time) : DataSample.Create(time, sampleStruct.Value);

		dataSampleBuilder.WithIgnoredState(sampleStruct.IsIgnored == 1);

		dataSampleBuilder.WithQuality(sampleStruct.Quality)
						 .WithStatus(DataSampleStatus.FromPriority(sampleStruct.Priority))
						 .WithUpdatedTime(updatedTime);

		dataSampleBuilder.WithValidity(sampleStruct.IsValid == 1);

		// The builder converts to the sample after every field has been set.
		return dataSampleBuilder;
	}

	/// <summary>
	/// Represents a data sample serializable structure.
	/// Expected to be unmanaged and 8-bytes word-aligned.
	/// </summary>
	private struct DataSampleStruct
	{
		public readonly byte IsIgnored;
		public readonly byte IsMissing;
		public readonly byte IsValid;
		public readonly byte Priority;
		public readonly DataSampleQuality Quality;
		public readonly DateTime Time;
		public readonly DateTime UpdatedTime;
		public readonly double Value;

		public DataSampleStruct(IDataSample<double> sample)
		{
			ValidationHelper.IsNotNull(sample, null);

			// Booleans are stored as one byte each, 1 for true and 0 for false, and read back by
			// comparing with 1.
			this.IsIgnored = (byte)(sample.IsIgnored ? 1 : 0);
			this.IsMissing = (byte)(sample.IsMissing ? 1 : 0);
			this.IsValid = (byte)(sample.IsValid ? 1 : 0);
			this.Priority = sample.Status.Priority;
			this.Quality = sample.Quality;
			this.Time = sample.Time;
			this.UpdatedTime = sample.UpdatedTime;
			// Missing samples store 0 so their value is never read.
			this.Value = sample.IsMissing ? 0 : sample.Value;
		}
	}
}
