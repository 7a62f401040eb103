/*
 * Inspects a .NET assembly inside the separate AppDomain that AssemblyLoading creates and returns
 * its reflection model as serialized bytes. It looks for the assembly by path among the normal
 * loaded assemblies, then among the reflection-only ones, and otherwise loads it reflection-only.
 * It then builds a BinaryAssembly from it and serializes that through BinaryAssemblySerializer.
 */
namespace AssemblyHost
{
    using System;

    internal class AssemblyInspector : MarshalByRefObject
    {
        /// <summary>
        /// Returning null gives the remoting lease no expiry, so the caller's proxy stays usable
        /// between calls.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public byte[] LoadAssemblyBytes(string fileName, Microsoft.VisualStudio.TextTemplating.VSHost.ITextTemplatingComponents TTC)
        {
            System.Reflection.Assembly assembly = null;
            AppDomain.CurrentDomain.AssemblyResolve += this.OnAssemblyResolve;
            // Dynamic assemblies are skipped because they have no file Location. The paths are
            // compared ignoring case.
            foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                if (!asm.IsDynamic && asm.Location.ToLowerInvariant() == fileName.ToLowerInvariant()) { assembly = asm; break; }

            if (assembly == null)
                foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies())
                    if (!asm.IsDynamic && asm.Location.ToLowerInvariant() == fileName.ToLowerInvariant()) { assembly = asm; break; }

            // A reflection-only load reads metadata without running any of the assembly's code.
            if (assembly == null)
                assembly = System.Reflection.Assembly.ReflectionOnlyLoadFrom(fileName);

            var assemblyName = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.AssemblyName.ParseFullName(assembly.FullName);
            var metadata = new ReflectionModel.AssemblyMetadata(fileName);

            var binaryAssembly = new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.BinaryAssembly(assembly, assemblyName, metadata, TTC);
            AppDomain.CurrentDomain.AssemblyResolve -= this.OnAssemblyResolve;

            byte[] assemblyBytes = null;
            // Null is returned when the model had load errors, and AssemblyLoading treats that as
            // failure.
            if (!binaryAssembly.HasLoadErrors)
            {
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.BinaryAssemblySerializer serializer = new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.BinaryAssemblySerializer();
                using var stream = new System.IO.MemoryStream();
                serializer.SaveToStream(binaryAssembly, stream, false);
                assemblyBytes = stream.ToArray();
            }

            return assemblyBytes;
        }

        /// <summary>
        /// Declines every resolution request by returning null.
        /// </summary>
        private System.Reflection.Assembly OnAssemblyResolve(object sender, ResolveEventArgs args) => null;
    }
}
