using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// Command set for toolbox menu items.
	/// </summary>
	internal partial class ComponentsDesignerCommandSet 
	{
		/// <summary>
		/// Returns all menu commands for the Modelling Designer.
		/// </summary>
		/// <returns>An IList&lt;<see cref="MenuCommand"/>&gt; containing all menu commands.</returns>
		protected override IList<MenuCommand> GetMenuCommands()
		{
			// The base list is extended, not replaced, so the generated commands stay registered
			// alongside the two added here.
			IList<MenuCommand> menuCommands = base.GetMenuCommands();
			
			// Create the images menu entry:
			EventHandler exportImageMenuItem = new EventHandler(this.OnExportImage);
			CommandID exportImageMenuItemId = new CommandID(Constants.ExportImageCommandId.Guid, Constants.ExportImageCommandId.ID);
			// Binding to the editor factory GUID keeps the command active only while a designer of
			// this kind has focus.
			menuCommands.Add(new CommandContextBoundMenuCommand(ServiceProvider, exportImageMenuItem, exportImageMenuItemId, typeof(ComponentsDesignerEditorFactory).GUID));

			// Create the layout diagram menu entry:
			EventHandler layoutDiagramMenuItem = new EventHandler(this.OnLayoutDiagram);
			CommandID layoutDiagramMenuItemId = new CommandID(Constants.LayoutDiagramCommandId.Guid, Constants.LayoutDiagramCommandId.ID);
			menuCommands.Add(new CommandContextBoundMenuCommand(ServiceProvider, layoutDiagramMenuItem, layoutDiagramMenuItemId, typeof(ComponentsDesignerEditorFactory).GUID));
			
			return menuCommands;
		}

		/// <summary>
		/// Lays out the top-level shapes of the current diagram in one transaction.
		/// </summary>
		internal void OnLayoutDiagram(object sender, EventArgs e)
		{
			Diagram diagram = CurrentDocView.CurrentDiagram;
			if (diagram != null)
			{
				using (Transaction t = diagram.Store.TransactionManager.BeginTransaction("Layout Diagram"))
				{
					diagram.AutoLayoutShapeElements(diagram.NestedChildShapes);
					t.Commit();
				}
			}
		}

		/// <summary>
		/// Generates an image of the diagram or the currently selected items.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event args.</param>
		internal void OnExportImage(object sender, EventArgs e)
		{
			if (CurrentDocView.CurrentDiagram != null)
			{
				// Get a bitmap of the current selection or the whole diagram:
				Bitmap resultImage;
				// An empty selection exports every top-level shape of the diagram instead.
				if (CurrentSelection.Count > 0) 
				{
					resultImage = CurrentDocView.CurrentDiagram.CreateBitmap(CurrentSelection, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
				}
				else 
				{
					resultImage = CurrentDocView.CurrentDiagram.CreateBitmap(CurrentDocView.CurrentDiagram.NestedChildShapes, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
				}

				// The watermark is skipped when UI is suppressed, so unattended runs get a clean
				// bitmap.
				if (!DslModeling.IsUISuppressed())
				{
					// Draw the watermark:
					using (Graphics g = Graphics.FromImage(resultImage)) 
					{
						// Text is tiled every 300 pixels across and 80 down from a 20 pixel
						// margin; a 700 by 200 image gets 3 by 3 copies.
						for (int i = 20; (i < resultImage.Width); i += 300) 
						{
							for (int j = 20; (j < resultImage.Height); j += 80) 
							{
								g.DrawString(Resources.DorbevoDisclaimer, new Font(FontFamily.GenericSansSerif, 28, FontStyle.Bold), new SolidBrush(Color.FromArgb(200, Color.LightSteelBlue)), i, j);
							}
						}
					}
				}

				// Save the image:
				SaveFileDialog saveDialog = new SaveFileDialog 
				{
					Title = Resources.ExportImageDialogTitle, 
					FileName = CurrentDocView.CurrentDiagram.Name + Resources.DefaultImageFileName, 
					AddExtension = true, 
					DefaultExt = Resources.ImageDefaultExtension,
					OverwritePrompt = true,
					Filter = Resources.ImageFilter
				};

				// Cancelling the dialog discards the bitmap without writing any file.
				if (saveDialog.ShowDialog() == DialogResult.OK)
					resultImage.Save(saveDialog.FileName);
			}
		}
	}
}
