using System;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dratenix.Dsl.ExtensionEnablement
{
	/// <summary>
	/// Metadata attribute for specifying which DSL validation method extension is associated with which DSL.
	/// </summary>
	[MetadataAttribute, AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public sealed class dratenixValidationExtensionAttribute : ExportAttribute
	{
		/// <summary>
		/// Exports the marked method as an action taking a ValidationContext and the element
		/// checked.
		/// </summary>
		public dratenixValidationExtensionAttribute()
			: base(typeof(Action<ValidationContext, object>))
		{
		}
		
		/// <summary>
		/// The property name is the metadata key that ties the validation method to this DSL; the
		/// value is always null.
		/// </summary>
		public object dratenixExtensionFilter { [System.Diagnostics.DebuggerStepThrough] get { return null; } }
	}
}
