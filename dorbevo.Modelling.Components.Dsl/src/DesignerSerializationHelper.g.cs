namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Use this helper to serialize a ComponentsDesignerDomainModel.
	/// </summary>
	public sealed class ComponentsDesignerSerializationHelper : ComponentsDesignerSerializationHelperBase
	{
		private static ComponentsDesignerSerializationHelper instance;
		private ComponentsDesignerSerializationHelper()
		{
		}
		/// <summary>
		/// Lazily constructed singleton instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public static ComponentsDesignerSerializationHelper Instance
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return instance ?? (instance = new ComponentsDesignerSerializationHelper());
			}
		}
	}
}
