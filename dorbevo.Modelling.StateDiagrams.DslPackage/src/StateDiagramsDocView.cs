/*
 * Highlights, during debugging, the diagram shape of the state a running program reports in an
 * Output window pane. Loading the view over a StateGraph subscribes to debugger and IDE mode
 * events. Entering run mode attaches a handler to one Output pane; each update reads a line, takes
 * the state name after a marker, and paints that element's shape with a red pen, then scrolls to
 * it. Leaving debug mode clears the pen, and entering design mode detaches the pane handler.
 */
using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Resources;

namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// Document view for a StateDiagramsDocData.
	/// </summary>
	class StateDiagramsDocView : StateDiagramsDocViewBase
	{
		private DTE dte;
		private OutputWindowEvents outputpaneevents;
		private DTEEvents dteEvents;
		private DebuggerEvents debuggerEvents;
		/// <summary>
		/// Name of the state last highlighted, so repeated lines naming the same state cause no
		/// redraw.
		/// </summary>
		private string lastSignaledStateName;
		/// <summary>
		/// Shape now carrying the red pen override; its override is cleared before another shape is
		/// painted.
		/// </summary>
		private ShapeElement lastDebuggingShape;

		#region Constructors
		/// <summary>
		/// Creates an instance
		/// </summary>
		/// <param name="docData">Doc data associated with the view</param>
		/// <param name="serviceProvider">Service provider</param>
		public StateDiagramsDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
		#endregion

		protected override bool LoadView()
		{
			bool result = base.LoadView();

			if (!result) return result;

			// Debugger hooks are attached only for a StateGraph root, which the pane handler
			// relies on when it casts the root.
			if (DocData.RootElement is StateGraph graph)
			{
				dte = (DTE)GetService(typeof(DTE));
				debuggerEvents = dte.Events.DebuggerEvents;
				debuggerEvents.OnEnterDesignMode += DebuggerEvents_OnEnterDesignMode;
				debuggerEvents.OnEnterRunMode += DebuggerEvents_OnEnterRunMode;

				dteEvents = dte.Events.DTEEvents;
				dteEvents.ModeChanged += DTEEvents_ModeChanged;
			}

			return result;
		}

		/// <summary>
		/// LastMode is the mode just left, so this clears the highlight once debugging ends.
		/// </summary>
		private void DTEEvents_ModeChanged(vsIDEMode LastMode)
		{
			if (LastMode == vsIDEMode.vsIDEModeDebug)
			{
				if (lastDebuggingShape != null)
				{
					lastDebuggingShape.StyleSet.ClearPenOverride(DiagramPens.SelectionBackground);
				}
			}
		}

		private void DebuggerEvents_OnEnterRunMode(dbgEventReason Reason)
		{
			// The pane name comes from the string table.
			outputpaneevents = dte.Events.get_OutputWindowEvents(StringTable.LookupString(1506));
			outputpaneevents.PaneUpdated += OutputWindowEvents_PaneUpdated;
		}

		private void DebuggerEvents_OnEnterDesignMode(dbgEventReason Reason)
		{
			outputpaneevents.PaneUpdated -= OutputWindowEvents_PaneUpdated;
			outputpaneevents = null;
			lastSignaledStateName = null;
		}

		private void OutputWindowEvents_PaneUpdated(OutputWindowPane pPane)
		{
			var mode = dte.Debugger.CurrentMode;
            Action action = default(Action);
            if (mode == dbgDebugMode.dbgBreakMode || mode == dbgDebugMode.dbgRunMode)
            {
                var textDocument = pPane.TextDocument;
                var endPoint = textDocument.CreateEditPoint();
                // Goes to the end of the pane text, then to the start of the line above, so the
                // line read is the one before the final line.
                endPoint.EndOfDocument();
                endPoint.StartOfLine();
                endPoint.LineUp();
                var text = endPoint.GetText(endPoint.LineLength);

                if (text.Contains(StringTable.LookupString(1464)))
                {
					// A line starting with the marker followed by " Idle " yields "Idle".
					var currentState = text.Substring(StringTable.LookupString(1464).Length).Trim();

					if (currentState != lastSignaledStateName)
					{
						if (lastDebuggingShape != null)
						{
							lastDebuggingShape.StyleSet.ClearPenOverride(DiagramPens.SelectionBackground);
						}

						// Exact name match; an unknown name returns after the old highlight was
						// cleared, leaving no shape highlighted.
						var selectData = (DocData.RootElement as StateGraph).FlowElements.Find((FlowElement p) => p.Name == currentState);
						if (selectData == null)
						{
							return;
						}
						// Uses the element's first presentation.
						lastDebuggingShape = PresentationViewsSubject.GetPresentation(selectData)[0] as ShapeElement;

						var penSettings = new PenSettings();
						penSettings.Color = System.Drawing.Color.Red;
						lastDebuggingShape.StyleSet.OverridePen(DiagramPens.SelectionBackground, penSettings);

						CurrentDiagram.Invalidate();

						var diagramView = this.CurrentDiagram.ActiveDiagramView;
						// Invoke runs the navigation on the thread owning the diagram view
						// control.
						action = new Action(() => NavigateToShape(lastDebuggingShape));
						diagramView.Invoke(action);
					}
                }
            }
        }

		void NavigateToShape(ShapeElement shape)
		{
			var navigator = new ModelElementLocator(this);
			var result = navigator.NavigateTo(Guid.Empty, lastDebuggingShape);
		}
	}
}
