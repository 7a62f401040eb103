/*
 * Collects XML schema elements as a set, holding each at most once, with a qualified name only
 * this class can assign.
 */
#define CODE_ANALYSIS

using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml;
using System.Xml.XPath;
using System.Runtime.ExceptionServices;
using System.Diagnostics.CodeAnalysis;

namespace App.Schema
{
    class SchemaElementSet : HashSet<XmlSchemaElement>
    {
        /// <summary>
        /// This attribute is only kept in the build because CODE_ANALYSIS is defined at the top of
        /// the file.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public XmlQualifiedName QualifiedName { get; private set; }
    }
}
