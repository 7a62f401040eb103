using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace ReflectionModel
{
    /// <summary>
    /// A collection of source files keyed by their source key. Adding a file whose key is already
    /// present replaces the older entry.
    /// </summary>
    internal class SourceFileCollection : KeyedSynchronizedCollection<ISourceFile>, IParseTarget, ISourceFileCollection
    {
        /// <summary>
        /// Creates a new instance of the <see cref="SourceFileCollection"/> class.
        /// </summary>
        /// <param name="projectAssembly">The owning <see cref="IProjectAssembly"/>.</param>
        /// <param name="isCaseSensitive">Whether the collection should be case-sensitive.</param>
        /// <exception cref="ArgumentNullException"><c>projectAssembly</c> is a null reference.</exception>
        public SourceFileCollection(IProjectAssembly projectAssembly, bool isCaseSensitive)
        {
            if (projectAssembly == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22980));

            this.projectAssembly = projectAssembly;
            this.isCaseSensitive = isCaseSensitive;
        }

        private bool isCaseSensitive;
        private IProjectAssembly projectAssembly;

        /// <summary>
        /// Handles the parse complete event.
        /// </summary>
        /// <param name="request">The <see cref="IParseRequest"/>.</param>
        /// <param name="data">The <see cref="IParseData"/>.</param>
        void IParseTarget.NotifyParseComplete(IParseRequest request, IParseData data)
        {
            // Only parses with a non-empty key whose result is .NET parse data with a
            // CompilationUnit AST are stored. Any other result is dropped without an error.
            if ((request != null) && !string.IsNullOrEmpty(request.SourceKey) && ((data as IDotNetParseData) is IDotNetParseData dotNetParseData) && (dotNetParseData != null) && (dotNetParseData.Ast is CompilationUnit ast))
                this.Add(request.SourceKey, ast);
        }

        /// <summary>
        /// Fixed for the life of the instance, so the parse framework treats every request from
        /// this collection as having one target.
        /// </summary>
        private Guid uniqueId = Guid.NewGuid();
        /// <summary>
        /// Gets the unique ID for this target.
        /// </summary>
        Guid IParseTarget.UniqueId { get { return uniqueId; } }

        /// <summary>
        /// Adds an <see cref="ISourceFile"/> using the specified key and compilation unit.
        /// </summary>
        /// <param name="key">A unique key identifying the <see cref="ISourceFile"/>.</param>
        /// <param name="ast">The <see cref="CompilationUnit"/> of the <see cref="ISourceFile"/> to add.</param>
        /// <returns>
        /// The <see cref="ISourceFile"/> that was added.
        /// </returns>
        /// <exception cref="ArgumentNullException"><c>key</c> is null or empty, or <c>ast</c> is a null reference.</exception>
        public ISourceFile Add(string key, CompilationUnit ast)
        {
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(23001));
            if (ast == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(23022));

            var projAssemblyNameResolved = this.projectAssembly.GetAssemblyName();

            // Type definitions are built before the lock is taken, so the slow AST walk does not
            // block other readers or writers.
            var typeDefinitions = new AssemblyNameMatcher(projAssemblyNameResolved, this.isCaseSensitive).GetTypes(ast);
            var result = new SourceFile(key, typeDefinitions);

            // Adding can fire OnItemAdding and OnItemAdded, which find and remove an entry with
            // the same key. Holding SyncRoot keeps that find, insert and remove sequence whole
            // when parse results arrive from dispatcher threads.
            lock (((System.Collections.ICollection)this).SyncRoot)
                this.Add(result);

            return result;
        }
        /// <summary>
        /// Adds the specified source code with a unique key identifying it and queues it for a parse.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> of the file.</param>
        /// <param name="key">A unique key identifying the source file being parsed.</param>
        /// <param name="sourceCode">The source code to include in the parse request.</param>
        /// <exception cref="ArgumentNullException"><c>language</c> is a null reference, or <c>key</c> is null or empty.</exception>
        public void QueueCode(ISyntaxLanguage language, string key, string sourceCode)
        {
            if (language == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(23052));
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(23001));
            
            if (language.GetService<IParser>() is IParser parser)
            {
                ITextDocument document = new CodeDocument();
                // A null source is parsed as empty text, so a source file is still created for the
                // key.
                document.SetText(sourceCode ?? string.Empty);

                // Create a parse request
                ITextBufferReader reader = document.CurrentSnapshot.GetReader(0).BufferReader;
                ParseRequest parseRequest = new ParseRequest(key, reader, language, this);
                // Requests queued by this collection are all given the same priority.
                parseRequest.Priority = 100;
                parseRequest.Snapshot = document.CurrentSnapshot;

                // Get the dispatcher and queue the request
                IParseRequestDispatcher dispatcher = AmbientParseRequestDispatcherProvider.Dispatcher;
                // When an ambient dispatcher exists, the parse runs in the background and its
                // result comes back through IParseTarget.NotifyParseComplete. Otherwise the code
                // below parses at once on the calling thread and adds the result directly.
                if (dispatcher != null)
                {
                    dispatcher.QueueRequest(parseRequest);
                    return;
                }

                // Parse directly without threading
                var data = parseRequest.Parser.Parse(parseRequest);

                if ((data as IDotNetParseData) is IDotNetParseData dotNetParseData)
                {
                    if ((dotNetParseData != null) && (dotNetParseData.Ast is CompilationUnit ast))
                        this.Add(key, ast);
                }
            }
        }

        public void QueueFile(ISyntaxLanguage language, string path)
        {
            this.QueueCode(language, path, System.IO.File.ReadAllText(path));
        }
        /// <summary>
        /// Called when an item has been added.
        /// </summary>
        /// <param name="index">The collection index where the item was added.</param>
        /// <param name="item">The item that was added.</param>
        protected override void OnItemAdded(int index, ISourceFile item)
        {
            // Remove the previous item that had the same key
            if (selectedIndex != -1)
            {
                // The removal runs after the base add, so the old entry is removed only if its
                // tracked index is still inside the list. The index is always reset to -1 so a
                // later add cannot remove a stale position.
                if (selectedIndex < base.Count)
                {
                    RemoveAt(selectedIndex);
                    if (selectedIndex < index)
                        index--;
                }

                selectedIndex = -1;
            }

            // Notification of the new item comes after the older duplicate is gone, so observers
            // never see two entries with one key at once.
            base.OnItemAdded(index, item);
        }
        /// <summary>
        /// Called when an item is being added.
        /// </summary>
        /// <param name="index">The collection index where the item is being added.</param>
        /// <param name="item">The item that is being added.</param>
        protected override void OnItemAdding(int index, ISourceFile item)
        {
            // Records where an entry with the same key already sits, so that OnItemAdded can
            // remove it once the new item is in. A key seen for the first time leaves the index at
            // -1 and nothing is removed.
            if (item == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(23043));

            string existingKey = item.Key;
            int existingIndex = this.IndexOf(existingKey);

            this.selectedIndex = existingIndex;

            // Change the selected index to track the same item
            if (selectedIndex != -1)
            {
                // Inserting at or before the existing item shifts it one slot right, so the stored
                // index is moved to keep pointing at the same entry.
                if (index <= selectedIndex)
                    selectedIndex++;
            }

            base.OnItemAdding(index, item);
        }

        // Index of an existing item with the same key as the item being added
        private int selectedIndex = -1;
    }

    /// <summary>
    /// Type definitions kept as a list, with two name indexes built on demand. One index is
    /// case-sensitive. The other is keyed by upper-invariant names for lookups that ignore case.
    /// </summary>
    internal class TypeDefinitionCollection : SimpleSynchronizedCollection<ITypeDefinition>, IObservableCollection<ITypeDefinition>, IList<ITypeDefinition>, ICollection<ITypeDefinition>, IEnumerable<ITypeDefinition>, System.Collections.IEnumerable, ITypeDefinitionCollection
    {
        private IDictionary<string, ITypeDefinition> typeDefinitionsByName;
        private IDictionary<string, ITypeDefinition> typeDefinitionsByNameCS;

        public static readonly ITypeDefinitionCollection Empty;

        private bool isReadOnly;

        internal void InsertAndIndex(ITypeDefinition typeDefinition)
        {
            if (typeDefinition == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22740));
            
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
                var readOnly = this.IsReadOnly;

                // Read-only is lifted only while the list is changed internally and is then put
                // back, so Empty and other read-only instances stay read-only to outside callers.
                this.IsReadOnlyCore = false;

                // New entries go to the front. An index that already exists is updated in place,
                // so a later definition with the same name replaces the earlier one in lookups.
                // Definitions with a null name are listed but never indexed.
                base.Insert(0, typeDefinition);
                if (typeDefinition.Name != null)
                {
                    if (typeDefinitionsByName != null)
                        typeDefinitionsByName[typeDefinition.Name.ToUpperInvariant()] = typeDefinition;

                    if (typeDefinitionsByNameCS != null)
                        typeDefinitionsByNameCS[typeDefinition.Name] = typeDefinition;
                }

                this.IsReadOnlyCore = readOnly;
            }
        }

        /// <summary>
        /// Builds the requested index on first use from the current items. When names repeat, the
        /// item enumerated last wins. Callers must hold SyncRoot, since the index is built and
        /// cached without a lock of its own.
        /// </summary>
        private IDictionary<string, ITypeDefinition> GetTypeDefinitionsByName(bool isCaseSensitive)
        {
            var typeDefinitionsByName = (isCaseSensitive ? this.typeDefinitionsByNameCS : this.typeDefinitionsByName);

            if (typeDefinitionsByName == null)
            {
                typeDefinitionsByName = new Dictionary<string, ITypeDefinition>();

                foreach (var item in this)
                {
                    if (item.Name != null)
                    {
                        if (isCaseSensitive)
                            typeDefinitionsByName[item.Name] = item;
                        else
                            typeDefinitionsByName[item.Name.ToUpperInvariant()] = item;
                    }
                }

                if (isCaseSensitive)
                    this.typeDefinitionsByNameCS = typeDefinitionsByName;
                else
                    this.typeDefinitionsByName = typeDefinitionsByName;
            }

            return typeDefinitionsByName;
        }

        internal bool IsReadOnlyCore
        {
            get { return this.isReadOnly; }
            set { this.isReadOnly = value; }
        }

        internal void RemoveAndUnindex(ITypeDefinition typeDefinition)
        {
            if (typeDefinition == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22740));
            
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
                var readOnly = this.IsReadOnly;

                this.IsReadOnlyCore = false;

                // The name is unindexed only if the item was really removed. An index entry for
                // that name is dropped even if another definition with the same name is still in
                // the list.
                if (base.Remove(typeDefinition))
                {
                    if (typeDefinition.Name != null)
                    {
                        if (this.typeDefinitionsByName != null)
                            this.typeDefinitionsByName.Remove(typeDefinition.Name.ToUpperInvariant());

                        if (this.typeDefinitionsByNameCS != null)
                            this.typeDefinitionsByNameCS.Remove(typeDefinition.Name);
                    }
                }

                this.IsReadOnlyCore = readOnly;
            }
        }

        public override bool IsReadOnly
        {
            get { return IsReadOnlyCore; }
        }

        public ITypeDefinition this[string name, bool isCaseSensitive]
        {
            get
            {
                if (name == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(13256));
                
                lock (((System.Collections.ICollection)this).SyncRoot)
                {
                    var dictionary = this.GetTypeDefinitionsByName(isCaseSensitive);

                    // The key is upper-cased with the invariant culture to match the way the
                    // case-insensitive index is keyed. A missing name returns null, not an
                    // exception.
                    if (!isCaseSensitive)
                        name = name.ToUpperInvariant();

                    if (dictionary.TryGetValue(name, out var result))
                        return result;

                    return null;
                }
            }
        }

        bool System.Collections.Generic.ICollection<ITypeDefinition>.IsReadOnly
        {
            get { return ((SimpleObservableCollection<ITypeDefinition>)this).IsReadOnly; }
        }

        /// <summary>
        /// Empty is one shared instance set to read-only, so callers cannot add to it through the
        /// public collection interface.
        /// </summary>
        static TypeDefinitionCollection()
        {
            var empty = new TypeDefinitionCollection();
            empty.IsReadOnlyCore = true;
            Empty = empty;
        }
    }
}
