/*
 * Adds the editor's own menu commands to the generated command set: export the diagram as an
 * image, auto-layout the diagram, and move a selected Property up or down in its owner's property
 * list. GetMenuCommands adds four commands to the base list, and the shell then calls the handlers
 * against the current document view and selection. Each change to the model runs inside a store
 * transaction that is committed only when it has pending changes. Image export puts a text
 * watermark on the picture when the license check fails, then saves the bitmap to a path the user
 * picks.
 */
using System; 
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using dratenix.Dsl;
using App.Strings;
using SystemIdentity = EncryptableLicenseToolLib.LicenseHardwareInfo;

namespace dratenix.DslPackage
{
	/// <summary>
	///  DSL-level command set implementations.
	///</summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is a generated file.")]
	internal class dratenixCommandSet : dratenixCommandSetBase
	{
		public dratenixCommandSet(System.IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// The base list is kept and extended; the export and layout commands are bound to the
		/// editor factory's GUID as their context, while the move commands get a status handler
		/// that sets their visibility on each query.
		/// </summary>
		protected override IList<MenuCommand> GetMenuCommands()
		{
			IList<MenuCommand> commands = base.GetMenuCommands();

			// Add command handler for ExportImageCommand
			commands.Add(new Microsoft.VisualStudio.Modeling.Shell.CommandContextBoundMenuCommand(this.ServiceProvider, new EventHandler(OnExportImage), Constants.ExportImageCommandId, new Guid[] { typeof(dratenixEditorFactory).GUID }));
			// Add command handler for LayoutDiagramCommand
			commands.Add(new Microsoft.VisualStudio.Modeling.Shell.CommandContextBoundMenuCommand(this.ServiceProvider, new EventHandler(OnLayoutDiagram), Constants.LayoutDiagramCommandId, new Guid[] { typeof(dratenixEditorFactory).GUID }));
			// Add command handler for PropertyOrderUpCommand
			commands.Add(new Microsoft.VisualStudio.Modeling.Shell.DynamicStatusMenuCommand(new EventHandler(QueryPropertySelected), new EventHandler(this.PropertyOrderUpCommand), Constants.PropertyOrderUpCommandId));
			// Add command handler for PropertyOrderDownCommand
			commands.Add(new Microsoft.VisualStudio.Modeling.Shell.DynamicStatusMenuCommand(new EventHandler(QueryPropertySelected), new EventHandler(this.PropertyOrderDownCommand), Constants.PropertyOrderDownCommandId));

			return commands;
		}


		#region LayoutDiagram command
		internal void OnLayoutDiagram(object sender, EventArgs e)
		{
			Diagram diagram = this.CurrentDocView.CurrentDiagram;
			if (diagram == null) return;

			// Layout must run in a transaction because it changes shape positions in the store.
			using (Transaction t = diagram.Store.TransactionManager.BeginTransaction(StringResources.GetString(754)))
			{
				this.CurrentDocView.CurrentDiagram.AutoLayoutShapeElements(this.CurrentDocView.CurrentDiagram.NestedChildShapes);
				// Commit only when the layout moved something; otherwise the transaction is
				// disposed without a commit.
				if (t.HasPendingChanges)
				{
					t.Commit();
				}
			}
		}
		#endregion

		#region ExportImage command
		internal void OnExportImage(object sender, EventArgs e)
		{
			Diagram diagram = this.CurrentDocView.CurrentDiagram;
			if (diagram == null) return;

			Bitmap bitmap;
			// A non-empty selection exports just the selected elements; with nothing selected, the
			// whole diagram's top-level shapes are exported.
			if (this.CurrentSelection.Count > 0)
			{
				bitmap = diagram.CreateBitmap(this.CurrentSelection, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
			}
			else
			{
				bitmap = this.CurrentDocView.CurrentDiagram.CreateBitmap(this.CurrentDocView.CurrentDiagram.NestedChildShapes, Diagram.CreateBitmapPreference.FavorClarityOverSmallSize);
			}

			// Without a license, resource string 775 is drawn in a grid with its first cell at
			// (20,20), 300 px apart across and 80 px down; for a 700 by 200 bitmap, x takes 20,
			// 320 and 620 and y takes 20, 100 and 180, so the text is drawn 9 times.
			if (!SystemIdentity.IsLicensed())
			{
				Graphics g = Graphics.FromImage(bitmap);
				for (int x = 20; x < bitmap.Width; x += 300)
				{
					for (int y = 20; y < bitmap.Height; y += 80)
					{
						g.DrawString(StringResources.GetString(775), new Font(FontFamily.GenericSansSerif, 28, FontStyle.Bold), new SolidBrush(Color.FromArgb(200, Color.LightSteelBlue)), x, y);
					}
				}
			}

			SaveFileDialog d = new SaveFileDialog();
			d.Title = StringResources.GetString(792);
			String s = this.CurrentDocView.CurrentDiagram.Name;
			// The suggested file name is the diagram name plus resource 821; the default extension
			// and the filter also come from string resources.
			d.FileName = s + StringResources.GetString(821);
			d.AddExtension = true;
			d.DefaultExt = StringResources.GetString(830);
			d.OverwritePrompt = true;
			d.Filter = StringResources.GetString(835);
			if (d.ShowDialog() == DialogResult.OK)
			{
				// The bitmap is written only if the user confirms the dialog; cancelling discards
				// it.
				bitmap.Save(d.FileName);
			}
		}
		#endregion

		/// <summary>
		/// Status handler for both move commands: they are shown and enabled only when exactly one
		/// object is selected and it is a Property; in every other case both flags are set to
		/// false.
		/// </summary>
		internal void QueryPropertySelected(object sender, EventArgs e)
		{
			MenuCommand command = sender as MenuCommand;
			Debug.Assert(command != null);
			Property property = null;
			bool enabled = false;
			bool visible = false;

			if (this.CurrentSelection.Count == 1)
			{
				foreach (object o in this.CurrentSelection)
				{
					property = o as Property;
					if (property != null)
					{
						command.Visible = command.Enabled = true;
						return;
					}
				}
			}
			command.Enabled = enabled;
			command.Visible = visible;
		}

		/// <summary>
		/// Moves the first selected Property one place earlier in its PersistentObjectBase's
		/// Properties list; for example, with properties a, b and c, moving b takes it from index 1
		/// to index 0.
		/// </summary>
		internal void PropertyOrderUpCommand(object sender, EventArgs e)
		{
			Diagram diagram = CurrentDocView.CurrentDiagram;
			Store store = diagram.Store;
			TransactionManager tm = store.TransactionManager;
			using (Transaction t = tm.BeginTransaction(StringResources.GetString(864)))
			{
				foreach (object o in this.CurrentSelection)
				{
					Property property = o as Property;
					if (property != null)
					{
						int index = property.PersistentObjectBase.Properties.IndexOf(property);
						// Index 0 (already first) or -1 (not in the list) stops the loop without a
						// change, so nothing is committed.
						if (index <= 0) break;
						property.PersistentObjectBase.Properties.Move(property, index - 1);
						// Only the first Property found in the selection is moved.
						break; // typically only one command at a time
					}
				}

				if (t.HasPendingChanges)
				{
					t.Commit();
				}
			}
		}

		/// <summary>
		/// Mirror of PropertyOrderUpCommand: moves the first selected Property one place later in
		/// its owner's list.
		/// </summary>
		internal void PropertyOrderDownCommand(object sender, EventArgs e)
		{
			Diagram diagram = CurrentDocView.CurrentDiagram;
			Store store = diagram.Store;
			TransactionManager tm = store.TransactionManager;
			using (Transaction t = tm.BeginTransaction(StringResources.GetString(897)))
			{
				foreach (object o in this.CurrentSelection)
				{
					Property property = o as Property;
					if (property != null)
					{
						int index = property.PersistentObjectBase.Properties.IndexOf(property);
						// The last item stays put; with three properties, the one at index 2 meets
						// 2 >= 3 - 1 and is not moved.
						if (index >= property.PersistentObjectBase.Properties.Count - 1) break;
						property.PersistentObjectBase.Properties.Move(property, index + 1);
						break; // typically only one command at a time
					}
				}

				if (t.HasPendingChanges)
				{
					t.Commit();
				}
			}
		}

		#region ShapeCommands

		#region CommandIdConstants
		/// <summary>
		/// Numeric command IDs within the command set GUID; CustomCommandId pairs such a number
		/// with that GUID.
		/// </summary>
		private const int AssociationSortComposite = 0x801;
		private const int AssociationSortAggregation = 0x802;
		#endregion
		#endregion ShapeCommands

		/// <summary>
		/// Builds a CommandID in the package's command set (GUID from resource 934) with the given
		/// numeric ID, parsing the GUID again on each call.
		/// </summary>
		private CommandID CustomCommandId(int command)
		{
			return new CommandID(new Guid(StringResources.GetString(934)), command);
		}
	}
}
