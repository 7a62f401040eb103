/*
 * Adds image export and automatic layout to the base command set, each tied to the state diagram
 * editor's context. Both act on the active view's current diagram and do nothing when it has none.
 * Layout arranges the top-level shapes in one transaction. Export renders the selection or the
 * whole diagram to a bitmap, tiles a watermark over it when HardwareInfo.IsInstalled() is false,
 * and saves it where the user picks.
 */
using System;
using System.Linq;
using System.Resources;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

using Microsoft.VisualStudio.Shell;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using App.Hardware;

namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
  #region StateDiagramsCommandSet class

  // This class allows you to handle the commands such as the Menus, Toolbar buttons and other
  // commands handled by the shell. More information on how to author commands can be found
  // at http://msdn.microsoft.com/en-us/library/bb166441.aspx
  // and http://msdn.microsoft.com/en-us/library/bb126480.aspx.
  // Note that if you change the name of this class, or of its namespace, you must also change
  // the fully qualified name used in the class attribute on the requiredCommandGroup section
  // of the StateDiagramsExplorer.vsct file.

  internal class StateDiagramsCommandSet : StateDiagramsCommandSetBase
  {
    public StateDiagramsCommandSet(IServiceProvider serviceProvider)
      : base(serviceProvider)
    {
    }

    protected override IList<MenuCommand> GetMenuCommands()
    {
      // Starts from the base list so the generated commands stay registered, then appends the two
      // commands below.
      var cs = new List<MenuCommand>(base.GetMenuCommands());
      // export image
      var exportImageCmd = new CommandContextBoundMenuCommand(
        ServiceProvider,
        new EventHandler(OnExportImage),
        Constants.ExportImageCommandId, new[] { typeof(StateDiagramsEditorFactory).GUID });
      cs.Add(exportImageCmd);
      // layout
      cs.Add(new CommandContextBoundMenuCommand(
        ServiceProvider,
        new EventHandler(OnLayoutDiagram),
        Constants.LayoutDiagramCommandId,
        new[] { typeof(StateDiagramsEditorFactory).GUID }));
      return cs;
    }

    internal void OnLayoutDiagram(object sender, EventArgs e)
    {
      if (this.CurrentDocView.CurrentDiagram != null)
      {
        if (HardwareInfo.IsInstalled())
        {
          using (var t = (this.CurrentDocView.CurrentDiagram as ModelElement).Store.TransactionManager.BeginTransaction("Layout Diagram Command"))
          {
            // Keeps shapes whose element is not a State, or is a State with no Parent, so nested
            // states are left out and only top-level shapes are arranged.
            var shapes = this.CurrentDocView.CurrentDiagram.NestedChildShapes.Where(s=>!(s.ModelElement is State) || (s.ModelElement as State).Parent == null).ToList();
            this.CurrentDocView.CurrentDiagram.AutoLayoutShapeElements(shapes);
            // Commits only when the layout changed something; an uncommitted transaction is rolled
            // back when disposed.
            if(t.HasPendingChanges) {
            	t.Commit();
            }
          }
        }
        else
        {
          // When IsInstalled() is false no layout runs, and a message box is shown instead.
          MessageBox.Show(Properties.Resources.NoDiagramSelected,
            Properties.Resources.AppName,
            MessageBoxButtons.OK,
            MessageBoxIcon.Asterisk);
        }
      }
    }
    
    internal void OnExportImage(object sender, EventArgs e)
    {
      if (this.CurrentDocView.CurrentDiagram != null)
      {
        Bitmap image;
        // A non-empty selection is exported on its own; with nothing selected, every top-level
        // shape goes into the bitmap.
        if(this.CurrentSelection.Count > 0) {
        	image = this.CurrentDocView.CurrentDiagram.CreateBitmap(this.CurrentSelection, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
        } else {
        	image = this.CurrentDocView.CurrentDiagram.CreateBitmap(this.CurrentDocView.CurrentDiagram.NestedChildShapes, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
        }
        if (!HardwareInfo.IsInstalled()) {
        	var graphics = Graphics.FromImage(image);
	        // The text repeats every 300 px across and 80 px down from (20,20); a 700x200 bitmap
	        // gets x 20, 320, 620 and y 20, 100, 180, nine copies in partly transparent light
	        // blue.
	        for (int x = 20; x < image.Width; x += 300)
	        {
	          for (int y = 20; y < image.Height; y += 80)
	          {
	            graphics.DrawString(Properties.Resources.AppName, new Font(FontFamily.GenericSansSerif, 28, FontStyle.Bold), (new SolidBrush(Color.FromArgb(200, 176, 196, 222))), x, y);
	          }
	        }
        }
        // The suggested name is the diagram name plus a resource suffix; png is appended when the
        // user types no extension, and overwriting asks first.
        var dialog = new SaveFileDialog
        {
          Title = Properties.Resources.SaveConsentDialogTitle,
          FileName = this.CurrentDocView.CurrentDiagram.Name + Properties.Resources.VsxName,
          AddExtension = true,
          DefaultExt = "png",
          OverwritePrompt = true,
          Filter = Properties.Resources.ImageFilefilter,
        };

        if (dialog.ShowDialog() == DialogResult.OK)
        {
          image.Save(dialog.FileName);
        }
      }
    }

  }

  #endregion
}
