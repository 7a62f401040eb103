namespace dratenix.Dsl
{
	/// <summary>
	/// The visual shape used to represent the root element with the diagram. Compartment shapes can also have one or more root
	/// element shapes to which the compartments belong.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("be68d3e7-b4f1-4f38-99c9-f09301501a79")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentRootObjectShape.Description", typeof(dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentRootObjectShape.DisplayName", typeof(dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[global::System.CLSCompliant(true)]
	public partial class PersistentRootObjectShape : Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape
	{
	}
}
