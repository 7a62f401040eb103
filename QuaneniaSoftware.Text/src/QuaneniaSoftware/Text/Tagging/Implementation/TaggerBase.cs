using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;
using QuaneniaSoftware.Text.Collections.Generic.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Tagging.Implementation {
	#region TaggerBase
	/// <summary>
	/// Represents a base <see cref="ITagger{T}"/> implementation.
	/// </summary>
	/// <typeparam name="T">The specific <see cref="ITag"/> type returned from this <see cref="ITagger{T}"/> instance.</typeparam>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tagger")]
	public abstract partial class TaggerBase<T> : IKeyedObject, ITagger<T>, IOrderable where T : ITag {

		/// <summary>
		/// Holds a set of <see cref="TagFlag"/> values.
		/// </summary>
		private class FlagSet {

			/// <summary>
			/// Starts with no bits set, so every nonzero flag reads as cleared until it is set.
			/// </summary>
			private TagFlag flags;

			/// <summary>
			/// Returns whether all bits of the specified flag are set.
			/// </summary>
			/// <param name="flag">The flag to examine.</param>
			/// <returns><c>true</c> if the flag is set; otherwise, <c>false</c>.</returns>
			internal bool HasFlag(TagFlag flag) {
				// Every bit of the flag must be set, so a combined flag is true only when all its
				// parts are. A flag of zero always reports true.
				return (flags & flag) == flag;
			}

			/// <summary>
			/// Sets or clears the specified flag.
			/// </summary>
			/// <param name="flag">The flag to change.</param>
			/// <param name="value">Whether the flag is set.</param>
			internal void SetFlag(TagFlag flag, bool value) {
				// Other bits are left untouched, and a multi-bit flag is set or cleared as a
				// whole.
				if (value)
					flags = flags | flag;
				else
					flags = flags & ~flag;
			}

			public FlagSet() {
			}
		}
	}
	#endregion
}
