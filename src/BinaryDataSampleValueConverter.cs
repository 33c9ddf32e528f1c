/*
 * Turns sample values into compressed byte arrays for storage and back again. Writing serializes
 * the value with the injected serializer, then compresses the bytes with the default algorithm at
 * the level the repository options hold at the time of the call. Reading reverses the steps: it
 * decompresses first, then deserializes.
 */
namespace FendaVia.Em2s.TimeSeries;

using System.Diagnostics.Contracts;
using Microsoft.Extensions.Options;
using DataSamples;

public sealed class BinaryDataSampleValueConverter<TValue>
    : IDataSampleValueConverter<TValue>
{
    public BinaryDataSampleValueConverter(
        IDataSampleValueBinarySerializer<TValue> binarySerializer,
        IOptions<BinaryTimeSeriesRepositoryOptions> options)
    {
        ValidationHelper.IsNotNull(binarySerializer, "binarySerializer");
        ValidationHelper.IsNotNull(options, "options");

        this.binarySerializer = binarySerializer;
        this.options = options;
    }

    public object ConvertTo(TValue value)
    {
        Contract.Assert(value != null, "Value cannot be null");

        byte[] serializedValue = this.binarySerializer.Serialize(value);

        // The level is read from the options on every call rather than cached in the constructor.
        return CompressionHelper.Compress(
            serializedValue,
            CompressionAlgorithm.Default,
            this.options.Value.DataCompressionLevel);
    }

    public TValue ConvertFrom(object value)
    {
        ValidationHelper.IsNotNull(value, "value");
        // The value must be exactly a byte array, as ConvertTo produces, because the cast below
        // depends on it.
        Contract.Assert(value.GetType() == typeof(byte[]), "value.GetType() == typeof(byte[])");

        return this.binarySerializer.Deserialize(CompressionHelper.DecompressBytes((byte[])value));
    }

    private readonly IOptions<BinaryTimeSeriesRepositoryOptions> options;
    private readonly IDataSampleValueBinarySerializer<TValue> binarySerializer;
}
