using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace dorbevo.Tests
{
    internal static class TestAssembly
    {
        /// <summary>
        /// The tests run in the test host's own domain (xunit.runner.json), whose base folder is the test host's. It is
        /// pointed at the tests' output, as a program's is at its own folder, so that data files and the domains made
        /// from it (the T4 engine's) find their files. Mono keeps the domain's setup in SetupInformationNoCopy.
        /// </summary>
        [ModuleInitializer]
        internal static void Initialize()
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = Path.GetDirectoryName(typeof(TestAssembly).Assembly.Location) + Path.DirectorySeparatorChar;
        }
    }
}
