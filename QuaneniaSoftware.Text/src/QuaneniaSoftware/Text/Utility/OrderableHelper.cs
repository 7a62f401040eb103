/*
 * Two comparers share one ordering: an optional primary comparison decides first, then IOrderable
 * items sort before other items, then an optional fallback comparison. The comparer over
 * OrderedItem wrappers also orders nulls and, when no fallback is set, breaks ties by AfterCount
 * and then InitialIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Text.Utility
{
	/// <summary>
	/// Represents a static helper class for <see cref="IOrderable"/> objects.
	/// </summary>
	public static partial class OrderableHelper
	{
		private partial class DelegateComparer<T> : IComparer<T>
		{
			[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
			public int Compare(T x, T y)
			{
				if (primaryComparison != null)
				{
					int result = primaryComparison(x, y);
					if (result != 0)
						return result;
				}

				IOrderable first = x as IOrderable;
				IOrderable second = y as IOrderable;
				// The order is decided here only when exactly one side is IOrderable; when both or
				// neither are, comparison moves on.
				if (first != null)
				{
					if (second == null)
						return -1;
				}
				else if (second != null)
				{
					return 1;
				}

				if (fallbackComparison != null)
					return fallbackComparison(x, y);

				return 0;
			}
		}

		private partial class OrderedItemComparer<T> : IComparer<OrderedItem<T>>
		{
			[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
			public int Compare(OrderedItem<T> x, OrderedItem<T> y)
			{
				if (object.ReferenceEquals(x, y))
					return 0;
				// Null wrappers sort after non-null ones, and two nulls compare equal.
				if (x == null)
					return (y == null) ? 0 : 1;
				if (y == null)
					return -1;

				if (primaryComparison != null)
				{
					int result = primaryComparison(x.Item, y.Item);
					if (result != 0)
						return result;
				}

				IOrderable first = x.Item as IOrderable;
				IOrderable second = y.Item as IOrderable;
				if (first != null)
				{
					if (second == null)
						return -1;
				}
				else if (second != null)
				{
					return 1;
				}

				// A fallback result is final, even zero, so the tie-breaks below apply only
				// without one.
				if (fallbackComparison != null)
					return fallbackComparison(x.Item, y.Item);

				// Example: AfterCount 0 sorts before 2; equal counts fall back to InitialIndex,
				// keeping the original order.
				int afterResult = x.AfterCount.CompareTo(y.AfterCount);
				if (afterResult != 0)
					return afterResult;

				return x.InitialIndex.CompareTo(y.InitialIndex);
			}
		}
	}
}
