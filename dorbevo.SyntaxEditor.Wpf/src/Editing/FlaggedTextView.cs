using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using System.Runtime.CompilerServices;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

#pragma warning disable 1591
namespace Editing
{
	/// <summary>A view of a text document.</summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	internal class FlaggedTextView : TextView, ITextView, ITextViewLineFormattingOptions, IPrinterView
	{
		/// <summary>This class contains flags for various view behaviors.</summary>
		[Flags]
		private enum TextViewFlags
		{
			/// <summary>
			/// No flags are specified.
			/// </summary>
			None = 0,

			/// <summary>
			/// Spell check errors are being indicated.
			/// </summary>
			SpellCheckErrorsAreIndicated = 8,

			/// <summary>
			/// Spell check token types are being indicated.
			/// </summary>
			SpellCheckTokenTypesAreIndicated = 16,

			/// <summary>
			/// The view is being notified.
			/// </summary>
			NotifyingView = 32,

			/// <summary>
			/// The tag highlighting has been suspended.
			/// </summary>
			TagHighlightingHasBeenSuspended = 64,

			/// <summary>
			/// The view has been closed.
			/// </summary>
			ViewHasBeenClosed = 128
		}

		/// <summary>Wraps <see cref="TextViewFlags"/> independently to allow application of [FlagsAttribute].</summary>
		private class FlagAccessor
		{
			/// <summary>
			/// Starts as None (0), so every flag reads false until it is set.
			/// </summary>
			private TextViewFlags viewFlags;

			/// <summary>
			/// Returns whether the specified flag is set.
			/// </summary>
			/// <param name="flag">The flag to check.</param>
			internal bool GetFlag(TextViewFlags flag)
			{
				// All requested bits must be present. With a combined mask such as 8|16, the
				// result is true only when both are set. Passing None always returns true.
				return ((viewFlags & flag) == flag);
			}

			/// <summary>
			/// Sets the specified flag.
			/// </summary>
			/// <param name="flag">The flag to set.</param>
			/// <param name="value"><c>true</c> if the flag should be set; otherwise, <c>false</c> to clear it.</param>
			internal void SetFlag(TextViewFlags flag, bool value)
			{
				// Setting and clearing only touch the given bits, so other flags are kept. For
				// example, clearing 32 from 32|128 leaves 128.
				if (value)
					viewFlags |= flag;
				else
					viewFlags = (viewFlags & ~flag);
			}
		}
	}
}
