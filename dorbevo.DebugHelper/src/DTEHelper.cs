/*
 * Looks up a running Visual Studio automation object by process id through the COM Running Object
 * Table, then asks it for an IDorbevoService. _GetRunningObjectTable takes a snapshot of each
 * registered moniker's display name and object. GetVSIDEFromProcessId builds the expected display
 * name and picks the matching entry. GetIDorbevoService wraps that DTE in a ServiceProvider, calls
 * MessageFilter.Register, requests the service and prepares it for the active document before
 * returning it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics.CodeAnalysis;

namespace dorbevo.DebugHelper {
    /// <summary>
    /// A helper class that abstracts away the complexity of accessing the 
    /// Runnin Object Table. 
    /// </summary>
    public static class DTEHelper {
        [DllImport("ole32.dll")]
        private static extern uint GetRunningObjectTable(uint reserved, out IRunningObjectTable pprot);

        [DllImport("ole32.dll")]
        private static extern uint CreateBindCtx(uint reserved, out IBindCtx ppbc);

        private static IDictionary<string, object> _GetRunningObjectTable() {
            var dictionary = new Dictionary<string, object>();

            IRunningObjectTable rot;
            GetRunningObjectTable(0, out rot);

            IEnumMoniker enumMoniker;
            rot.EnumRunning(out enumMoniker);
            enumMoniker.Reset();
            // The one-slot array makes Next fetch one moniker per call; Next returns 0 while it
            // fetched one, so the loop ends when the enumeration runs out.
            IMoniker[] monikers = new IMoniker[1];
            IntPtr noIntPtr = IntPtr.Zero;
            while (enumMoniker.Next(1, monikers, noIntPtr) == 0) {
                IBindCtx bindCtx;
                // Each moniker gets its own bind context, which is released as soon as its display
                // name has been read.
                CreateBindCtx(0, out bindCtx);

                string displayName;
                monikers[0].GetDisplayName(bindCtx, null, out displayName);

                Marshal.ReleaseComObject(bindCtx);

                object comObject;
                rot.GetObject(monikers[0], out comObject);

                // When two entries share a display name, the first object seen is kept and later
                // ones are dropped.
                if (!dictionary.ContainsKey(displayName)) {
                    dictionary.Add(displayName, comObject);
                }
            }

            return dictionary;
        }

        public static EnvDTE.DTE GetVSIDEFromProcessId(int processId) {
            // For process 1234 the key is "!VisualStudio.DTE.11.0:1234"; only entries with exactly
            // this prefix and id can match.
            var dteDisplayName = "!VisualStudio.DTE.11.0:";
            dteDisplayName += processId.ToString();
            var dictionary = _GetRunningObjectTable();
            foreach (var key in dictionary.Keys) {
                if (key == dteDisplayName) {
                    // The as cast gives null when the registered object is not a DTE.
                    return dictionary[key] as EnvDTE.DTE;
                }
            }
            return null;
        }

        public static IDorbevoService GetIDorbevoService(int processId) {
            var dte = GetVSIDEFromProcessId(processId);
            if (dte != null) {
                // The DTE object is cast to the OLE IServiceProvider so that managed code can
                // query Visual Studio services through it.
                Microsoft.VisualStudio.Shell.ServiceProvider sp = new Microsoft.VisualStudio.Shell.ServiceProvider(dte as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
                if (sp != null) {
                    MessageFilter.Register();
                    var service = sp.GetService(typeof(IDorbevoService)) as IDorbevoService;
                    if (service != null) {
                        // The service is initialized only when one is found, and null is returned
                        // unchanged when it is missing.
                        service.InitializeForActiveDocument(dte);
                    }
                    return service;
                }
            }
            return null;
        }
    }
}
