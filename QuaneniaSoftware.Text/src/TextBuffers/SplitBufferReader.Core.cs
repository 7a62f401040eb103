using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;

namespace TextBuffers
{
	/// <summary>
	/// Reads a prefix text (at negative offsets), an inner reader, then a suffix text.
	/// </summary>
	internal partial class SplitBufferReader : TextBufferReaderBase
	{
		private string prefixText;
		private int prefixEnd;
		private ITextBufferReader innerReader;
		private string suffixText;

		public SplitBufferReader(string prefixText, int prefixEnd, ITextBufferReader innerReader, string suffixText)
		{
			this.prefixText = prefixText;
			this.prefixEnd = prefixEnd;
			this.innerReader = innerReader;
			this.suffixText = suffixText;
		}

		protected override int StartOffset { get { return -prefixEnd; } }
		public override int Length { get { return innerReader.Length + suffixText.Length; } }
		protected override char GetCharacter(int offset) { return this.GetSubstring(offset, 1)[0]; }
	}
}
