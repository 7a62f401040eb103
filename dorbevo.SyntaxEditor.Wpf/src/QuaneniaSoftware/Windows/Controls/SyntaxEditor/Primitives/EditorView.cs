/*
 * Nests small helper types for the editor view. One records where a selection anchor sits, one
 * caches text-area viewport bounds and transforms, one is a Grid that measures its children
 * without limits, and one wraps a ViewFlags value. Apart from the grid's measuring and
 * ResetTextAreaLayout, each type only stores values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Media;
using Strings = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Resources.Strings;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	/// <summary>
	/// Represents an area within a <see cref="SyntaxEditor"/> that displays the text.
	/// </summary>
	[DesignTimeVisible(false)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class EditorView : TextView, IEditorView {

		/// <summary>
		/// Keeps the anchor's text-area flag, view line start position, word offset and selection
		/// state together. The setters do no checks, so callers must keep the four values
		/// consistent with each other.
		/// </summary>
		private class AnchorState {
			private bool anchorInTextArea;
			private TextPosition anchorViewLineStartPosition;
			private int anchorWordOffset;
			private ViewSelectionState state;

			internal bool AnchorInTextArea {
				get { return this.anchorInTextArea; }
				set { this.anchorInTextArea = value; }
			}

			internal TextPosition AnchorViewLineStartPosition {
				get { return this.anchorViewLineStartPosition; }
				set { this.anchorViewLineStartPosition = value; }
			}

			internal int AnchorWordOffset {
				get { return this.anchorWordOffset; }
				set { this.anchorWordOffset = value; }
			}

			internal ViewSelectionState State {
				get { return this.state; }
				set { this.state = value; }
			}
		}

		/// <summary>
		/// The bounds are a nullable Rect and the transforms are references, so null means "not yet
		/// computed" for all three.
		/// </summary>
		private class TextAreaTransforms {
			private Rect? textAreaViewportBounds;
			private GeneralTransform transformFromTextArea;
			private GeneralTransform transformToTextArea;

			/// <summary>
			/// Clears all three values together, so a reader never sees fresh bounds paired with
			/// stale transforms or the reverse.
			/// </summary>
			public void ResetTextAreaLayout() {
				this.TextAreaViewportBounds = null;
				this.TransformFromTextArea = null;
				this.TransformToTextArea = null;
			}

			public Rect? TextAreaViewportBounds {
				get { return this.textAreaViewportBounds; }
				set { this.textAreaViewportBounds = value; }
			}

			public GeneralTransform TransformFromTextArea {
				get { return this.transformFromTextArea; }
				set { this.transformFromTextArea = value; }
			}

			public GeneralTransform TransformToTextArea {
				get { return this.transformToTextArea; }
				set { this.transformToTextArea = value; }
			}
		}

		private class InfiniteMeasureGrid : Grid {
			protected override Size MeasureOverride(Size constraint) {
				// The parent's constraint is discarded, so children report their natural size. The
				// size returned from this method can therefore be larger than the space the parent
				// offered.
				constraint = new Size(Double.PositiveInfinity, Double.PositiveInfinity);
				return base.MeasureOverride(constraint);
			}
		}

		private class ViewFlagsHolder {
			private ViewFlags flags;

			public ViewFlagsHolder(ViewFlags flags) {
				this.flags = flags;
			}
		}
	}
}
