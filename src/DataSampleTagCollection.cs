using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a read-only collection of tags associated to a <see cref="DataSample{TValue}"/>.
/// </summary>
public sealed class DataSampleTagCollection : ReadOnlyCollection<DataSampleTag>
{
    private static readonly DataSampleTagCollection empty = new(System.Array.Empty<DataSampleTag>());

    /// <summary>
    /// Copies the tags into a new array, so later changes to the source list do not affect this
    /// collection.
    /// </summary>
    internal DataSampleTagCollection(IReadOnlyList<DataSampleTag> tags)
        : base(tags.ToArray())
    {
        ValidationHelper.AllItemsAreNotNull(tags, nameof(tags));
    }

    internal static DataSampleTagCollection Empty => empty;

    /// <summary>
    /// Gets the value of the <see cref="DataSampleTag"/> that has the specified name.
    /// </summary>
    /// <param name="name">The name of the tag to return.</param>
    /// <returns>
    /// The value of the <see cref="DataSampleTag"/> that has the specified <paramref name="name"/>,
    /// if a matching tag exists; otherwise, <see langword="null"/>.
    /// </returns>
    /// <exception cref="ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentException">
    /// <paramref name="name"/> is empty or consists only of white-space characters.
    /// </exception>
    /// <exception cref="ArgumentException">
    /// There is a not a <see cref="DataSampleTag"/> that have the specified <paramref name="name"/>.
    /// </exception>
    public string? this[string name]
    {
        get
        {
            ValidationHelper.IsNotNullOrWhiteSpace(name, nameof(name));

            // Names match case-insensitively; SingleOrDefault would throw if two tags shared a
            // name, which the builder's Add prevents.
            DataSampleTag? item = this.SingleOrDefault(t => t.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));

            if (item == null)
            {
                // A missing name throws instead of returning null.
                throw new ArgumentException(StringHelper.FormatCurrentUICulture(Em2sTimeSeriesResources.TagNotFound, name), nameof(name));
            }

            return item.Value;
        }
    }

    /// <summary>
    /// Determines whether a <see cref="DataSampleTag"/> exists in the
    /// <see cref="DataSampleTagCollection"/> with the specified name.
    /// </summary>
    /// <param name="name">The name of the tag to locate in the <see cref="DataSampleTagCollection"/>.</param>
    /// <returns>
    /// <see langword="true"/> if the collection contains a <see cref="DataSampleTag"/> with the specified name;
    /// otherwise, <see langword="false"/>.
    /// </returns>
    /// <exception cref="ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentException">
    /// <paramref name="name"/> is empty or consists only of white-space characters.
    /// </exception>
    public bool Contains(string name)
    {
        ValidationHelper.IsNotNullOrWhiteSpace(name, nameof(name));
        return this.Any(tag => tag.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
    }
}
