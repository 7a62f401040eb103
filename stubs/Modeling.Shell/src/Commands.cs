// Stands in for the DSL Tools runtime's shell (Microsoft.VisualStudio.Modeling.Sdk.Shell): command set and menu
// commands, built on the real OleMenuCommand and the package's real OleMenuCommandService. Done here instead of by the
// real Shell assembly: the monitor selection service (in Visual Studio built over IVsMonitorSelection) is asked of the
// host, which knows the active document, view and selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Microsoft.VisualStudio.Shell;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	public interface IMonitorSelectionService
	{
		object CurrentDocument { get; }
		object CurrentDocumentView { get; }
		object CurrentSelectionContainer { get; }
	}

	public abstract class CommandSet
	{
		protected CommandSet(IServiceProvider serviceProvider)
		{
			ServiceProvider = serviceProvider;
		}

		protected IServiceProvider ServiceProvider { get; private set; }

		protected IMonitorSelectionService MonitorSelection
		{
			get { return ServiceProvider.GetService(typeof(IMonitorSelectionService)) as IMonitorSelectionService; }
		}

		protected DiagramDocView CurrentDocView
		{
			get { return MonitorSelection?.CurrentDocumentView as DiagramDocView; }
		}

		protected ICollection CurrentSelection
		{
			get { return (MonitorSelection?.CurrentSelectionContainer as ISelectionService)?.GetSelectedComponents() ?? new object[0]; }
		}

		protected virtual IList<MenuCommand> GetMenuCommands()
		{
			return new List<MenuCommand>();
		}

		public virtual void Initialize()
		{
			IMenuCommandService commandService = (IMenuCommandService)ServiceProvider.GetService(typeof(IMenuCommandService));
			foreach (MenuCommand command in GetMenuCommands())
				commandService.AddCommand(command);
		}
	}

	public class DynamicStatusMenuCommand : OleMenuCommand
	{
		public DynamicStatusMenuCommand(EventHandler statusHandler, EventHandler invokeHandler, CommandID id)
			: base(invokeHandler, null, statusHandler, id)
		{
		}
	}

	/// <summary>A command shown and enabled only while a document of one of the given editors is active.</summary>
	public class CommandContextBoundMenuCommand : DynamicStatusMenuCommand
	{
		public CommandContextBoundMenuCommand(IServiceProvider serviceProvider, EventHandler invokeHandler, CommandID id, Guid commandContext)
			: this(serviceProvider, invokeHandler, id, new[] { commandContext })
		{
		}

		public CommandContextBoundMenuCommand(IServiceProvider serviceProvider, EventHandler invokeHandler, CommandID id, Guid[] contexts)
			: base((sender, e) => OnStatus(serviceProvider, (MenuCommand)sender, contexts), invokeHandler, id)
		{
		}

		private static void OnStatus(IServiceProvider serviceProvider, MenuCommand command, Guid[] contexts)
		{
			IMonitorSelectionService monitor = serviceProvider.GetService(typeof(IMonitorSelectionService)) as IMonitorSelectionService;
			ModelingDocData docData = monitor?.CurrentDocument as ModelingDocData;
			command.Visible = command.Enabled = docData != null && contexts.Contains(docData.EditorFactoryId);
		}
	}

	public static class CommonModelingCommands
	{
		private static readonly Guid CommandSetId = new Guid("dba0a901-53ed-4e23-bbc7-f9012c555707");
		public static readonly CommandID Validate = new CommandID(CommandSetId, 0x1);
		public static readonly CommandID ValidateModel = new CommandID(CommandSetId, 0x2);
	}
}
