/*
 * Holds constant GUID strings for the package, command set and tool window, and parses PackageGuid
 * at type load; a resolved string that is not a valid GUID makes that load fail.
 */
using Support;
using System;

namespace Controls
{
    internal static class EditorGuids
    {
        internal const string PackageGuidText = "78a4ede6-8f63-44f2-804e-65f770e709e1";

        internal const string CommandSetGuidText = "83fa4dc2-61ec-47af-b0ca-50cad3caf049";

        internal const string ToolWindowGuidText = "8f167ce3-b6b9-446c-9c22-7da52a102d41";

        internal static readonly Guid PackageGuid = new Guid(StringResolver.ResolveString(101711));
    }
}
