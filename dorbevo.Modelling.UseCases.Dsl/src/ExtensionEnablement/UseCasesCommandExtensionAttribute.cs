/*
 * MEF export attribute that registers a class under the ICommandExtension contract. Because it is
 * also a metadata attribute, its read-only UseCasesExtensionFilter property becomes an export
 * metadata entry whose value is always null.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using dorbevo.Modelling.UseCases.ExtensionEnablement;
 
namespace dorbevo.Modelling.UseCases.ExtensionEnablement
{
    #region Command Attribute
    /// <summary>
    /// AllowMultiple is false, so a class can carry only one of these exports.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public sealed class UseCasesCommandExtensionAttribute : ExportAttribute
    {
        public UseCasesCommandExtensionAttribute() : base(typeof(ICommandExtension)) { }
        public object UseCasesExtensionFilter
        { 
            [DebuggerStepThrough]
            get { return null; }
        }
    }
    #endregion
}
