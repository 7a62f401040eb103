/*
 * Provides smart indentation for the dorbevoT4 content type through MEF, giving each text view one
 * SmartIndenter that is kept in the view's properties and reused.
 */
using System.ComponentModel.Composition;

using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;

namespace T4Editor
{
	[Export(typeof(ISmartIndentProvider))]
	[ContentType("dorbevoT4")]
	sealed class T4SmartIndentProvider : ISmartIndentProvider
	{
		public T4SmartIndentProvider()
		{
		}

		public ISmartIndent CreateSmartIndent(ITextView textView)
		{
			return textView.Properties.GetOrCreateSingletonProperty<SmartIndenter>(() => new SmartIndenter(textView));
		}
	}
}
