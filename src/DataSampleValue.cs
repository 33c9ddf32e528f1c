using System;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a data sample value.
/// </summary>
/// <typeparam name="TValue">The type of the data sample value.</typeparam>
internal readonly struct DataSampleValue<TValue>
{
    private readonly TValue value;
    private readonly bool hasValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="DataSampleValue{TValue}"/> class
    /// using the specified value.
    /// </summary>
    /// <param name="value">The value associated to the data sample.</param>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <paramref name="value"/> is out of range of allowable values for its type.
    /// </exception>
    public DataSampleValue(TValue value)
    {
        // Every real value goes through the type's validator here, so invalid values never get
        // into a sample.
        DataSampleValueValidator<TValue>.Instance.Validate(value, nameof(value));
        this.value = value;
        hasValue = true;
    }

    /// <summary>
    /// The default struct, with hasValue false, is the missing marker; default(DataSampleValue) is
    /// therefore also missing.
    /// </summary>
    public static DataSampleValue<TValue> Missing { get; }

    /// <summary>
    /// Gets a value indicating whether the instance of the <see cref="DataSampleValue{TValue}"/>
    /// struct represents a missing value.
    /// </summary>
    /// <value>
    /// <see langword="true" /> if instance of the <see cref="DataSampleValue{TValue}"/> struct represents
    /// a missing value; otherwise, <see langword="false" />.
    /// </value>
    public bool IsMissing => !hasValue;

    /// <summary>
    /// Gets the value associated to the data sample.
    /// </summary>
    /// <value>The value associated to the data sample.</value>
    /// <exception cref="InvalidOperationException">
    /// The current instance represents a missing value and then no value is associated to the data sample.
    /// </exception>
    public TValue Value
    {
        get
        {
            // Throws for the missing marker, so callers check IsMissing first.
            return IsMissing ? throw new InvalidOperationException(Em2sTimeSeriesResources.UnableToRetrieveValueOfMissingDataSample) : value;
        }
    }

    /// <summary>
    /// Performs an implicit conversion from <see cref="DataSampleValue{TValue}"/> to <typeparamref name="TValue"/>.
    /// </summary>
    /// <param name="value">A <see cref="DataSampleValue{TValue}"/> instance.</param>
    /// <returns>
    /// The <see cref="DataSampleValue{TValue}.Value"/> of the
    /// <see cref="DataSampleValue{TValue}"/> instance.
    /// </returns>
    public static implicit operator TValue(DataSampleValue<TValue> value)
    {
        // Converting a missing value throws InvalidOperationException.
        return value.Value;
    }

    /// <summary>
    /// Performs an implicit conversion from <typeparamref name="TValue"/> to <see cref="DataSampleValue{TValue}"/>.
    /// </summary>
    /// <param name="value">A value of type <typeparamref name="TValue"/>.</param>
    /// <returns>A <see cref="DataSampleValue{TValue}"/> instance.</returns>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <paramref name="value"/> is out of range of allowable values for its type.
    /// </exception>
    public static implicit operator DataSampleValue<TValue>(TValue value)
    {
        return new DataSampleValue<TValue>(value);
    }

    /// <summary>
    /// Returns a string that represents the value of the current data sample value.
    /// </summary>
    /// <returns>
    /// <para>‘<c>Missing</c>’ if the value is missing; otherwise, the value of the current instance.</para>
    /// </returns>
    public override string ToString()
    {
        if (IsMissing)
        {
            return "Missing";
        }

        // Called only when a value is present.
        return value.ToString()!;
    }
}
