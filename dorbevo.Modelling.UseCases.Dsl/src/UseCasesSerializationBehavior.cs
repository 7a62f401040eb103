#region Serialization Behavior Class

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Serialization Behavior for UseCases.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("DSL Tools", "2.0.0.0")]
	public sealed class UseCasesSerializationBehavior : UseCasesSerializationBehaviorBase
	{
		#region Constructor, domain model reflection

		private static UseCasesSerializationBehavior instance;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static UseCasesSerializationBehavior Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new UseCasesSerializationBehavior();
				}
				return instance;
			}
		}

		private UseCasesSerializationBehavior() : base()
		{
		}
		#endregion
	}
	#endregion
}
