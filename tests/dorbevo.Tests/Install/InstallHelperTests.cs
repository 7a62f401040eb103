using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace dorbevo.Tests.Install
{
    public class InstallHelperTests
    {
        private static void RunInstallHelper(string arguments)
        {
            // The helper is taken from the test assembly's folder and its path is quoted so spaces
            // survive. UseShellExecute must be false for EnvironmentVariables to apply.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(InstallHelperTests).Assembly.Location), "InstallHelper.exe") + "\" " + arguments) { UseShellExecute = false };
            // MONO_IOMAP=all lets Mono ignore letter case and backslashes in the helper's paths.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // The 60-second limit makes a hung helper fail the test.
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
            }
        }

        [Fact]
        public void InstallAsksTheIdeToInstallTheTemplates()
        {
            // The trailing "/" lets subfolders be built by plain concatenation.
            string vs = Path.Combine(Path.GetTempPath(), "ih-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(vs + "Common7/IDE");
            // This devenv.exe is a shell script that writes its arguments to "asked" beside
            // itself, so the test can see what the helper passed.
            File.WriteAllText(vs + "Common7/IDE/devenv.exe", "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/asked\"\n");
            Process.Start("chmod", "+x " + vs + "Common7/IDE/devenv.exe").WaitForExit();

            // The argument is one quoted string of fields separated by " | "; the first field is
            // the IDE folder.
            RunInstallHelper("install \"" + vs + " | /x | true | false | Pro\"");

            // The trailing "\n" comes from echo.
            Assert.Equal("/InstallVSTemplates\n", File.ReadAllText(vs + "Common7/IDE/asked"));
            Directory.Delete(vs, true);
        }

        [Fact]
        public void UninstallDeletesTheProductsItemTemplateFoldersAndKeepsOthers()
        {
            string vs = Path.Combine(Path.GetTempPath(), "ih-" + Guid.NewGuid().ToString("N")) + "/";
            // Only folders whose last part is exactly a product name are removed.
            // "ItemTemplates/Web/dorbevo" checks that a shared prefix is not enough. "sub" makes
            // each folder non-empty, so removal has to be recursive.
            string[] removed = { "ItemTemplates/CSharp/Code/dorbevo T4 Editor", "ItemTemplates/Web/dorbevo modeling tools", "ItemTemplates/VisualBasic/dorbevo T4 Editor" };
            string[] kept = { "ItemTemplates/CSharp/Code/Other", "ItemTemplates/Web/dorbevo" };
            foreach (string dir in removed) Directory.CreateDirectory(vs + dir + "/sub");
            foreach (string dir in kept) Directory.CreateDirectory(vs + dir);

            // Uninstall also gets the folder through this registry value. The finally block
            // removes it so later tests never see it.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\VisualStudio\10.0"))
                key.SetValue("InstallDir", vs);
            try
            {
                RunInstallHelper("uninstall \"" + vs + " | /x\"");
                foreach (string dir in removed) Assert.False(Directory.Exists(vs + dir), dir);
                foreach (string dir in kept) Assert.True(Directory.Exists(vs + dir), dir);
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\10.0", true))
                    key.DeleteValue("InstallDir", false);
                Directory.Delete(vs, true);
            }
        }

        [Fact]
        public void UninstallWithoutACSharpFolderStillDeletesTheOtherTemplateFolders()
        {
            string vs = Path.Combine(Path.GetTempPath(), "ih-" + Guid.NewGuid().ToString("N")) + "/";
            // Only a VisualBasic folder exists, which checks that a missing CSharp folder does not
            // stop the rest.
            Directory.CreateDirectory(vs + "ItemTemplates/VisualBasic/dorbevo T4 Editor");

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\VisualStudio\10.0"))
                key.SetValue("InstallDir", vs);
            try
            {
                RunInstallHelper("uninstall \"" + vs + " | /x\"");
                Assert.False(Directory.Exists(vs + "ItemTemplates/VisualBasic/dorbevo T4 Editor"));
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\10.0", true))
                    key.DeleteValue("InstallDir", false);
                Directory.Delete(vs, true);
            }
        }
    }
}
