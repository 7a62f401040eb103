using System;
using System.Globalization;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Saves and Loads a ComponentsDesignerDomainModel Domain Model file.
	/// </summary>
	public abstract class ComponentsDesignerDomainModelSerializerBase : IDomainModelSerializer
	{
		#region IDomainModelSerializer implementation
		/// <summary>
		/// Gets the namespace of the serialized XML Schema.
		/// </summary>
        public virtual string DomainModelNamespace
        {
            // This namespace is the one reported to the host for the serialized schema. It is
            // virtual, so a subclass can replace it.
            get { return @"http://www.dorbevoarchitect.com/dsltools/Components"; }
        }

		/// <summary>
		/// <para>Gets a Boolean value that indicates whether the Domain Model can be serialized.</para> 
		/// </summary>
		/// <value>
		/// <para><see langword="true"/> in all cases</para>
		/// </value>
        public virtual bool IsSerializable
        {
			get
			{
				// Always true, so the host never skips this model when saving. It is virtual so a
				// subclass can disable serialization.
				return true;
			}
        } 

		/// <summary>
		/// <para>Gets the <see cref="T:Type"/> of the <see cref="T:DomainModel"/> that is loaded and saved by the class that implements this interface.</para>
		/// </summary>
		/// <value>
		/// <para>The type of the domain model handled by this serializer.</para>
		/// </value>
        public virtual Type DomainModelType
        {
            // The host compares this type with the domain model it is handling to decide whether
            // this serializer applies.
            get { return typeof(ComponentsDesignerDomainModel); }
        }

		/// <summary>
		/// <para>Gets the file extension for instances of <see cref="ComponentsDesignerDomainModel"/> elements.</para> 
		/// </summary>
		/// <value>
		/// <para>The file extension for this Domain Model.</para>
		/// </value>
        public string ModelFileExtension
		{
			get 
			{ 
				// This is returned without a leading dot. It has to stay the same as the extension
				// given in the DomainModelSerializer attribute on the exported subclass, or saved
				// files will not map back to this serializer.
				return @"tacmpt";
			}
        }

		/// <summary>
		/// <para>Saves a <see cref="T:ModelRoot"/> to a file.</para> 
		/// </summary>
		/// <param name="serializationResult"> A <see cref="T:SerializationResult"/> that is a collection of fatal errors and messages that occurred when serializing the model.</param>
		/// <param name="modelRoot"><see cref="ModelElement"/> representing your model root.</param>
		/// <param name="fileName"> The path to the model file.</param>
		/// <param name="encoding">The <see cref="T:System.Text.Encoding"/> class used to write the file.</param>
		/// <exception cref="ArgumentNullException"><para><paramref name="serializationResult"/> is <see langword="null"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="modelRoot"/> is <see langword="null"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="fileName"/> is <see langword="null"/> or an empty <see cref="T:System.String"/>.</para> 
		/// </exception>
		/// <exception cref="ArgumentException">The <paramref name="modelRoot"/> is not of the type or derived type as specified in the DomainModelSerializerAttribute.</exception>
        public void SaveModel(SerializationResult serializationResult, ModelElement modelRoot, string fileName, System.Text.Encoding encoding)
        {
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (modelRoot == null)
			{
				throw new ArgumentNullException("modelRoot");
			}
			// An empty path is reported as ArgumentNullException too, which matches the documented
			// contract for fileName.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			// Using "as" accepts ComponentModel and any derived type. Any other root becomes an
			// ArgumentException here rather than an InvalidCastException inside the helper. This
			// test runs after the null check, so modelRoot.GetType() below cannot throw.
			ComponentModel model = modelRoot as ComponentModel;
			if (model == null)
			{
                // The message is a resource format string filled with the runtime type name of the
                // rejected root. It is formatted in the current UI culture because it is shown to
                // the user.
                string errorMessage = String.Format(CultureInfo.CurrentCulture, ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ArgumentExceptionTypeMismatch"), modelRoot.GetType().ToString());
				throw new ArgumentException(errorMessage, "modelRoot");
			}
			// The encoding is passed on unchecked, and the final argument is always true for saves
			// made through this serializer.
			ComponentsDesignerSerializationHelper.Instance.SaveModel(serializationResult, model, fileName, encoding, true);
        } 

		/// <summary>
		/// <para>Loads a <see cref="T:ModelRoot"/> and <see cref="T:Diagram"/> from a file.</para> 
		/// </summary>
        /// <param name="serializationResult">A <see cref="T:SerializationResult"/> that is a collection of fatal errors and messages that occurred when serializing the model.</param>
		/// <param name="modelPartition">The <see cref="Partition"/> in which the newly loaded elements should be stored.</param>
		/// <param name="modelFileName">The path of the model storage file.</param>
		/// <param name="diagramPartition">The <see cref="Partition"/> in which the newly loaded diagram elements should be stored.</param>
		/// <param name="diagramFileName">The path of the diagram storage file.</param>
		/// <param name="serializerLocator"> A <see cref="T:ISerializerLocator"/> that provides a method of accessing references to domain model files.</param>
		/// <returns>The <see cref="ModelElement"/> that was loaded.</returns>
		/// <exception cref="ArgumentNullException"><para><paramref name="serializationResult"/> is <see langword="null"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="modelPartition"/> is <see langword="null"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="modelFileName"/> is <see langword="null"/> or an empty <see cref="T:System.String"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="diagramPartition"/> is <see langword="null"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="diagramFileName"/> is <see langword="null"/> or an empty <see cref="T:System.String"/>.</para>
		/// </exception>        
		public ModelElement LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISerializerLocator serializerLocator)
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (modelPartition == null)
			{
				throw new ArgumentNullException("modelPartition");
			}
			// Both file names must be non-empty, because the model and the diagram are always
			// loaded as a pair from separate files.
			if (string.IsNullOrEmpty(modelFileName))
			{
				throw new ArgumentNullException("modelFileName");
			}
			if (diagramPartition == null) 
			{
				throw new ArgumentNullException("diagramPartition");
			}
			if (string.IsNullOrEmpty(diagramFileName)) 
			{
				throw new ArgumentNullException("diagramFileName");
			}
			// The two nulls fill optional helper arguments that this serializer never supplies.
			// serializerLocator is passed on without a null check, so callers may hand in null and
			// the helper decides how to treat it.
			return ComponentsDesignerSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, modelPartition, modelFileName, diagramPartition, diagramFileName, null, null, serializerLocator);
        } 

		/// <summary>
		/// <para>Saves a <see cref="T:ModelRoot"/> and <see cref="T:Diagram"/> to a file.</para> 
		/// </summary>
		/// <param name="serializationResult"> A <see cref="T:SerializationResult"/> that is a collection of fatal errors and messages that occurred when serializing the model.</param>
		/// <param name="modelRoot"> Top level <see cref="T:ModelElement"/> representing the model.</param>
		/// <param name="modelFileName">The path of the model storage file.</param>
		/// <param name="diagram"> The <see cref="T:ModelElement"/> representing the instance of <see cref="ComponentDiagram"/> to save.</param>
		/// <param name="diagramFileName">The path of the diagram storage file.</param>
		/// <param name="encoding">The <see cref="T:System.Text.Encoding"/> class used to write the file.</param>
		/// <exception cref="ArgumentNullException"><para><paramref name="serializationResult"/> is <see langword="null"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="modelRoot"/> is <see langword="null"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="modelFileName"/> is <see langword="null"/> or an empty <see cref="T:System.String"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="diagram"/> is <see langword="null"/>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="diagramFileName"/> is <see langword="null"/> or an empty <see cref="T:System.String"/>.</para>
		/// </exception>
		/// <exception cref="ArgumentException"><para>The <paramref name="modelRoot"/> is not of the type or derived type as specified in the DomainModelSerializerAttribute.</para>
		/// <para>- or -</para>
		/// <para>The <paramref name="diagram"/> is not of the type or derived type <see cref="ComponentDiagram"/>.</para>
		/// </exception>
        public void SaveModelAndDiagram(SerializationResult serializationResult, ModelElement modelRoot, string modelFileName, ModelElement diagram, string diagramFileName, Encoding encoding) 
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (modelRoot == null)
			{
				throw new ArgumentNullException("modelRoot");
			}
			if (string.IsNullOrEmpty(modelFileName))
			{
				throw new ArgumentNullException("modelFileName");
			}
			if (diagram == null)
			{
				throw new ArgumentNullException("diagram");
			}
			if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}
			// The model type is checked before the diagram type, so when both arguments are wrong
			// only the modelRoot error is reported.
			ComponentModel model = modelRoot as ComponentModel;
			if (model == null)
			{
				String errorMessage = String.Format(CultureInfo.CurrentCulture, ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ArgumentExceptionTypeMismatch"), modelRoot.GetType().ToString());
				throw new ArgumentException(errorMessage, "modelRoot");
			}

			// A diagram of any other shape type is rejected even when the model root is valid, so
			// nothing is written unless both checks pass.
			ComponentDiagram diagramToSerialize = diagram as ComponentDiagram;
			if (diagramToSerialize == null)
			{
				String errorMessage = String.Format(CultureInfo.CurrentCulture, ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ArgumentExceptionDiagramTypeMismatch"),diagram.GetType().ToString());
				throw new ArgumentException(errorMessage, "diagram");
			}
			// The trailing true matches the flag used in SaveModel, so both save paths call the
			// helper the same way.
			ComponentsDesignerSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, model, modelFileName, diagramToSerialize, diagramFileName, encoding, true);
			
		} 
		#endregion

		/// <summary>
		/// The constructor is protected because this class is abstract. Only the exported subclass
		/// is created by the composition container.
		/// </summary>
		protected ComponentsDesignerDomainModelSerializerBase()
		{
		}
	}
}
