namespace dorbevo.Modelling.Components.ExtensionEnablement
{
	using System;
	using System.ComponentModel.Composition;
    using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
    using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;

	#region ComponentsDesignerExtensionFilter
	/// <summary>
	/// Extension filter to provide discovery of the ComponentsDesignerGestureExtensionAttribute and ComponentsDesignerCommandExtensionAttribute.
	/// </summary>
	public sealed class ComponentsDesignerExtensionFilter
	{
		/// <summary>
		/// MEF metadata filter constant.
		/// </summary>
        public const string MefMetadataFilter = "ComponentsDesignerExtensionFilter";
	}
	#endregion
	
    #region ComponentsDesignerGestureExtensionAttribute Class

	/// <summary>
	/// MEF type to do default discovery of IGestureExtension instances.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	[System.ComponentModel.Composition.MetadataAttribute]
	public sealed class ComponentsDesignerGestureExtensionAttribute : System.ComponentModel.Composition.ExportAttribute
	{
		/// <summary>		
		/// Default constructor.
		/// </summary>
		public ComponentsDesignerGestureExtensionAttribute()
			: base (typeof(IGestureExtension))
		{
		}

		/// <summary>
		/// Diagram extension filter metadata.
		/// </summary>
		public object ComponentsDesignerExtensionFilter{ [System.Diagnostics.DebuggerStepThrough] get { return null; }}
	}
	#endregion
	
    #region ComponentsDesignerCommandExtensionAttribute Class

    /// <summary>
	/// MEF type to do default discovery of ICommandExtension instances.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	[System.ComponentModel.Composition.MetadataAttribute]
	public sealed class ComponentsDesignerCommandExtensionAttribute : System.ComponentModel.Composition.ExportAttribute
	{
		/// <summary>		
		/// Default constructor.
		/// </summary>
		public ComponentsDesignerCommandExtensionAttribute()
			: base (typeof(ICommandExtension))
		{
			
		}

		/// <summary>
		/// Diagram extension filter metadata.
		/// </summary>
		public object ComponentsDesignerExtensionFilter{ [System.Diagnostics.DebuggerStepThrough] get { return null; }}
	}
	#endregion
	
    #region ComponentsDesignerValidationExtensionAttribute Class

	/// <summary>
	/// MEF type to do default discovery of VisualStudio.Modeling validation extensions.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	[System.ComponentModel.Composition.MetadataAttribute]
	public sealed class ComponentsDesignerValidationExtensionAttribute : System.ComponentModel.Composition.ExportAttribute
	{
		/// <summary>		
		/// Default constructor.
		/// </summary>
		public ComponentsDesignerValidationExtensionAttribute()
			: base (typeof(System.Action<global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext, Object>))
		{
			
		}

		/// <summary>
		/// Diagram extension filter metadata.
		/// </summary>
		public object ComponentsDesignerExtensionFilter{ [System.Diagnostics.DebuggerStepThrough] get { return null; }}
	}
	#endregion
}
