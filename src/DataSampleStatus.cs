using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents an status of a data sample.
/// </summary>
public sealed class DataSampleStatus
{
    private static readonly DataSampleStatus estimated;
    private static readonly DataSampleStatus raw;
    private static readonly DataSampleStatus reconstructed;
    private static readonly DataSampleStatus user;
    /// <summary>
    /// Filled by the private constructor as each status is created, so it holds exactly the four
    /// statuses below, keyed by priority.
    /// </summary>
    private static readonly IDictionary<int, DataSampleStatus> statuses = new Dictionary<int, DataSampleStatus>(4);
    private readonly LocalizableString name;

    /// <summary>
    /// The static fields are assigned in this constructor rather than inline, so the dictionary
    /// above is already initialized when each instance registers itself.
    /// </summary>
    static DataSampleStatus()
    {
        // Priorities rise from estimated 50 to user 200; they are the keys used by FromPriority
        // and IsValidPriority and must stay unique, or Add throws while the type initializes.
        estimated = new DataSampleStatus(LocalizableString.FromResource(() => Em2sTimeSeriesUIResources.Estimated), 50);
        raw = new DataSampleStatus(LocalizableString.FromResource(() => Em2sTimeSeriesUIResources.Raw), 100);
        reconstructed = new DataSampleStatus(LocalizableString.FromResource(() => Em2sTimeSeriesUIResources.Reconstructed), 150);
        user = new DataSampleStatus(LocalizableString.FromResource(() => Em2sTimeSeriesUIResources.User), 200);
    }

    private DataSampleStatus(LocalizableString name, byte priority)
    {
        ValidationHelper.IsNotNull(name, nameof(name));
        this.name = name;
        Priority = priority;

        // Registering a duplicate priority throws from Dictionary.Add.
        statuses.Add(priority, this);
    }

    /// <summary>
    /// Gets the <see cref="DataSampleStatus"/> that represents the status of a user modified data sample.
    /// </summary>
    /// <value>
    /// A <see cref="DataSampleStatus"/> that represents the status of a user modified data sample.
    /// </value>
    public static DataSampleStatus User => user;

    /// <summary>
    /// Gets the <see cref="DataSampleStatus"/> that represents the status of a reconstructed data sample.
    /// </summary>
    /// <value>
    /// A <see cref="DataSampleStatus"/> that represents the status of a reconstructed data sample.
    /// </value>
    public static DataSampleStatus Reconstructed => reconstructed;

    /// <summary>
    /// Gets the <see cref="DataSampleStatus"/> that represents the status of an estimated data sample.
    /// </summary>
    /// <value>
    /// A <see cref="DataSampleStatus"/> that represents the status of an estimated data sample.
    /// </value>
    public static DataSampleStatus Estimated => estimated;

    /// <summary>
    /// Gets the <see cref="DataSampleStatus"/> that represents the status of a data sample read directly
    /// from a data source.
    /// </summary>
    /// <value>
    /// A <see cref="DataSampleStatus"/> that represents the status of a data sample read directly
    /// from a data source.
    /// </value>
    public static DataSampleStatus Raw => raw;

    /// <summary>
    /// Gets the name of the current status of data sample.
    /// </summary>
    /// <value>The name of the current status of data sample.</value>
    public LocalizableString Name => name;

    /// <summary>
    /// Gets the priority of the current status of data sample.
    /// </summary>
    /// <value>The priority of the current status of data sample.</value>
    public byte Priority { get; }

    /// <summary>
    /// Returns the <see cref="DataSampleStatus"/> that matches the specified priority.
    /// </summary>
    /// <param name="priority">The priority of the <see cref="DataSampleStatus"/> to return.</param>
    /// <returns>A <see cref="DataSampleStatus"/> that matches the specified priority.</returns>
    public static DataSampleStatus FromPriority(byte priority)
    {
        if (!statuses.TryGetValue(priority, out DataSampleStatus? status))
        {
            // An unknown priority throws instead of returning null.
            throw new InvalidOperationException(StringHelper.FormatCurrentUICulture(Em2sTimeSeriesResources.NoDataSampleStatusMatchPriority, priority));
        }

        return status;
    }

    /// <summary>
    /// Returns the <see cref="DataSampleStatus"/> that matches the specified name.
    /// </summary>
    /// <param name="name">The name of the <see cref="DataSampleStatus"/> to return.</param>
    /// <returns>A <see cref="DataSampleStatus"/> that matches the specified name.</returns>
    public static DataSampleStatus FromName(string name)
    {
        // Names are matched case-insensitively against the invariant-culture name, so lookups do
        // not depend on the UI language.
        if (!IsValidName(name))
        {
            throw new InvalidOperationException("No DataSampleStatus matches the provided name");
        }

        return statuses.Values.First(status => string.Equals(status.ToString(), name, StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// Determines whether the specified name is valid or not.
    /// </summary>
    /// <param name="name">The name to test.</param>
    /// <returns>
    /// <see langword="true"/> if name is valid; otherwise, <see langword="false"/>.
    /// </returns>
    public static bool IsValidName(string name)
    {
        return statuses.Values.Any(status => string.Equals(status.ToString(), name, StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// Determines whether the specified priority is valid or not.
    /// </summary>
    /// <param name="priority">The priority to test.</param>
    /// <returns>
    /// <see langword="true"/> if priority is valid; otherwise, <see langword="false"/>.
    /// </returns>
    public static bool IsValidPriority(int priority)
    {
        return statuses.ContainsKey(priority);
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A <see langword="string"/> that represents the current object.</returns>
    public override string ToString()
    {
        // Uses the invariant culture so name lookups in FromName and IsValidName stay stable
        // across cultures.
        return Name.GetValue(CultureInfo.InvariantCulture);
    }
}
