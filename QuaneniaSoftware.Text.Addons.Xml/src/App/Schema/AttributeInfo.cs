/*
 * Holds the source range of one XML attribute's name and splits that range's text into a namespace
 * prefix and a local name at the first occurrence of the separator string looked up as 4965.
 */
namespace App.Schema {
using System;
using System.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text;
using Localization;

class AttributeInfo {
    private TextSnapshotRange nameRange;
    /// <summary>
    /// Returns what follows the first separator, trimmed, or the whole trimmed text when there is
    /// no separator; empty or null text gives null. The code skips exactly one character past the
    /// match, so text made of " ns", the separator and "id " yields "id".
    /// </summary>
    public string Name {
        get {
            var fullName = NameSnapshotRange.Text;
            if (string.IsNullOrEmpty(fullName)) return null;

            var index = fullName.IndexOf(StringLookup.GetString(4965), StringComparison.Ordinal);
            if (index != -1) {
                return fullName.Substring(index + 1).Trim();
            }
            return fullName.Trim();
        }
    }

    public TextSnapshotRange NameSnapshotRange {
        get { return nameRange; }
        set { nameRange = value; }
    }

    /// <summary>
    /// Returns the trimmed text before the first separator, so the example above yields "ns"; text
    /// without a separator has no prefix and gives null.
    /// </summary>
    public string NamespacePrefix {
        get {
            var fullName = NameSnapshotRange.Text;
            if (string.IsNullOrEmpty(fullName)) return null;

            var index = fullName.IndexOf(StringLookup.GetString(4965), StringComparison.Ordinal);
            if (index != -1) {
                return fullName.Substring(0, index).Trim();
            }
            return null;
        }
    }

    public override string ToString() {
        return "Attribute: " + Name + "{{{can't uniquely distinguish right now}}}";
    }
}
}
