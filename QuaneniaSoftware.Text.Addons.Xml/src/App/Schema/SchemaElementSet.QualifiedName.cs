/*
 * Adds to the set of XML schema elements a qualified name that only the class's own code can
 * assign.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;

namespace App.Schema
{
    internal partial class SchemaElementSet : HashSet<XmlSchemaElement>
    {
        #region Public Properties

        /// <summary>
        /// Stays null until the class's own code assigns it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public System.Xml.XmlQualifiedName QualifiedName { get; private set; }

        #endregion
    }
}
