/*
 * Converts a sample value of type TValue to and from raw bytes.
 */
namespace FendaVia.Em2s.TimeSeries.DataSamples;

public interface IDataSampleValueBinarySerializer<TValue>
{
    TValue Deserialize(byte[] data);
    
    byte[] Serialize(TValue value);
}
