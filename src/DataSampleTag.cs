namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a tag associated to a <see cref="DataSample{TValue}"/>.
/// </summary>
/// <remarks>
/// Use the <see cref="DataSampleTagCollectionBuilder"/> class to create new instances
/// of the <see cref="DataSampleTag"/> class.
/// </remarks>
public sealed class DataSampleTag
{
    private readonly string name;

    internal DataSampleTag(string name, string? value)
    {
        // The name must not be null, empty or whitespace; the value may be null.
        ValidationHelper.IsNotNullOrWhiteSpace(name, nameof(name));
        this.name = name;
        Value = value;
    }

    /// <summary>
    /// Gets the name of the current data sample tag.
    /// </summary>
    /// <value>The name of the current data sample tag.</value>
    public string Name => name;

    /// <summary>
    /// Gets the value of the current data sample tag.
    /// </summary>
    /// <value>The value of the current data sample tag.</value>
    public string? Value { get; }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A <see langword="string"/> that represents the current object.</returns>
    public override string ToString()
    {
        // A null value prints as an empty string after the arrow.
        return Name + " => " + Value;
    }
}
