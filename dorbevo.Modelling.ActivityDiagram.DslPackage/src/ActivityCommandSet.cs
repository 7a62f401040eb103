/*
 * Adds two diagram commands to the base set, both tied to the activity editor factory's GUID. The
 * export handler renders the selection, or the whole diagram when nothing is selected, to a
 * bitmap. If the license check fails, it tiles a text mark over the image. It then asks where to
 * save the file. Nothing happens when no diagram is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Immutability;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.ActivityDiagram
{
	internal partial class ActivityCommandSet : ActivityCommandSetBase
	{
		/// <summary>
		/// Create and return an array of document specific commands for activity diagram, including standard commands and menu commands.
		/// Commands are contributed when an activity diagram is selected.
		/// </summary>
		/// <returns>The array of document specific commands.</returns>
		protected override IList<System.ComponentModel.Design.MenuCommand> GetMenuCommands()
		{
			var menuCommands = base.GetMenuCommands();
			// Each command carries the editor factory's GUID as its context, and its id comes from
			// Constants.
			menuCommands.Add(new CommandContextBoundMenuCommand(ServiceProvider, OnExportImage, Constants.ExportImageCommandId, new Guid[] { typeof(ActivityEditorFactory).GUID }));
			menuCommands.Add(new CommandContextBoundMenuCommand(ServiceProvider, OnLayoutDiagram, Constants.LayoutDiagramCommandId, new Guid[] { typeof(ActivityEditorFactory).GUID }));
			return menuCommands;
		}

		internal void OnExportImage(object sender, EventArgs e)
		{
			var diagram = base.CurrentDocView.CurrentDiagram;
			if (diagram != null)
			{
				var selection = base.CurrentSelection;
				Bitmap image;
				// If nothing is selected, the export uses all nested child shapes, so it shows the
				// whole diagram instead of an empty image.
				if (selection.Count > 0)
				{
					image = diagram.CreateBitmap(base.CurrentSelection, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
				}
				else
				{
					image = base.CurrentDocView.CurrentDiagram.CreateBitmap(base.CurrentDocView.CurrentDiagram.NestedChildShapes, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
				}

				if(!Licensing.LicenseValidator.IsLicensedInformation)
				{
					Graphics graphics = Graphics.FromImage(image);
					// The mark starts at 20 and repeats every 300 pixels across and 80 down, so a
					// 700x200 image gets it at x 20, 320, 620 and y 20, 100, 180: nine copies.
					for (int x = 20; x < image.Width; x += 300)
					{
						for (int y = 20; y < image.Height; y += 80)
						{
							// An alpha of 200 out of 255 leaves the diagram faintly visible under
							// the text.
							graphics.DrawString(Resources.Licensing.NotACommercialVersion, new Font(FontFamily.GenericSansSerif, 28.0f, FontStyle.Bold), new SolidBrush(Color.FromArgb(200, 176, 196, 222)), x, y);
						}
					}
				}

				var saveFileDialog = new SaveFileDialog();
				saveFileDialog.Title = Resources.ActivityCommandSet.SelectFileName;
				var name = base.CurrentDocView.CurrentDiagram.Name;
				// The suggested name is the diagram name plus the resource suffix, and
				// AddExtension appends "png" when the user types no extension.
				saveFileDialog.FileName = name + Resources.ActivityCommandSet.SuggestedImageExtension;
				saveFileDialog.AddExtension = true;
				saveFileDialog.DefaultExt = "png";
				saveFileDialog.OverwritePrompt = true;
				saveFileDialog.Filter = Resources.ActivityCommandSet.DialogFilterForImageStorage;
				if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					image.Save(saveFileDialog.FileName);
				}
			}
		}

        /// <summary>
        /// Constructor
        /// </summary>
        public ActivityCommandSet(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
			
		}
	}
}
