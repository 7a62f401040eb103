using System;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;

namespace dratenix.Dsl.ExtensionEnablement
{
	/// <summary>
	/// Metadata attribute for specifying which DSL gesture extension is associated with which DSL.
	/// </summary>
	[MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class dratenixGestureExtensionAttribute : ExportAttribute
	{
		/// <summary>
		/// Exports the marked class as an IGestureExtension for this DSL's diagrams.
		/// </summary>
		public dratenixGestureExtensionAttribute()
			: base(typeof(IGestureExtension))
		{
		}
		
		/// <summary>
		/// MEF exposes this property as metadata under its name; importers filter on the key, and
		/// the value is always null.
		/// </summary>
		public object dratenixExtensionFilter { [System.Diagnostics.DebuggerStepThrough] get { return null; } }
	}
}
