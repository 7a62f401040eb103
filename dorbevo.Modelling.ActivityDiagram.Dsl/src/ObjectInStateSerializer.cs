#pragma warning disable 1591

namespace dorbevo.Modelling.ActivityDiagram
{
	#region ObjectInStateSerializer

	public partial class ObjectInStateSerializer : global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElementSerializer
	{
		
		/// <summary>
		/// Serializes lists of StereoType under the extensible-property XML namespace; both
		/// serializers share that namespace so their elements match on read.
		/// </summary>
		System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), "http://activitydiagram/extensibleproperty" );
		
		System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), "http://activitydiagram/extensibleproperty" ); 
		
		private void WriteExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{			
			// Writes the element's extensible property values as a nested XML list inside the
			// element currently open on the writer.
			// A cast with "as", so an element that does not implement IExtensiblePropertiesObject
			// yields null here and the next call throws.
			IExtensiblePropertiesObject extensiblePropertiesObject = element as IExtensiblePropertiesObject;
			this.customExtensiblePropertySerializer.Serialize(writer, extensiblePropertiesObject.GetExtensiblePropertyInstanceValues());
		}

		/// <summary>
		/// Reads a list of extensible property values at the reader's current position and applies
		/// it to the element only when deserialization succeeds.
		/// </summary>
		private void ReadExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Collections.Generic.List<ExtensiblePropertyInstance> result = null;
			try
			{
				result = (System.Collections.Generic.List<ExtensiblePropertyInstance>)this.customExtensiblePropertySerializer.Deserialize(reader);				
				// Deserialize already steps past the list; this only moves to the next content node,
				// so the caller continues with the next sibling.
				reader.MoveToContent();
			}
			catch
			{
			}
			// Any exception above leaves result null, so a missing or malformed list leaves the
			// element's existing values untouched.
			if (result != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(result);
			}
		}

		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			this.ReadExtensiblePropertyValues(serializationContext, element, reader);
			base.ReadElements(serializationContext, element, reader);
		}
	}
	#endregion // ObjectInStateSerializer

}

#pragma warning restore 1591
