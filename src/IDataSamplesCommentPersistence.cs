/*
 * Stored fields of one data-sample comment: its identifier, text and type, and who created and
 * last updated it, and when.
 */
using System;

namespace FendaVia.Em2s.TimeSeries;

public interface IDataSamplesCommentPersistence
{
    string CreatedBy { get; }
    
    DateTime CreatedDateTime { get; }
    
    int Id { get; }
    
    string Message { get; }
    
    string Type { get; }
    
    string UpdatedBy { get; }
    
    DateTime UpdatedDateTime { get; }
}
