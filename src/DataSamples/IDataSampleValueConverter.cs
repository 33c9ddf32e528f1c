/*
 * Converts a sample value of type TValue to and from an untyped object.
 */
namespace FendaVia.Em2s.TimeSeries.DataSamples;

public interface IDataSampleValueConverter<TValue>
{
    TValue ConvertFrom(object value);

    object ConvertTo(TValue value);
}
