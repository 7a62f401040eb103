/*
 * MEF export attribute for methods rather than classes, exported as an Action<ValidationContext,
 * object>. A marked method must therefore match that delegate shape. Its UseCasesExtensionFilter
 * property becomes a metadata entry whose value is always null.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling.Validation;
using dorbevo.Modelling.UseCases.ExtensionEnablement;
 
namespace dorbevo.Modelling.UseCases.ExtensionEnablement
{
    #region Validation Filter Attribute
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    [MetadataAttribute]
    public sealed class UseCasesValidationExtensionAttribute : ExportAttribute
    {
        public UseCasesValidationExtensionAttribute() : base(typeof(Action<ValidationContext, object>)) { } 
        public object UseCasesExtensionFilter
        { 
            [DebuggerStepThrough]
            get { return null; } 
        }
    }
    #endregion
}
