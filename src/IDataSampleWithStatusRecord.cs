namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// A typed data sample that also carries its status record.
/// </summary>
public interface IDataSampleWithStatusRecord<TValue> : IDataSample<TValue>
{
    DataSampleStatusRecord<TValue> RecordByStatus { get; }
}
