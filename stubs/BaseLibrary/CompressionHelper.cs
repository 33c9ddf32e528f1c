// A stand-in for the base library's compression helpers, which can't be had; it hands the work
// on to System.IO.Compression.
using System.IO.Compression;

namespace FendaVia.Em2s;

/// <summary>
/// How hard to compress.
/// </summary>
public enum CompressionLevel
{
	Maximum,
	Balanced
}

/// <summary>
/// Which format to compress to: Default is ZLib.
/// </summary>
public enum CompressionAlgorithm
{
	Default,
	GZip
}

/// <summary>
/// Compresses bytes, and reads them back whatever algorithm and level wrote them.
/// </summary>
public static class CompressionHelper
{
	/// <summary>
	/// Compresses the bytes with the algorithm at the level given.
	/// </summary>
	public static byte[] Compress(byte[] data, CompressionAlgorithm algorithm, CompressionLevel level)
	{
		ValidationHelper.IsNotNull(data, nameof(data));

		var systemLevel = level == CompressionLevel.Maximum
			? System.IO.Compression.CompressionLevel.SmallestSize
			: System.IO.Compression.CompressionLevel.Optimal;

		using var output = new MemoryStream();
		using (Stream compressor = algorithm == CompressionAlgorithm.GZip
			? new GZipStream(output, systemLevel, leaveOpen: true)
			: new ZLibStream(output, systemLevel, leaveOpen: true))
		{
			compressor.Write(data, 0, data.Length);
		}

		return output.ToArray();
	}

	/// <summary>
	/// Decompresses bytes written by <see cref="Compress"/>: GZip data starts with its magic bytes
	/// 0x1F 0x8B, which no ZLib header can start with.
	/// </summary>
	public static byte[] DecompressBytes(byte[] data)
	{
		ValidationHelper.IsNotNull(data, nameof(data));

		using var input = new MemoryStream(data);
		using Stream decompressor = data.Length >= 2 && data[0] == 0x1F && data[1] == 0x8B
			? new GZipStream(input, CompressionMode.Decompress)
			: new ZLibStream(input, CompressionMode.Decompress);
		using var output = new MemoryStream();

		decompressor.CopyTo(output);

		return output.ToArray();
	}
}
