/*
 * Swaps the DataContractSerializer used by service operations for one whose reference-preservation
 * setting can be switched on, so object graphs with cycles or shared references can be serialized.
 * Either the contract behavior or the attribute, on client or dispatch setup, calls
 * ApplyToOperation for each affected operation. That call replaces the operation's serializer
 * behavior with ConfigurableDataContractBehavior, which carries fixed graph-size and
 * extension-data settings plus the chosen flag. The base class then asks that behavior for
 * serializers through its CreateSerializer overrides.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;

using System.Runtime.Serialization;
using System.Xml;

namespace Behaviors
{
    using dorbevo.TemplateGallery.Serialization;

    /// <summary>
    /// Holds settings copied into every DataContractSerializer it creates; the base class decides
    /// when CreateSerializer is called.
    /// </summary>
    internal class ConfigurableDataContractBehavior : System.ServiceModel.Description.DataContractSerializerOperationBehavior
    {
        /// <summary>
        /// Largest number of objects the serializer will read or write in one graph before failing.
        /// </summary>
        private readonly int maxItemsInObjectGraph;
		private readonly bool ignoreExtensionDataObject;
		/// <summary>
		/// When true, the serializer writes object ids and references instead of repeating each
		/// object, which lets cyclic graphs round-trip.
		/// </summary>
		private readonly bool preserveObjectReferences;

        public ConfigurableDataContractBehavior(OperationDescription operationDescription, int maxItemsInObjectGraph, bool ignoreExtensionDataObject, bool preserveObjectReferences)
            : base(operationDescription)
        {
            this.maxItemsInObjectGraph = maxItemsInObjectGraph;
            this.ignoreExtensionDataObject = ignoreExtensionDataObject;
            this.preserveObjectReferences = preserveObjectReferences;
        }

        /// <summary>
        /// Both overloads build the serializer with the same settings; the final null argument
        /// means no data contract surrogate is used.
        /// </summary>
        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            return new DataContractSerializer(
                type
               , name
               , ns
               , knownTypes //IEnumerable<Type> knownTypes
               , maxItemsInObjectGraph
               , ignoreExtensionDataObject
               , preserveObjectReferences
               , null);

        }

        /// <summary>
        /// Same as the string overload but takes XmlDictionaryString names and namespaces.
        /// </summary>
        public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString xname, XmlDictionaryString xns, IList<Type> knownTypes)
        {
            return new DataContractSerializer(
                type
               , xname
               , xns
               , knownTypes //IEnumerable<Type> knownTypes
               , maxItemsInObjectGraph
               , ignoreExtensionDataObject
               , preserveObjectReferences
               , null);

        }

    }
}


namespace dorbevo.TemplateGallery.Serialization
{
    using Behaviors;

    /// <summary>
    /// Contract-level form: attached to a contract or endpoint, it applies one flag to all of that
    /// contract's operations.
    /// </summary>
    public class CyclicReferencesAwareContractBehavior : IContractBehavior
    {
        /// <summary>
        /// Passed as maxItemsInObjectGraph to every serializer configured here.
        /// </summary>
        private const int MaxItemsInObjectGraph = 65535;
        private const bool IgnoreExtensionDataObject = false;

        /// <summary>
        /// Set once by the constructor and used for both the client and dispatch sides.
        /// </summary>
        private bool on;

        public CyclicReferencesAwareContractBehavior(bool on)
        {
            this.on = on;
        }

        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// Client and dispatch setup rewrite the same ContractDescription operations in the same
        /// way.
        /// </summary>
        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            ApplyToOperations(contractDescription, this.on);
        }

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.DispatchRuntime dispatchRuntime)
        {
            ApplyToOperations(contractDescription, this.on);
        }

        internal static void ApplyToOperations(ContractDescription contractDescription, bool preserveObjectReferences)
        {
            foreach (OperationDescription operation in contractDescription.Operations)
            {
                ApplyToOperation(operation, preserveObjectReferences);
            }
        }

        /// <summary>
        /// Replacement only happens when a Remove succeeds; because || short-circuits, the second
        /// Remove is tried only when no plain DataContractSerializerOperationBehavior was removed.
        /// Running it again on the same operation swaps the earlier configured behavior out, so the
        /// flag from the last call wins. An operation with neither behavior attached keeps its
        /// serializer unchanged.
        /// </summary>
        internal static void ApplyToOperation(OperationDescription operationDescription, bool preserveObjectReferences)
        {
            // remove the default or an earlier customized serializer behavior and add a customized one in its place
            if (operationDescription.Behaviors.Remove(typeof(System.ServiceModel.Description.DataContractSerializerOperationBehavior))
                || operationDescription.Behaviors.Remove(typeof(ConfigurableDataContractBehavior)))
            {
                operationDescription.Behaviors.Add(new ConfigurableDataContractBehavior(operationDescription, MaxItemsInObjectGraph, IgnoreExtensionDataObject, preserveObjectReferences));
            }
        }



        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }
    }

    /// <summary>
    /// Attribute form: on a method it acts as an operation behavior for that one operation, on an
    /// interface as a contract behavior for all of its operations. The constructor's flag reaches
    /// ApplyToOperation through On.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface)]
    public class CyclicReferencesAwareAttribute : System.Attribute, IContractBehavior, IOperationBehavior
    {
        /// <summary>
        /// The constructor always overwrites this initial true.
        /// </summary>
        private readonly bool on = true;

        public CyclicReferencesAwareAttribute(bool on)
        {
            this.on = on;
        }

        public bool On
        {
            get { return this.on; }
        }

        #region IOperationBehavior Members

        void IOperationBehavior.AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        void IOperationBehavior.ApplyClientBehavior(OperationDescription operationDescription, ClientOperation operation)
        {
            // Client and dispatch paths apply the same flag to the single operation.
            CyclicReferencesAwareContractBehavior.ApplyToOperation(operationDescription, this.On);
        }

        void IOperationBehavior.ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation operation)
        {
            CyclicReferencesAwareContractBehavior.ApplyToOperation(operationDescription, this.On);
        }

        void IOperationBehavior.Validate(OperationDescription operationDescription)
        {
        }

        #endregion

        #region IContractBehavior Members

        void IContractBehavior.AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        void IContractBehavior.ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Used when the attribute sits on a service contract interface, covering every
            // operation it declares.
            CyclicReferencesAwareContractBehavior.ApplyToOperations(contractDescription, this.On);
        }

        void IContractBehavior.ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.DispatchRuntime dispatchRuntime)
        {
            CyclicReferencesAwareContractBehavior.ApplyToOperations(contractDescription, this.On);
        }

        void IContractBehavior.Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }

        #endregion
    }
}
