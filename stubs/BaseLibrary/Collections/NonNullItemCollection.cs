// A stand-in for the base library's NonNullItemCollection, which can't be had.
using System.Collections.ObjectModel;

namespace FendaVia.Em2s.Collections;

/// <summary>
/// A collection that refuses null items.
/// </summary>
public class NonNullItemCollection<T> : Collection<T>
{
	/// <inheritdoc />
	protected override void InsertItem(int index, T item)
	{
		ValidationHelper.IsNotNull(item, nameof(item));
		base.InsertItem(index, item);
	}

	/// <inheritdoc />
	protected override void SetItem(int index, T item)
	{
		ValidationHelper.IsNotNull(item, nameof(item));
		base.SetItem(index, item);
	}
}
