using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	#region Domain-specific API for domain relationship dratenix.Dsl.PersistentObjectBaseHasMethods

	/// <summary>
	/// The element link dratenix.Dsl.PersistentObjectBaseHasMethods represents the domain relationship PersistentObjectBaseHasMethods.
	/// Domain Specific API for the dratenix.Dsl.PersistentObjectBaseHasMethods.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("738f26f3-7a53-47f1-9756-e53c458e4fa5")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasMethods.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasMethods.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public partial class PersistentObjectBaseHasMethods : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
	}
	#endregion // Domain-specific API for domain relationship dratenix.Dsl.PersistentObjectBaseHasMethods
}
