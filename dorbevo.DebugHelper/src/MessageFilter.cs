/*
 * This class installs a COM message filter on the calling thread, so that calls to an automation
 * server that come back busy are retried instead of failing. Register installs a new instance, and
 * Revoke removes it by registering null; each Register should be paired with a Revoke on the same
 * thread.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;
using EnvDTE;

namespace dorbevo.DebugHelper
{
    public class MessageFilter : IOleMessageFilter
    {
        // Class containing the IOleMessageFilter
        // thread error-handling functions.

        // Start the filter.
        public static void Register()
        {
            IOleMessageFilter newFilter = new MessageFilter();
            IOleMessageFilter oldFilter = null;
            CoRegisterMessageFilter(newFilter, out oldFilter);
        }

        // Done with the filter, close it.
        public static void Revoke()
        {
            IOleMessageFilter oldFilter = null;
            CoRegisterMessageFilter(null, out oldFilter);
        }

        int IOleMessageFilter.HandleInComingCall(
                int dwCallType, IntPtr hTaskCaller,
                int dwTickCount, IntPtr lpInterfaceInfo)
        {
            // Returning 0 accepts every incoming call.
            return 0;
        }

        int IOleMessageFilter.RetryRejectedCall(
                IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
        {
            // Type 2 means the callee is busy and asks to retry later; a return value below 100
            // makes COM retry immediately, while -1 cancels the call for any other kind of
            // rejection.
            if (dwRejectType == 2)
            {
                return 99;
            }

            return -1;
        }

        int IOleMessageFilter.MessagePending(IntPtr hTaskCallee,
                int dwTickCount, int dwPendingType)
        {
            // Call is still being processed, continue waiting.
            return 2;
        }

        [DllImport("Ole32.dll")]
        private static extern int CoRegisterMessageFilter(
            IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);
    }
}
