namespace dorbevo.Modelling.StateDiagrams.ExtensionEnablement
{
	using System;
	using System.ComponentModel.Composition;
	using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
	using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
	using Microsoft.VisualStudio.Modeling.Validation;

	/// <summary>
	/// <para>Metadata for MEF <see cref="VisualStudio.Modeling.Diagrams.ExtensionEnablement.IGestureExtension"/>.</para>
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	[MetadataAttribute]
	public sealed class StateDiagramsGestureExtensionAttribute : ExportAttribute
	{
		/// <summary>
		/// <para>Metadata for MEF <see cref="VisualStudio.Modeling.Diagrams.ExtensionEnablement.IGestureExtension"/>.</para>
		/// </summary>
		public StateDiagramsGestureExtensionAttribute() : base(typeof(IGestureExtension))
		{
		}

		/// <summary>
		/// Exists only to add this key to the MEF metadata, letting imports filter on it; the value
		/// is always null.
		/// </summary>
		public object StateDiagramsExtensionFilter
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return null; }
		}
	}

	/// <summary>
	/// <para>Metadata for MEF <see cref="VisualStudio.Modeling.ExtensionEnablement.ICommandExtension"/>.</para>
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	[MetadataAttribute]
	public sealed class StateDiagramsCommandExtensionAttribute : ExportAttribute
	{
		/// <summary>
		/// <para>Metadata for MEF <see cref="VisualStudio.Modeling.ExtensionEnablement.ICommandExtension"/>.</para>
		/// </summary>
		public StateDiagramsCommandExtensionAttribute() : base(typeof(ICommandExtension))
		{
		}

		/// <summary>
		/// Metadata key only; importers match on the name, and the getter always returns null.
		/// </summary>
		public object StateDiagramsExtensionFilter
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return null; }
		}
	}

	/// <summary>
	/// <para>Metadata for MEF Action&lt;<see cref="ValidationContext"/>, Object&gt; delegate.</para>
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	[MetadataAttribute]
	public sealed class StateDiagramsValidationExtensionAttribute : ExportAttribute
	{
		/// <summary>
		/// <para>Metadata for MEF Action&lt;<see cref="ValidationContext"/>, Object&gt; delegate.</para>
		/// </summary>
		public StateDiagramsValidationExtensionAttribute() : base(typeof(Action<ValidationContext, object>))
		{
		}

		/// <summary>
		/// Metadata key only, as on the other export attributes; the value is always null.
		/// </summary>
		public object StateDiagramsExtensionFilter
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return null; }
		}
	}
}
