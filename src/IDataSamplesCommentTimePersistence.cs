/*
 * Pairs one sample time with the read-only list of comments stored for it.
 */
using System;
using System.Collections.ObjectModel;

namespace FendaVia.Em2s.TimeSeries;

public interface IDataSamplesCommentTimePersistence
{
    ReadOnlyCollection<IDataSamplesCommentPersistence> Comments { get; }

    DateTime Time { get; }
}
