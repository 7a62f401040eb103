using System;
using System.Collections;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.RegularExpressions
{
	[Flags]
	public enum CharClassFlags
	{
		None = 0,
		Word = 1
	}

	/// <summary>
	/// Represents an inclusive range of characters.
	/// </summary>
	public struct CharInterval
	{
		/// <summary>
		/// An interval whose first character is after its last contains no characters.
		/// </summary>
		public CharInterval(char first, char last)
		{
			this.First = first;
			this.Last = last;
		}

		public char First { get; private set; }
		public char Last { get; private set; }

		public bool Contains(char c) { return c >= this.First && c <= this.Last; }
	}

	/// <summary>
	/// Holds intervals of characters and flags for the classes (such as word characters) that are
	/// matched by category.
	/// </summary>
	public partial class CharClass
	{
		private partial class FlagHolder
		{
			private CharClassFlags flags;

			internal bool HasFlag(CharClassFlags flag) { return (flags & flag) == flag; }
		}

		private List<CharInterval> intervals = new List<CharInterval>();
		private FlagHolder flagHolder = new FlagHolder();

		/// <summary>
		/// Each call returns a new instance, so changing one result never affects another.
		/// </summary>
		public static CharClass Word
		{
			get
			{
				CharClass result = new CharClass();
				result.flagHolder.SetFlag(CharClassFlags.Word, true);
				return result;
			}
		}

		public CharClass() { }

		/// <summary>
		/// Each character becomes its own one-character interval, and duplicates are kept. A null
		/// string adds nothing.
		/// </summary>
		public CharClass(string characters)
		{
			foreach (char c in characters ?? string.Empty)
				this.Add(c);
		}

		public int Count { get { return intervals.Count; } }
		public bool IsReadOnly { get { return false; } }

		public void Add(char c) { this.Add(new CharInterval(c, c)); }
		/// <summary>
		/// Intervals are neither merged nor deduplicated, so Count counts intervals rather than
		/// characters.
		/// </summary>
		public void Add(CharInterval interval) { intervals.Add(interval); }

		public void AddRange(CharClass charClass)
		{
			intervals.AddRange(charClass.intervals);
			if (charClass.flagHolder.HasFlag(CharClassFlags.Word))
				flagHolder.SetFlag(CharClassFlags.Word, true);
		}

		public void Clear()
		{
			intervals.Clear();
			flagHolder.SetFlag(CharClassFlags.Word, false);
		}

		public bool Contains(char c)
		{
			// The word class covers Unicode letters and digits plus the underscore, in addition to
			// any added intervals.
			if (flagHolder.HasFlag(CharClassFlags.Word) && (char.IsLetterOrDigit(c) || c == '_'))
				return true;
			return intervals.Exists(interval => interval.Contains(c));
		}

		/// <summary>
		/// This tests for an interval that was added exactly, not for coverage. After adding 'a' to
		/// 'z', the interval 'b' to 'c' is not contained.
		/// </summary>
		public bool Contains(CharInterval interval) { return intervals.Contains(interval); }
		public void CopyTo(CharInterval[] array, int arrayIndex) { intervals.CopyTo(array, arrayIndex); }
		public bool Remove(CharInterval interval) { return intervals.Remove(interval); }
		public IEnumerator<CharInterval> GetEnumerator() { return intervals.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}
}
