/*
 * Decides whether a namespace URI is allowed by an XML Schema wildcard namespace list. The
 * constructor classifies the list once as any, other or an enumerated set, and stores the relevant
 * URIs in a set that Allows then checks.
 */
namespace App.Schema {
    using System.Collections.Generic;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    partial class WildcardConstraint {
        private const string Wildcard = "##any";
        private const string OtherWildcard = "##other";
        private const string LocalWildcard = "##local";
        private const string TargetNamespaceWildcard = "##targetNamespace";

        private readonly HashSet<string> _namespaces = new HashSet<string>();

        /// <summary>
        /// Both inputs are trimmed and null becomes empty, so an empty or whitespace-only list
        /// means any namespace, the same as "##any". "##other" is recognised only as the entire
        /// list; mixed with other tokens it lands in the enumerated branch and is stored as an
        /// ordinary URI.
        /// </summary>
        public WildcardConstraint(string namespaces, string targetNamespace) {
            // normalize
            namespaces = (namespaces ?? "").Trim();
            targetNamespace = (targetNamespace ?? "").Trim();

            if (namespaces.Length == 0 || namespaces == Wildcard) {
                Type = WildcardKind.Any;
            }
            else if (namespaces == OtherWildcard) {
                Type = WildcardKind.Other;
                // For "##other" the set holds only the target namespace, which is empty when none
                // was given, so Allows then rejects exactly that one value.
                _namespaces.Add(targetNamespace);
            }
            else {
                Type = WildcardKind.Enumerated;

                var uris = SplitTokenList(namespaces);
                if (uris != null) {
                    foreach (var uri in uris) {
                        // translate wildcards, if any
                        switch (uri) {
                            // "##local" is stored as the empty string, so it shares an entry with
                            // an empty target namespace. The HashSet drops duplicates, so
                            // "##targetNamespace urn:a" with target "urn:a" leaves one entry.
                            case LocalWildcard: _namespaces.Add(string.Empty); break;
                            case TargetNamespaceWildcard: _namespaces.Add(targetNamespace); break;
                            default: _namespaces.Add(uri); break;
                        }
                    }
                }
            }
        }

        private WildcardKind Type { get; set; }

        /// <summary>
        /// Any accepts every value; Other accepts anything not in the set; Enumerated accepts only
        /// members, compared with ordinal string equality.
        /// </summary>
        public bool Allows(string ns) {
            switch (Type) {
                case WildcardKind.Any:
                    return true;
                case WildcardKind.Other:
                    return !_namespaces.Contains(ns);
            }
            return _namespaces.Contains(ns);
        }

        private enum WildcardKind {
            Any = 0, Other = 1, Enumerated = 2,
        }
    }
}
