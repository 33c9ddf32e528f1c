/*
 * Comment persistence data plus the sample times it is created for.
 */
using System;
using System.Collections.ObjectModel;

namespace FendaVia.Em2s.TimeSeries;

public interface IDataSamplesCommentCreationPersistence : IDataSamplesCommentPersistence
{
    ReadOnlyCollection<DateTime> Times { get; }
}
