using System;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Provides a set of methods related to <see cref="IDataSample{TValue}"/> interface.
/// </summary>
public static class DataSampleExtensions
{
    /// <summary>
    /// Default tolerance for HasValueEqualTo, one billionth.
    /// </summary>
    private const double Epsilon = 1E-09;

    /// <summary>
    /// Indicates whether the current data sample value must be not ignored.
    /// </summary>
    /// <param name="dataSample">The <see cref="IDataSample"/> to test.</param>
    /// <returns>
    /// <see langword="true"/> if the current data sample value must be not ignored; otherwise,
    /// <see langword="false"/>.
    /// </returns>
    /// <exception cref="ArgumentNullException"><paramref name="dataSample"/> is <see langword="null"/>.</exception>
    public static bool IsNotIgnored(this IDataSample dataSample)
    {
        ValidationHelper.IsNotNull(dataSample, nameof(dataSample));
        return !dataSample.IsIgnored;
    }

    /// <summary>
    /// Indicates whether the current data sample value is invalid.
    /// </summary>
    /// <param name="dataSample">The <see cref="IDataSample"/> to test.</param>
    /// <returns>
    /// <see langword="true"/> if the current data sample value is invalid; otherwise, <see langword="false"/>.
    /// </returns>
    /// <exception cref="ArgumentNullException"><paramref name="dataSample"/> is <see langword="null"/>.</exception>
    public static bool IsInvalid(this IDataSample dataSample)
    {
        ValidationHelper.IsNotNull(dataSample, nameof(dataSample));
        return !dataSample.IsValid;
    }

    /// <summary>
    /// Indicates whether the current data sample value is invalid or is missing.
    /// </summary>
    /// <param name="dataSample">The <see cref="IDataSample"/> to test.</param>
    /// <returns>
    /// <see langword="true"/> if the current data sample value is invalid or is missing; otherwise,
    /// <see langword="false"/>.
    /// </returns>
    /// <exception cref="ArgumentNullException"><paramref name="dataSample"/> is <see langword="null"/>.</exception>
    public static bool IsInvalidOrMissing(this IDataSample dataSample)
    {
        ValidationHelper.IsNotNull(dataSample, nameof(dataSample));

        // Missing is tested first, so a missing sample counts as invalid-or-missing whatever its
        // validity flag says.
        if (dataSample.IsMissing)
        {
            return true;
        }

        return IsInvalid(dataSample);
    }

    /// <summary>
    /// Creates a new <see cref="DataSampleBuilder{TValue}"/> instance with the specified data sample.
    /// </summary>
    /// <typeparam name="TValue">The type of the data sample value.</typeparam>
    /// <param name="dataSample">The data sample to used to create the builder.</param>
    /// <returns>The created <see cref="DataSampleBuilder{TValue}"/> instance.</returns>
    public static DataSampleBuilder<TValue> Create<TValue>(this IDataSample<TValue> dataSample)
    {
        ValidationHelper.IsNotNull(dataSample, nameof(dataSample));
        return new DataSampleBuilder<TValue>(dataSample);
    }

    /// <summary>
    /// Determines if the <see cref="DataSample{TValue}.Value"/> of the current instance is near to the
    /// specified value within an epsilon difference.
    /// </summary>
    /// <param name="sample">The data sample to be compared.</param>
    /// <param name="value">The value to compare for equality.</param>
    /// <param name="epsilon">The epsilon value to use for the comparison.</param>
    /// <returns>
    /// <see langword="true"/> if the value of the <see cref="DataSample{TValue}.Value"/> of the current instance
    /// is near to the specified value within an epsilon difference; otherwise, <see langword="false"/>.
    /// </returns>
    public static bool HasValueEqualTo(this DataSample<double>? sample, double value, double? epsilon = Epsilon)
    {
        // Missing or null samples never match; otherwise it compares the absolute difference, e.g.
        // 1.0000000005 against 1.0 gives 5E-10, below 1E-09, so true. A null epsilon makes the
        // lifted comparison false, so nothing matches.
        return sample is not null && !sample.IsMissing && System.Math.Abs(sample.Value - value) < epsilon;
    }
}
