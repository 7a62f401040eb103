/*
 * A Visual Studio options page that shows a NotificationControl instead of the default property
 * grid. Every read of Window creates a new control at the origin. Unlike the activation page, it
 * passes no reference to this page. The COM attributes and the fixed GUID let Visual Studio create
 * and identify the page.
 */
using Controls;
using Microsoft.VisualStudio.Shell;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace dorbevo.T4Editor.VSPackage
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("3F5F0324-0D33-44F1-8A88-D34CB750629F")]
    public class T4CacheOptionPage : DialogPage
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override IWin32Window Window
        {
            get
            {
                NotificationControl control = new NotificationControl();
                NotificationControl positioned = control;
                Point location = new Point(0, 0);
                positioned.Location = location;
                return control;
            }
        }
    }
}
