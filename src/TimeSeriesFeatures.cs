namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Feature names for toggles; nameof makes each constant's value equal its own identifier.
/// </summary>
public static class TimeSeriesFeatures
{
    public const string DisableTimeSeriesDataSampleChangesetOnSave = nameof(DisableTimeSeriesDataSampleChangesetOnSave);

    public const string DeferRawSamplesSavingBeforeComputation = nameof(DeferRawSamplesSavingBeforeComputation);
}
