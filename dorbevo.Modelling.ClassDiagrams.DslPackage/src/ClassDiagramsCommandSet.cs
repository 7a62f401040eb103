/*
 * Registers two menu commands for the class diagram editor and implements the export one. Export
 * renders either the selected shapes or the whole diagram to a bitmap, may tile a text watermark
 * over it, then asks for a PNG path and saves the image there.
 */
using Machine.Identity;
using Microsoft.VisualStudio.Modeling.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Composition;
using System.Windows.Forms;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
	/// <summary>
	/// Supplies the DSL specific command sets to Visual Studio. 
	/// </summary>
	internal class ClassDiagramsCommandSet : ClassDiagramsCommandSetBase
	{
		public ClassDiagramsCommandSet(IServiceProvider serviceProvider) : base(serviceProvider)
		{
		}
		protected override IList<System.ComponentModel.Design.MenuCommand> GetMenuCommands()
		{
			var commands = base.GetMenuCommands();
			// Each command gets its id from Constants and the editor factory's GUID as its
			// context.
			commands.Add(new CommandContextBoundMenuCommand(this.ServiceProvider, new EventHandler(this.OnExportImage), Constants.ExportImageCommandId, new Guid[]{typeof(ClassDiagramsEditorFactory).GUID}));
			commands.Add(new CommandContextBoundMenuCommand(this.ServiceProvider, new EventHandler(this.OnLayoutDiagram), Constants.LayoutDiagramCommandId, new Guid[]{typeof(ClassDiagramsEditorFactory).GUID}));
			return commands;
		}
		internal void OnExportImage(object sender, EventArgs e)
		{
			var diagram = this.CurrentDocView.CurrentDiagram;
			if (diagram == null)
				return;

			// With nothing selected, all of the diagram's nested child shapes are exported;
			// otherwise only the selection is.
			var shapes = this.CurrentSelection.Count > 0 ? this.CurrentSelection : (System.Collections.ICollection)this.CurrentDocView.CurrentDiagram.NestedChildShapes;

			var image = diagram.CreateBitmap(shapes, Microsoft.VisualStudio.Modeling.Diagrams.Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);

			const string watermarkText = "DorbevoEngineering";
			// When MachineIdentity.o() returns false, the text is drawn on a grid every 300 px
			// across and 80 px down, starting at (20,20). For example, an 800×200 image gets x =
			// 20, 320, 620 and y = 20, 100, 180, which is nine stamps, each drawn with an alpha of
			// 200.
			if (!MachineIdentity.o())
			{
				var graphics = System.Drawing.Graphics.FromImage(image);
				for (int x = 20; x < image.Width; x += 300)
					for (int y = 20; y < image.Height; y += 80)
						graphics.DrawString(watermarkText, new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 28f, System.Drawing.FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(200, 176, 196, 222)), x, y);
			}

			var saveFileDialog = new SaveFileDialog();
			saveFileDialog.Title = "Export as Image";
			var diagramName = this.CurrentDocView.CurrentDiagram.Name;
			saveFileDialog.FileName = diagramName + ".png";
			saveFileDialog.AddExtension = true;
			saveFileDialog.DefaultExt = "png";
			saveFileDialog.OverwritePrompt = true;
			saveFileDialog.Filter = "Image (.png)|*.png";

			// If the dialog is cancelled, the rendered bitmap is not written anywhere.
			var dialogResult = saveFileDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				image.Save(saveFileDialog.FileName);
			}
		}
	}
}
