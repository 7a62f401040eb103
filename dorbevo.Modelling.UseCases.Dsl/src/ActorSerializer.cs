namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Domain model XML serializer for DomainClass Actor.
	/// </summary>
	/// <remarks>
	/// The generated XML serializer for Actor is compatible with the Object Management Group (OMG) XML Model Interchange (XMI) specification, version 2.1.
	/// </remarks>
	public partial class ActorSerializer
	{
		/// <summary>
		/// Built once per serializer instance and reused for every actor, so the serializer is not
		/// rebuilt for each element that is written or read.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ExtensiblePropertyInstance>));
		/// <summary>
		/// Holds a serializer for a list of StereoType values; no method of this class calls it.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<StereoType>));

		/// <summary>
		/// Writes the XML representations of the extended properties of the specified element to the specified XML writer.
		/// </summary>
		/// <remarks>
		/// The element's list of ExtensiblePropertyInstance values is serialized to the XML stream as a whole.
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">model element whose extended properties are to be serialized.</param>
		/// <param name="writer">XML write stream to the serialized file.</param>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			
			// The element must implement IExtensiblePropertiesObject, or this cast throws. The
			// whole list is written as one nested XML element inside the actor's start tag.
			this.customExtensiblePropertySerializer.Serialize(writer, ((IExtensiblePropertiesObject)element).GetExtensiblePropertyInstanceValues());

		}

		/// <summary>
		/// Reads the extended properties of the serialized version of the specified element.
		/// </summary>
		/// <remarks>
		/// Reads a list of ExtensiblePropertyInstance values and applies it to the element. If an exception occurs while reading, it is ignored.
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to which the serialized properties are applied.</param>
		/// <param name="reader">Xml read stream from the serialized file.</param>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{					
			List<ExtensiblePropertyInstance> list=null;
			try
			{
				// Any failure here leaves list null, so the element keeps its current extensible
				// properties and loading goes on.
				list = (List<ExtensiblePropertyInstance>)this.customExtensiblePropertySerializer.Deserialize(reader);
				// Skips whitespace after the list, where the XmlSerializer stops. If this call
				// throws, the list read just before is still applied below.
				reader.MoveToContent();
			}
			catch {}



			// When nothing could be read, the element's existing values are not overwritten with
			// an empty list.
			if (list != null)
			{
				((IExtensiblePropertiesObject)element).SetExtensiblePropertyInstanceValues(list);

			}
		
		}
	}

}
