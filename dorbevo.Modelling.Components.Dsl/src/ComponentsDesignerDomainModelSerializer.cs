using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Saves and Loads a <see cref="ComponentsDesignerDomainModel"/> <see cref="DomainModel"/> file.
	/// </summary>
	#region MEF Export
	[System.ComponentModel.Composition.Export(typeof(IDomainModelSerializer))]
	#endregion
	#region DomainModelSerializer Attribute class
	[DomainModelSerializerAttribute(typeof(ComponentsDesignerDomainModel), "http://www.modeling-tools.example/dsltools/Components", "tacmpt")]
	#endregion
    public class ComponentsDesignerDomainModelSerializer : ComponentsDesignerDomainModelSerializerBase
    {

    }
}
