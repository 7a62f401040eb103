/*
 * A set of schema element definitions, deduplicated by the default equality comparer, labeled with
 * the qualified name given to the constructor.
 */
namespace App.Schema {
    using System.Collections.Generic;
    using System.Xml.Schema;
    
    partial class SchemaElementSet : HashSet<XmlSchemaElement> {
        private System.Xml.XmlQualifiedName qualifiedName;

        public SchemaElementSet(System.Xml.XmlQualifiedName qualifiedName) {
            QualifiedName = qualifiedName;
        }
    }
}
