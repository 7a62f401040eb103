/*
 * MEF export attribute that registers a class under the IGestureExtension contract. Marking it as
 * a metadata attribute turns its UseCasesExtensionFilter property into a metadata entry whose
 * value is always null.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using dorbevo.Modelling.UseCases.ExtensionEnablement;
 
namespace dorbevo.Modelling.UseCases.ExtensionEnablement
{
    #region Gesture Attribute
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public sealed class UseCasesGestureExtensionAttribute : ExportAttribute
    {
        /// <summary>
        /// The contract type is fixed here, so users of the attribute cannot pick a different
        /// contract.
        /// </summary>
        public UseCasesGestureExtensionAttribute() : base(typeof(IGestureExtension)) { }
        public object UseCasesExtensionFilter
        { 
            [DebuggerStepThrough]
            get { return null; }
        }
    }
    #endregion
}
