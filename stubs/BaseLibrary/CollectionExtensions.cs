// A stand-in for the base library's collection extensions, which can't be had.
using System.Collections.ObjectModel;

namespace FendaVia.Em2s;

/// <summary>
/// Extension methods on lists and collections.
/// </summary>
public static class CollectionExtensions
{
	/// <summary>
	/// Returns a read-only copy of the list.
	/// </summary>
	public static ReadOnlyCollection<T> ToReadOnlyCollection<T>(this IReadOnlyList<T> list)
	{
		ValidationHelper.IsNotNull(list, nameof(list));

		return new ReadOnlyCollection<T>(list.ToArray());
	}

	/// <summary>
	/// Returns the index of the first item that matches, or null when none does.
	/// </summary>
	public static int? IndexOf<T>(this List<T> list, Predicate<T> match)
	{
		ValidationHelper.IsNotNull(list, nameof(list));
		ValidationHelper.IsNotNull(match, nameof(match));

		int index = list.FindIndex(match);

		return index < 0 ? null : index;
	}

	/// <summary>
	/// Adds every item to the collection.
	/// </summary>
	public static void AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
	{
		ValidationHelper.IsNotNull(collection, nameof(collection));
		ValidationHelper.IsNotNull(items, nameof(items));

		foreach (var item in items)
			collection.Add(item);
	}
}
