using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a builder that creates a <see cref="DataSampleTagCollection"/>.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1710:Identifiers should have correct suffix", Justification = "To retain compatibility.")]
public sealed class DataSampleTagCollectionBuilder : IReadOnlyList<DataSampleTag>
{
    private readonly List<DataSampleTag> tags;

    internal DataSampleTagCollectionBuilder()
    {
        tags = new List<DataSampleTag>();
    }

    /// <summary>
    /// Copies the source tags into a new list so the source collection is not changed.
    /// </summary>
    internal DataSampleTagCollectionBuilder(IReadOnlyList<DataSampleTag> tags)
    {
        ValidationHelper.AllItemsAreNotNull(tags, nameof(tags));
        this.tags = new List<DataSampleTag>(tags);
    }

    /// <summary>
    /// Gets the amount of <see cref="DataSampleTag"/>s in the <see cref="DataSampleTagCollectionBuilder"/>.
    /// </summary>
    /// <value>
    /// The amount of <see cref="DataSampleTag"/>s in the <see cref="DataSampleTagCollectionBuilder"/>.
    /// </value>
    public int Count => tags.Count;

    /// <summary>
    /// Gets the <see cref="DataSampleTag"/> at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index of the <see cref="DataSampleTag"/> to get.</param>
    /// <returns>The <see cref="DataSampleTag"/> at the specified index.</returns>
    public DataSampleTag this[int index]
    {
        get
        {
            return tags[index];
        }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="DataSampleTag"/> that has the specified name.
    /// </summary>
    /// <param name="name">The name of the tag to get or set.</param>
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

            // Name matching ignores case, so a lookup by a name that differs only in case finds
            // the tag.
            DataSampleTag? item = this.SingleOrDefault(t => t.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));

            if (item == null)
            {
                throw new ArgumentException(StringHelper.FormatCurrentUICulture(Em2sTimeSeriesResources.TagNotFound, name), nameof(name));
            }

            return item.Value;
        }
        set
        {
            ValidationHelper.IsNotNullOrWhiteSpace(name, nameof(name));

            // IndexOf here is an extension that returns null when no tag matches.
            int? index = tags.IndexOf(t => t.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));

            if (index == null)
            {
                // Setting a value never creates a tag; use Add for new names.
                throw new ArgumentException(StringHelper.FormatCurrentUICulture(Em2sTimeSeriesResources.TagNotFound, name), nameof(name));
            }

            // Tags are immutable, so the tag is replaced in place, keeping its position; the
            // stored name takes the casing given here.
            tags[index.Value] = new DataSampleTag(name, value);
        }
    }

    /// <summary>
    /// Adds a tag with the specified name to the <see cref="DataSampleTagCollectionBuilder"/>.
    /// </summary>
    /// <param name="name">The name of the tag to add.</param>
    /// <returns>The added <see cref="DataSampleTag"/> instance.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentException">
    /// <paramref name="name"/> is empty or consists only of white-space characters.
    /// </exception>
    public DataSampleTag Add(string name)
    {
        ValidationHelper.IsNotNullOrWhiteSpace(name, nameof(name));
        return Add(name, null);
    }

    /// <summary>
    /// Adds a tag with the specified name and value to the <see cref="DataSampleTagCollectionBuilder"/>.
    /// </summary>
    /// <param name="name">The name of tag to add.</param>
    /// <param name="value">The value of tag to add. This value may be <see langword="null"/>.</param>
    /// <returns>The added <see cref="DataSampleTag"/> instance.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentException">
    /// <paramref name="name"/> is empty or consists only of white-space characters.
    /// </exception>
    /// <exception cref="ArgumentException">
    /// A <see cref="DataSampleTag"/> with the given name already exists in the collection.
    /// </exception>
    public DataSampleTag Add(string name, string? value)
    {
        ValidationHelper.IsNotNullOrWhiteSpace(name, nameof(name));

        // Names are unique regardless of case, so "Flow" and "flow" cannot both be added.
        DataSampleTag? item = this.SingleOrDefault(t => t.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));

        if (item != null)
        {
            throw new ArgumentException(StringHelper.FormatCurrentUICulture(Em2sTimeSeriesResources.TagAlreadyExists, name), nameof(name));
        }

        item = new DataSampleTag(name, value);
        tags.Add(item);
        return item;
    }

    /// <summary>
    /// Determines whether a <see cref="DataSampleTag"/> exists in the
    /// <see cref="DataSampleTagCollectionBuilder"/> with the specified name.
    /// </summary>
    /// <param name="name">The name of the tag to locate in the <see cref="DataSampleTagCollectionBuilder"/>.</param>
    /// <returns>
    /// <see langword="true"/> if the builder contains a <see cref="DataSampleTag"/> with the specified name;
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

    /// <summary>
    /// Removes the tag with the specified name from the
    /// <see cref="DataSampleTagCollectionBuilder"/>.
    /// </summary>
    /// <param name="name">The name of the tag to remove from the collection.</param>
    /// <returns>
    /// <see langword="true"/> if a tag with the specified name is successfully removed;
    /// otherwise, <see langword="false"/>. This method also returns <see langword="false"/> if there is
    /// not a <see cref="DataSampleTag"/> with the specified name in the collection.
    /// </returns>
    public bool Remove(string name)
    {
        // Unlike the other lookups, the name is not validated here; null or blank names simply
        // find nothing and return false.
        var item = this.SingleOrDefault(t => t.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));

        if (item != null)
        {
            tags.Remove(item);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns an enumerator that iterates through the <see cref="DataSampleTag"/>s in the
    /// <see cref="DataSampleTagCollectionBuilder"/>.
    /// </summary>
    /// <returns>
    /// A <see cref="List{T}.Enumerator"/> for the <see cref="DataSampleTagCollectionBuilder"/>.
    /// </returns>
    public IEnumerator<DataSampleTag> GetEnumerator()
    {
        // The enumerator is live over the list, so adding or removing tags while enumerating
        // throws.
        return tags.GetEnumerator();
    }

    #region System.Collections.IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    #endregion System.Collections.IEnumerable Members
}
