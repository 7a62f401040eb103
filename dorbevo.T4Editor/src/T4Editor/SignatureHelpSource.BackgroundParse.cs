using System;
using System.Threading;
using Microsoft.VisualStudio.Shell;

namespace T4Editor
{
    partial class SignatureHelpSource
    {
        private sealed partial class TriggerState
        {
            /// <summary>
            /// Waits until the parse catches up with the trigger's snapshot, then has the session
            /// ask again on the UI thread, now with the real signatures.
            /// </summary>
            public void ParseInBackground()
            {
                while (!SignatureHelpUtilities.IsParseCurrent(TriggerPoint.Snapshot) && !Session.IsDismissed)
                    Thread.Sleep(25);
                if (!Session.IsDismissed)
                    ThreadHelper.Generic.Invoke(new Action(Session.Recalculate));
            }
        }
    }
}
