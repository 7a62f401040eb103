using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.ActivityDiagram.ExtensionEnablement
{
	/// <summary>
	/// Defines an activity extension filter.
	/// </summary>
	public sealed class ActivityExtensionFilter
	{
		/// <summary>
		/// Metadata filter name used for activity extensions.
		/// </summary>
		public const string MefMetadataFilter = "ActivityExtensionFilter";
	}


	/// <summary>
	/// When applied to a class, that class supplies gesture behavior suitable for use with the associated activity.
	/// This extension point must be used in a project that depends on Microsoft Visual Modeling SDK For Integration (Add Reference, .NET tab, Microsoft.VisualStudio.Modeling.Sdk.Diagrams.dll). 
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	[MetadataAttribute]
    public sealed class ActivityGestureExtensionAttribute : ExportAttribute
	{
		/// <summary>
		/// Constructor for ActivityGestureExtensionAttribute to implement ExportAttribute(Type).
		/// Implements IGestureExtension.
		/// </summary>
		public ActivityGestureExtensionAttribute(): base(typeof(IGestureExtension))
		{ }

		/// <summary>
		/// Because of MetadataAttribute, MEF exposes this property as an export metadata entry
		/// keyed by its name, which matches ActivityExtensionFilter.MefMetadataFilter. Importers
		/// can filter on the key being present, so its value does not matter.
		/// </summary>
		public object ActivityExtensionFilter
		{
			// DebuggerStepThrough makes the debugger skip this getter during stepping.
			[DebuggerStepThrough]
			get
			{
				// The value is always null; the metadata key alone marks the export as an activity
				// extension.
				return null;
			}
		}
	}

	/// <summary>
	/// Extension attribute applied to the class implementing ICommandExtension.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	[MetadataAttribute]
	public sealed class ActivityCommandExtensionAttribute : ExportAttribute
	{
		/// <summary>
		/// Constructor for ActivityCommandExtensionAttribute.
		/// Implements ExportAttribute(Type).
		/// </summary>
		public ActivityCommandExtensionAttribute()
			: base(typeof(ICommandExtension))
		{ }

		/// <summary>
		/// ActivityExtensionFilter.
		/// </summary>
		public object ActivityExtensionFilter
		{
			// Same metadata key as on the gesture attribute, so command exports can be filtered
			// the same way.
			[DebuggerStepThrough]
			get
			{
				// Always null; importers use only the key being present.
				return null;
			}
		}
	}

	/// <summary>
	/// Extension attribute applied to a validation method.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public sealed class ActivityValidationExtensionAttribute : ExportAttribute
	{
		/// <summary>
		/// Constructor for ActivityValidationExtensionAttribute.
		/// Implements ExportAttribute(Type).
		/// </summary>
		public ActivityValidationExtensionAttribute()
			: base(typeof(Action<ValidationContext, object>))
		{ }

		/// <summary>
		/// ActivityExtensionFilter.
		/// </summary>
		public object ActivityExtensionFilter
		{
			// Same metadata key again, so validation methods exported as Action<ValidationContext,
			// object> are tagged for the activity designer.
			[DebuggerStepThrough]
			get
			{
				// Always null; importers use only the key being present.
				return null;
			}
		}
	}

}   // namespace dorbevo.Modelling.ActivityDiagram.ExtensionEnablement
