using System;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;

namespace dratenix.Dsl.ExtensionEnablement
{
	/// <summary>
	/// Metadata attribute for specifying which DSL command extension is associated with which DSL.
	/// </summary>
	[MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class dratenixCommandExtensionAttribute : ExportAttribute
	{
		/// <summary>
		/// Exports the marked class as an ICommandExtension so MEF can supply it to this DSL.
		/// </summary>
		public dratenixCommandExtensionAttribute()
			: base(typeof(ICommandExtension))
		{
		}
		
		/// <summary>
		/// Only the metadata key counts for MEF filtering; the value is always null.
		/// </summary>
		public object dratenixExtensionFilter { [System.Diagnostics.DebuggerStepThrough] get { return null; } }
	}
}
