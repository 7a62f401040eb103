/*
 * Sets or clears one bit of the holder's flags: true ORs the flag in, false ANDs with its
 * complement.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Text.RegularExpressions
{
	/// <summary>
	/// Represents a character class.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
	public partial class CharClass : ICollection<CharInterval>, IEnumerable
	{
		private partial class FlagHolder
		{
			internal void SetFlag(CharClassFlags flag, bool value)
			{
				// Both branches leave every other bit unchanged.
				if (value)
					flags |= flag;
				else
					flags &= ~flag;
			}
		}
	}
}
