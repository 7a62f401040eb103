/*
 * Adds two commands to the UseCases designer's menu: one auto-arranges the current diagram's
 * top-level shapes and one renders shapes to a bitmap and saves it to a chosen file.
 * GetMenuCommands keeps the base list and appends both commands, each bound to the UseCases editor
 * factory's GUID. Both handlers act on CurrentDocView.CurrentDiagram and do nothing when it is
 * null. Export renders the selection or, if nothing is selected, all top-level shapes, then tiles
 * a text watermark when LicenseCheck.IsLicensed returns false, and then asks for a file path.
 */
#pragma warning disable 1591 // Suppress warnings to missing comments. The source code will be regenerated next time the commands are regenerated.

using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Hashtable= System.Collections.Hashtable;
using IList= System.Collections.IList;
using ICollection= System.Collections.ICollection;
using Size= System.Drawing.Size;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;

//Custom
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace dorbevo.Modelling.UseCases
{


	/// <summary>
	/// Defines the UseCases domain specific language (DSL) commands.
	/// </summary>
	internal partial class UseCasesCommandSet : UseCasesCommandSetBase
	{
		#region Constructor

		/// <summary>
		/// UseCasesCommandSet constructor.
		/// </summary>
		/// <param name="serviceProvider">Service provider for FxCop.</param>
		public UseCasesCommandSet(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{ }

		#endregion // Constructor

		#region Menu Commands

		/// <summary>
		/// Method to return the menu commands to instantiate.
		/// </summary>
		/// <returns>List of MenuCommands to add.</returns>
		protected override IList<MenuCommand> GetMenuCommands()
		{
			// The base list comes first so the generated commands stay registered; the two custom
			// commands are appended to it.
			IList<MenuCommand> commands = base.GetMenuCommands();

      EventHandler handler1 = new System.EventHandler(OnExportImage);
      CommandID commandID1 = global::dorbevo.Modelling.UseCases.Constants.ExportImageCommandId;
      // Only the UseCases editor factory GUID is listed, which ties this command to that editor's
      // context.
      Guid[] editorGuids1 = new Guid[] {
                  typeof(global::dorbevo.Modelling.UseCases.UseCasesEditorFactory).GUID
                                      };
      commands.Add(new CommandContextBoundMenuCommand(this.ServiceProvider, handler1, commandID1, editorGuids1));

      EventHandler handler2 = new System.EventHandler(OnLayoutDiagram);
      // Both IDs come from Constants under the same command set GUID: export uses 0x0200 and
      // layout uses 0x0300.
      CommandID commandID2 = global::dorbevo.Modelling.UseCases.Constants.LayoutDiagramCommandId;
      Guid[] editorGuids2 = new Guid[] {
                  typeof(global::dorbevo.Modelling.UseCases.UseCasesEditorFactory).GUID
                                      };
      commands.Add(new CommandContextBoundMenuCommand(this.ServiceProvider, handler2, commandID2, editorGuids2));

			return commands;
		}

      /// <summary>
      /// Lays out the top-level shapes of the current diagram in one transaction.
      /// </summary>
      internal void OnLayoutDiagram(object sender, System.EventArgs e)
      {
          Diagram diagram = CurrentDocView.CurrentDiagram;
          if (diagram != null)
          {
              // Shape changes in the modeling store must happen inside a transaction; leaving the
              // using block without Commit ends the transaction without applying its changes.
              using (Transaction t = diagram.Store.TransactionManager.BeginTransaction("Layout Diagram"))
              {
                  diagram.AutoLayoutShapeElements(diagram.NestedChildShapes);
                  // The transaction is committed only when the layout actually changed something.
                  if (t.HasPendingChanges)
                  {
                      t.Commit();
                  }
              }
          }
      }

      internal void OnExportImage(object sender, System.EventArgs e)
      {
          Diagram diagram = CurrentDocView.CurrentDiagram;
          if (diagram != null)
          {
              Bitmap image;

              // copy code of diagram
              if (CurrentSelection.Count > 0)
              {
                  // When any shapes are selected, only those are rendered; for example, two
                  // selected use cases give a bitmap of just those two shapes.
                  image = CurrentDocView.CurrentDiagram.CreateBitmap(CurrentSelection, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
              }
              else
              {
                  // With no selection, every top-level shape is drawn; the cast is there because
                  // CreateBitmap takes an ICollection.
                  image = CurrentDocView.CurrentDiagram.CreateBitmap((ICollection)CurrentDocView.CurrentDiagram.NestedChildShapes, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
              }

              // creating the demo watermark
              if (!LicenseCheck.IsLicensed())
              {
                Graphics iGraph = Graphics.FromImage(image);

                // The text starts at 20,20 and repeats every 300 px across and 80 px down, so a
                // 700×200 image gets x = 20, 320, 620 and y = 20, 100, 180, for nine copies.
                for (int x = 20; x < image.Width; x = x + 300)
                    for (int y = 20; y < image.Height; y = y + 80)
                    {
                        // Alpha 200 out of 255 leaves the diagram partly visible beneath the light
                        // blue text.
                        iGraph.DrawString("dorbevo modelling tools DEMO, www.dorbevo-modelling.com", new Font(FontFamily.GenericSansSerif, 28, FontStyle.Bold), new SolidBrush(Color.FromArgb(200, 176, 196, 222)), x, y);
                    }
               }

              // stage two do the png file creation
              SaveFileDialog save = new SaveFileDialog();
              save.Title = "Save as Bitmap.";
              string diagramName = CurrentDocView.CurrentDiagram.Name;

              // The suggested name is the diagram name followed by a hyphen; AddExtension with
              // DefaultExt adds .png when the user types no extension.
              save.FileName = diagramName + "-" ;
              save.AddExtension = true;
              save.DefaultExt = ".png";

              save.OverwritePrompt = true;
              save.Filter = "Image (.png) |*.png";

              // Nothing is written if the dialog is cancelled.
              if (save.ShowDialog() == DialogResult.OK)
              {
                  image.Save(save.FileName);
              }
          }
      }

		#endregion // Menu Commands
	} // UseCasesCommandSet
} // dorbevo.Modelling.UseCases

#pragma warning restore 1591 // restore the CS1591 warning
