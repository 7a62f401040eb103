namespace App.Schema {
    using System;

    partial class WildcardConstraint {
        // The namespace attribute of a wildcard is a whitespace-separated list of URIs.
        private static string[] SplitTokenList(string value) {
            return value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
