namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	using System;

	/// <summary>
	/// Represents the caret, also known as the insertion point, of a <see cref="SyntaxEditor"/> control.
	/// </summary>
	internal class Caret : ICaret
	{
		private int blinkInterval = 500;
		private CaretStyle insertStyle;
		private byte insertWidth = byte.Parse("1");
		private bool isVisible = false;
		private CaretStyle overwriteStyle = CaretStyle.Block;
		private byte overwriteWidth = byte.Parse("1");
		private bool isBlinkingSuspended;
		private SyntaxEditor syntaxEditor;

		/// <summary>
		///	Occurs when the caret's visibility has changed.
		/// </summary>
		internal event EventHandler IsVisibleChanged;

		/// <summary>
		/// Occurs when a request is made to restart the caret blinking timer.
		/// </summary>
		internal event EventHandler TimerRestartRequested;

		/// <summary>
		/// Initializes a new instance of the <see cref="Caret"/> class.
		/// </summary>
		internal Caret(SyntaxEditor syntaxEditor)
		{
			// Set the syntax editor
			this.syntaxEditor = syntaxEditor;
		}

		/// <summary>
		/// Raises the <see cref="IsVisibleChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		private void OnIsVisibleChanged(EventArgs e)
		{
			// Without subscribers the event field is null, so it is checked before invoking.
			if (IsVisibleChanged != null)
				IsVisibleChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="TimerRestartRequested"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		private void OnTimerRestartRequested(EventArgs e)
		{
			// Without subscribers the event field is null, so it is checked before invoking.
			if (TimerRestartRequested != null)
				TimerRestartRequested(this, e);
		}
	
		/// <summary>
		/// Called when the blink timer ticks; toggles the caret visibility, or stops the timer while blinking is suspended.
		/// </summary>
		/// <param name="timer">The timer.</param>
		internal void OnBlinkTimerTick(UniversalTimer timer)
		{
			// A suspended caret skips toggling on the next tick: the flag is cleared and the timer
			// stopped, so the caret keeps the visibility given to SuspendBlinking until
			// ResumeBlinking restarts the timer.
			if (this.isBlinkingSuspended) {
				this.isBlinkingSuspended = false;
				timer.Stop(0);
				return;
			}

			// Each tick flips visibility, so one full on/off cycle takes two intervals; with the
			// default 500 that is one second.
			this.IsVisible = !this.IsVisible;

			// Reset UI timer
			if (this.blinkInterval > 0)
				timer.SetTimer(0, this.blinkInterval);
		}

		/// <summary>
		/// Resets the UI timer because an event that should reset it has occurred.
		/// </summary>
		private void ResetTimer()
		{
			// The flag must be cleared before the restart request is raised, or the first tick of
			// the restarted timer would stop it instead of toggling.
			this.isBlinkingSuspended = false;

			OnTimerRestartRequested(EventArgs.Empty);
		}

		/// <summary>
		/// Gets or sets the blink interval in milliseconds.
		/// </summary>
		/// <value>The blink interval in milliseconds; or 0 to prevent blinking.</value>
		public int BlinkInterval {
			get { return this.blinkInterval; }
			set {
				// Only process the new value if it is different than the current value
				if (this.blinkInterval != value) {
					this.blinkInterval = value;

					// Resuming shows the caret and asks for a timer restart, so a new interval
					// takes effect at once rather than after the old one runs out.
					ResumeBlinking();
				}
			}
		}

		/// <summary>
		/// Gets the character column of the caret's position.
		/// </summary>
		/// <value>The character column of the caret's position.</value>
		public int CharacterColumn {
			get {
				return this.syntaxEditor.ActiveView.GetCharacterColumn(this.Position);
			}
		}

		/// <summary>
		/// Gets the display column of the caret's position.
		/// </summary>
		/// <value>The display column of the caret's position.</value>
		public int DisplayCharacterColumn {
			// The character column is zero-based; adding one gives the one-based column shown to
			// users, so column 0 displays as 1.
			get { return (this.CharacterColumn + 1); }
		}

		/// <summary>
		/// Gets the display position (base-1) of the caret.
		/// </summary>
		/// <value>The display position (base-1) of the caret.</value>
		/// <remarks>
		/// Use the Position property instead, as TextPosition structures now have 
		/// DisplayLine and DisplayCharacter properties that are one-based.
		/// This DisplayPosition property will be removed in a future version.
		/// </remarks>
		[Obsolete("Use the Position property instead, as TextPosition structures now have DisplayLine and DisplayCharacter properties that are one-based.  This DisplayPosition property will be removed in a future version.")]
		public Text.TextPosition DisplayPosition {
#pragma warning disable 0612
			get {
				Text.TextPosition p = Position;
				// Both the line and the character are shifted to one-based, so a caret at line 3,
				// character 0 yields line 4, character 1.
				return new Text.TextPosition(p.Line + 1, p.Character + 1);
			}
#pragma warning restore 0612
		}

		/// <summary>
		/// Gets or sets the caret style when in insert mode.
		/// </summary>
		/// <value>A <see cref="CaretStyle"/> indicating the caret style when in insert mode.</value>
		public CaretStyle InsertStyle {
			get { return this.insertStyle; }
			set {
				// Setters hide the caret, apply the new value, then show it again and request a
				// timer restart, so the change is drawn at once and the blink cycle starts over
				// from visible.
				this.SuspendBlinking(false);
				this.insertStyle = value;
				this.ResumeBlinking();
			}
		}

		/// <summary>
		/// Gets or sets the width of the caret in pixels when in insert mode.
		/// </summary>
		/// <value>The width of the caret in pixels when in insert mode.</value>
		/// <remarks>This property is only applicable when the <see cref="InsertStyle"/> property is <see cref="CaretStyle.Line"/>.</remarks>
		public int InsertWidth {
			get { return this.insertWidth; }
			set {
				// Only widths 1 through 8 are accepted; anything else throws before blinking is
				// touched, so a rejected value leaves the caret state unchanged.
				if ((value <= 0) || (value > 8))
					throw new ArgumentOutOfRangeException("value", QuaneniaSoftware.Products.SyntaxEditor.SR.GetString(QuaneniaSoftware.Products.SyntaxEditor.SRName.ExpectedValueGreaterThanZeroLessThanNine));

				this.SuspendBlinking(false);
				// The cast to byte cannot lose data because the range check above limits the value
				// to 1..8.
				this.insertWidth = (byte)value;
				this.ResumeBlinking();
			}
		}

		/// <summary>
		/// Gets whether the caret is visible.
		/// </summary>
		/// <value><see langword="true"/> if the caret is visible; otherwise, <see langword="false"/>.</value>
		public bool IsVisible {
			get { return this.isVisible; }
			internal set {
				// The event is raised on every set, even when the value does not change, so
				// listeners may see repeated notices with the same state.
				this.isVisible = value;
				OnIsVisibleChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the offset of the caret.
		/// </summary>
		/// <value>The offset of the caret.</value>
		/// <remarks>
		/// This property is a convenience property that indirectly controls the offset of the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView"/>'s selection.
		/// The value is read from the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorViewSelection.EndOffset"/> property and written to the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorViewSelection.StartOffset"/> property.
		/// </remarks>
		public int Offset {
			// Reading uses the selection's end but writing sets its start, so a set followed by a
			// get can return a different value while a selection spans text.
			get { return syntaxEditor.ActiveView.Selection.EndOffset; }
			set { syntaxEditor.ActiveView.Selection.StartOffset = value; }
		}

		/// <summary>
		/// Gets or sets the caret style when in overwrite mode.
		/// </summary>
		/// <value>A <see cref="CaretStyle"/> indicating the caret style when in overwrite mode.</value>
		public CaretStyle OverwriteStyle {
			get { return this.overwriteStyle; }
			set {
				this.SuspendBlinking(false);
				this.overwriteStyle = value;
				this.ResumeBlinking();
			}
		}

		/// <summary>
		/// Gets or sets the width of the caret in pixels when in overwrite mode.
		/// </summary>
		/// <value>The width of the caret in pixels when in overwrite mode.</value>
		/// <remarks>This property is only applicable when the <see cref="OverwriteStyle"/> property is <see cref="CaretStyle.Line"/>.</remarks>
		public int OverwriteWidth {
			get { return this.overwriteWidth; }
			set {
				if ((value <= 0) || (value > 8))
					throw new ArgumentOutOfRangeException("value", QuaneniaSoftware.Products.SyntaxEditor.SR.GetString(QuaneniaSoftware.Products.SyntaxEditor.SRName.ExpectedValueGreaterThanZeroLessThanNine));

				this.SuspendBlinking(false);
				this.overwriteWidth = (byte)value;
				this.ResumeBlinking();
			}
		}

		/// <summary>
		/// Gets or sets the position of the caret.
		/// </summary>
		/// <value>The position of the caret.</value>
		/// <remarks>
		/// This property is a convenience property that indirectly controls the position of the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView"/>'s selection.
		/// The value is read from the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorViewSelection.EndPosition"/> property and written to the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorViewSelection.StartPosition"/> property.
		/// </remarks>
		public Text.TextPosition Position {
			// As with Offset, reads come from the end position and writes go to the start position
			// of the active view's selection.
			get { return this.syntaxEditor.ActiveView.Selection.EndPosition; }
			set { this.syntaxEditor.ActiveView.Selection.StartPosition = value; }
		}

		/// <summary>
		/// Restores the caret visibility to its default state and resumes blinking.
		/// </summary>
		/// <remarks>This method should be called when some event, such as a key press or a font change, occurs that should restore the caret's visibility state.</remarks>
		public void ResumeBlinking()
		{
			// Make the caret visible
			IsVisible = true;

			// Restart the timer
			ResetTimer();
		}

		/// <summary>
		/// Temporarily suspends the caret's blinking.
		/// </summary>
		/// <param name="isVisible">The value the caret should be set to while blinking is suspended.</param>
		public void SuspendBlinking(bool isVisible)
		{
			// The flag only takes effect on the next timer tick; until then the caret keeps the
			// visibility passed in here.
			this.isBlinkingSuspended = true;

			IsVisible = isVisible;
		}
	}
}
