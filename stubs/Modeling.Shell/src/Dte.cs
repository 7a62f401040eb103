// Stands in for the IDE's automation object (EnvDTE.DTE, offered by Visual Studio as a service) and for the DSL shell's
// ModelElementLocator. The DTE stand-in answers every interface-typed member with another stand-in, accepts event
// handlers and never raises them (there is no debugger or output pane here); other members answer null/default.
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	internal sealed class DteStandIn : RealProxy
	{
		public static readonly object Instance = new DteStandIn(typeof(EnvDTE.DTE)).GetTransparentProxy();

		private DteStandIn(Type type) : base(type) { }

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			Type type = ((MethodInfo)call.MethodBase).ReturnType;
			object result = type.IsInterface ? new DteStandIn(type).GetTransparentProxy() : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
			return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
		}
	}

	/// <summary>Navigates to a model element by selecting it in the doc view.</summary>
	public class ModelElementLocator
	{
		private readonly ModelingWindowPane view;

		public ModelElementLocator(ModelingWindowPane view)
		{
			this.view = view;
		}

		public bool NavigateTo(Guid logicalView, ModelElement element)
		{
			view.SetSelectedComponents(new[] { element });
			return true;
		}
	}
}
