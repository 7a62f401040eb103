/*
 * Reads a substring of a joined text: the prefix up to prefixEnd, then the inner reader, then the
 * suffix. Negative offsets count back from prefixEnd, offsets below the inner length map onto the
 * inner reader, and larger ones onto the suffix.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using QuaneniaSoftware.Text;

namespace TextBuffers
{
	internal partial class SplitBufferReader : ITextBufferReader
	{
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
		public string GetSubstring(int offset, int length)
		{
			if (offset < 0)
			{
				// Example: offset -3 and length 2 end at -1, so only the prefix is read, from
				// prefixEnd - 3.
				if (offset + length <= 0)
					return prefixText.Substring(prefixEnd + offset, length);

				StringBuilder builder = new StringBuilder();
				builder.Append(prefixText.Substring(prefixEnd + offset));
				// length now counts the characters still needed after the prefix part; offset -3
				// and length 5 leave 2.
				length += offset;
				if (length <= innerReader.Length)
				{
					builder.Append(innerReader.GetSubstring(0, length));
				}
				else
				{
					builder.Append(innerReader.GetSubstring(0, innerReader.Length));
					length -= innerReader.Length;
					builder.Append(suffixText.Substring(0, length));
				}
				return builder.ToString();
			}

			if (offset < innerReader.Length)
			{
				if (offset + length <= innerReader.Length)
					return innerReader.GetSubstring(offset, length);

				StringBuilder builder = new StringBuilder();
				builder.Append(innerReader.GetSubstring(offset, innerReader.Length - offset));
				length -= innerReader.Length - offset;
				builder.Append(suffixText.Substring(0, length));
				return builder.ToString();
			}

			// Rebases the offset so that zero is the suffix's first character.
			offset -= innerReader.Length;
			return suffixText.Substring(offset, length);
		}
	}
}
