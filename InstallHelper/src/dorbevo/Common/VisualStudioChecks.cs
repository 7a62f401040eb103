using Microsoft.Win32;

namespace dorbevo.Common
{
    /// <summary>
    /// Turns off the IDE's loading of the product's extensions when it is uninstalled.
    /// </summary>
    public static class VisualStudioChecks
    {
        public static void Disable()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\VisualStudio\10.0\ExtensionManager\EnabledExtensions", true))
            {
                if (key == null) return;
                foreach (string name in key.GetValueNames())
                    if (name.StartsWith("dorbevo")) key.DeleteValue(name);
            }
        }
    }
}
