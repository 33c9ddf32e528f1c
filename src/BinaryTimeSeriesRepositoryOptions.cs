/*
 * Repository settings for binary storage, where data compression defaults to the maximum level.
 */
namespace FendaVia.Em2s.TimeSeries;

public class BinaryTimeSeriesRepositoryOptions : TimeSeriesRepositoryOptions
{
    public BinaryTimeSeriesRepositoryOptions()
    {
        DataCompressionLevel = CompressionLevel.Maximum;
    }

    public CompressionLevel DataCompressionLevel { get; set; }
}
