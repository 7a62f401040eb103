/*
 * A Visual Studio options page that shows a ProxyControl instead of the default property grid.
 * Every read of Window builds a new control at the origin and gives it a reference back to this
 * page through OptionsPage. The COM attributes and the fixed GUID let Visual Studio create and
 * identify the page.
 */
using Controls;
using Microsoft.VisualStudio.Shell;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace dorbevo.T4Editor.VSPackage
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("B47F69BA-A459-49D6-A07A-204DC2BD94E5")]
    public class T4ActivationOptionPage : DialogPage
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected override IWin32Window Window
        {
            get
            {
                ProxyControl control = new ProxyControl();
                ProxyControl positioned = control;
                Point location = new Point(0, 0);
                positioned.Location = location;
                control.OptionsPage = this;
                return control;
            }
        }
    }
}
