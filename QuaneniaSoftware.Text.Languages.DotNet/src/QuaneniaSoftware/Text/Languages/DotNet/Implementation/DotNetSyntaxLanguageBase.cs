/*
 * Keeps the project assembly's source file collection in step with the documents that use a .NET
 * syntax language. Registering itself as the lifecycle and property-change sinks routes detach,
 * file name and parse data notifications to the virtual On handlers, which take the
 * CompilationUnit from the document's IDotNetParseData AST. Each entry is keyed by the document's
 * file name, or by its unique ID when it has none. The helpers return without change when there is
 * no key, no unit or no IProjectAssembly service, and a unit enters the collection only when parse
 * data changes.
 */
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation
{
    public abstract class DotNetSyntaxLanguageBase : SyntaxLanguage, ICodeDocumentLifecycleEventSink, ICodeDocumentPropertyChangeEventSink
    {
        protected DotNetSyntaxLanguageBase(string key) : base(key)
        {
            // Registering these services is what routes document lifecycle, file name and parse
            // data changes to the handlers below.
            this.RegisterService<ICodeDocumentLifecycleEventSink>(this);
            this.RegisterService<ICodeDocumentPropertyChangeEventSink>(this);
        }

        /// <summary>
        /// Each explicit interface member forwards to a protected virtual handler, so subclasses
        /// change behaviour by overriding the handler.
        /// </summary>
        void ICodeDocumentLifecycleEventSink.NotifyDocumentAttached(ICodeDocument e)
        {
            this.OnDocumentAttached(e);
        }

        void ICodeDocumentLifecycleEventSink.NotifyDocumentDetached(ICodeDocument e)
        {
            this.OnDocumentDetached(e);
        }

        void ICodeDocumentPropertyChangeEventSink.NotifyFileNameChanged(ICodeDocument e, StringPropertyChangedEventArgs a)
        {
            this.OnDocumentFileNameChanged(e, a);
        }

        void ICodeDocumentPropertyChangeEventSink.NotifyParseDataChanged(ICodeDocument e, ParseDataPropertyChangedEventArgs a)
        {
            this.OnDocumentParseDataChanged(e, a);
        }
        /// <summary>
        /// Adds the unit under the given key, and returns without change for an empty key, a null
        /// unit or a missing IProjectAssembly service.
        /// </summary>
        private void __AddCompilationUnitToProjectSources(string fileName, CompilationUnit compilationUnit)
        {
            if (string.IsNullOrEmpty(fileName))
                return;

            if (compilationUnit == null)
                return;

            // The service is looked up on every call, so an assembly registered after construction
            // is still used.
            IProjectAssembly projectAssembly = this.GetService<IProjectAssembly>();
            ISourceFileCollection sourceFiles;
            if (projectAssembly == null)
                return;

            sourceFiles = projectAssembly.SourceFiles;
            sourceFiles.Add(fileName, compilationUnit);
        }

        /// <summary>
        /// Returns the document's file name if there is one or its unique ID.
        /// </summary>
        /// <param name="document">The document to get the file name or unique ID for.</param>
        /// <returns>The document's file name if there is one or its unique ID.</returns>
        private static string __GetDocumentFileNameOrUniqueId(ICodeDocument document)
        {
            if (document == null)
                return null;

            if (!string.IsNullOrEmpty(document.FileName))
                return document.FileName;

            // Both the add path and the remove path use this fallback, so an unnamed document gets
            // the same key each time.
            return document.UniqueId.ToString();
        }

        /// <summary>
        /// Removes the document from the project source of file names to compilation units.
        /// </summary>
        /// <param name="fileName">The file name to remove.</param>
        private void __RemoveDocumentFromProjectSources(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return;

            IProjectAssembly projectAssembly = this.GetService<IProjectAssembly>();
            ISourceFileCollection sourceFiles;
            if (projectAssembly == null)
                return;

            sourceFiles = projectAssembly.SourceFiles;
            sourceFiles.Remove(fileName);
        }

        /// <summary>
        /// Adds nothing on attach; the document reaches the collection on its next parse data
        /// change.
        /// </summary>
        protected virtual void OnDocumentAttached(ICodeDocument document)
        {
        }

        protected virtual void OnDocumentDetached(ICodeDocument document)
        {
            IDotNetParseData dotNetParseData;
            string fileName = __GetDocumentFileNameOrUniqueId(document);
            // An entry is removed only while the document still holds .NET parse data whose AST is
            // a CompilationUnit; otherwise the handler returns without change.
            if ((document == null) || string.IsNullOrEmpty(fileName) || !((dotNetParseData = document.ParseData as IDotNetParseData) != null) || (((ILLParseData)dotNetParseData).Ast as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.CompilationUnit == null))
                return;

            this.__RemoveDocumentFromProjectSources(fileName);
        }

        protected virtual void OnDocumentFileNameChanged(ICodeDocument document, StringPropertyChangedEventArgs e)
        {
            string argumentName;
            IDotNetParseData dotNetParseData;
            CompilationUnit compilationUnit;
            if (document == null || e == null)
                return;

            // Without current .NET parse data no re-keying happens here; the next parse data
            // change adds the unit under the new name.
            dotNetParseData = document.ParseData as IDotNetParseData;
            if (dotNetParseData == null)
                return;

            compilationUnit = (((ILLParseData)dotNetParseData)).Ast as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.CompilationUnit;
            if (compilationUnit == null)
                return;

            // The key is derived the same way as in __GetDocumentFileNameOrUniqueId, so a first
            // save with an empty OldValue and a NewValue of Program.cs removes the entry keyed by
            // the unique ID and adds the unit under Program.cs.
            argumentName = string.IsNullOrEmpty(e.OldValue) ? document.UniqueId.ToString() : e.OldValue;
            if (!string.IsNullOrEmpty(argumentName))
                this.__RemoveDocumentFromProjectSources(argumentName);

            argumentName = string.IsNullOrEmpty(e.NewValue) ? document.UniqueId.ToString() : e.NewValue;
            if (!string.IsNullOrEmpty(argumentName))
                this.__AddCompilationUnitToProjectSources(argumentName, compilationUnit);
        }

        protected virtual void OnDocumentParseDataChanged(ICodeDocument document, ParseDataPropertyChangedEventArgs e)
        {
            string fileName;
            IDotNetParseData dotNetParseData;
            CompilationUnit compilationUnit;
            IDotNetParseData syncWithParseData;
            // The key comes from the document's current name, so the old unit is removed and the
            // new unit added under the same key.
            fileName = __GetDocumentFileNameOrUniqueId(document);
            if ((document == null) || (e == null) || string.IsNullOrEmpty(fileName))
                return;

            // Removal needs a CompilationUnit in the old parse data, so on a first parse with no
            // old value the handler only adds.
            dotNetParseData = (e.OldValue as IDotNetParseData);
            if (dotNetParseData != null)
            {
                compilationUnit = (((ILLParseData)dotNetParseData)).Ast as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.CompilationUnit;
                if (compilationUnit != null)
                    this.__RemoveDocumentFromProjectSources(fileName);
            }

            // If the new parse data has no CompilationUnit, the document stays out of the
            // collection until a later parse yields one.
            syncWithParseData = (e.NewValue as IDotNetParseData);
            if (syncWithParseData != null)
            {
                compilationUnit = (((ILLParseData)syncWithParseData)).Ast as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.CompilationUnit;
                if (compilationUnit != null)
                    this.__AddCompilationUnitToProjectSources(fileName, compilationUnit);
            }
        }
    }
}
