/*
 * Gathers what is known about one XML element: its syntax-tree node, the range of its start-tag
 * name, an optional end-tag range, its attributes and the namespace declarations it carries. Name
 * and NamespacePrefix split a qualified name the way attribute names are split, at the first
 * separator string looked up as 4965. Both prefer an explicitly set PrefixedName over the
 * start-tag text.
 */
namespace App.Schema {
using System;
using System.Collections.Generic;
using System.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text;
using Localization;

class ElementInfo {

    private IAstNode astNode;
    private IList<AttributeInfo> attributeInfos;
    private TextSnapshotRange? endTagSnapshotRange;
    private IDictionary<string, string> namespacesByPrefix;
    private string prefixedName;
    private TextSnapshotRange startTagNameSnapshotRange;

    /// <summary>
    /// The two collections are created here and their setters are private, so Attributes and
    /// NamespaceDeclarations are never null after construction; callers fill them in place.
    /// </summary>
    public ElementInfo() {
        Attributes = new List<AttributeInfo>();
        NamespaceDeclarations = new Dictionary<string, string>();
    }

    public IAstNode AstNode {
        get { return astNode; }
        set { astNode = value; }
    }

    public IList<AttributeInfo> Attributes {
        get { return attributeInfos; }
        private set { attributeInfos = value; }
    }

    /// <summary>
    /// Gets the <see cref="TextSnapshotRange"/> over the XML tag's end name.
    /// </summary>
    /// <value>The <see cref="TextSnapshotRange"/> over the XML tag's end name.</value>
    public TextSnapshotRange? EndTagSnapshotRange {
        get { return endTagSnapshotRange; }
        set { endTagSnapshotRange = value; }
    }

    /// <summary>
    /// PrefixedName wins whenever it is non-null, even if it differs from the text under
    /// StartTagNameSnapshotRange. Only the trimmed part after the first separator is returned, or
    /// null for empty text.
    /// </summary>
    public string Name {
        get {
            var fullName = PrefixedName ?? StartTagNameSnapshotRange.Text;
            if (string.IsNullOrEmpty(fullName)) return null;

            var index = fullName.IndexOf(StringLookup.GetString(4965), StringComparison.Ordinal);
            if (index != -1) {
                return fullName.Substring(index + 1).Trim();
            }
            return fullName.Trim();
        }
    }

    public IDictionary<string, string> NamespaceDeclarations {
        get { return namespacesByPrefix; }
        private set { namespacesByPrefix = value; }
    }

    /// <summary>
    /// Mirrors Name: returns the trimmed part before the first separator, or null when there is no
    /// separator or no text.
    /// </summary>
    public string NamespacePrefix {
        get {
            var fullName = PrefixedName ?? StartTagNameSnapshotRange.Text;
            if (string.IsNullOrEmpty(fullName)) return null;

            var index = fullName.IndexOf(StringLookup.GetString(4965), StringComparison.Ordinal);
            if (index != -1) {
                return fullName.Substring(0, index).Trim();
            }
            return null;
        }
    }

    public string PrefixedName {
        get { return prefixedName; }
        set { prefixedName = value; }
    }

    /// <summary>
    /// Gets or sets the <see cref="TextSnapshotRange"/> over the XML opening tag's name.
    /// </summary>
    /// <value>The <see cref="TextSnapshotRange"/> over the XML opening tag's name.</value>
    public TextSnapshotRange StartTagNameSnapshotRange {
        get { return startTagNameSnapshotRange; }
        set { startTagNameSnapshotRange = value; }
    }

    /// <summary>
    /// A null Name is concatenated as an empty string.
    /// </summary>
    public override string ToString() {
        return "Element: " + Name + "{{{can't uniquely distinguish right now}}}";
    }
}
}
