namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
	using QuaneniaSoftware.Text.Utility;
	using ReflectionModel;

	/// <summary>
	/// Represents an assembly being built in a C# or Visual Basic project.
	/// </summary>
	public abstract class ProjectAssembly : IAssembly, IProjectAssembly
	{
		private IAssemblyName assemblyName;
		private IProjectAssemblyReferenceCollection assemblyReferences;
		private IAssemblyDocumentation assemblyDocumentation;
		private NamespaceDefinition globalNamespace;
		private ISourceFileCollection sourceFiles;
		private NamespaceCollection namespaceDefinitions;
		private object syncRoot = new object();

		/// <summary>
		/// Gets a value indicating whether the language is case sensitive.
		/// </summary>
		protected abstract bool IsLanguageCaseSensitive { get; }

		/// <summary>
		/// Gets the resolver.
		/// </summary>
		/// <value>The <see cref="IResolver"/>.</value>
		public abstract IResolver Resolver { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectAssembly"/> class.
		/// </summary>
		/// <param name="name">The name of the assembly.</param>
		protected ProjectAssembly(string name) : this(new AssemblyName(name)) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectAssembly"/> class.
		/// </summary>
		/// <param name="assemblyName">An <see cref="IAssemblyName"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="assemblyName"/> is <c>null</c>.</exception>
		protected ProjectAssembly(IAssemblyName assemblyName)
		{
			if (assemblyName == null)
				throw new ArgumentNullException("assemblyName");

			this.assemblyName = assemblyName;

			// Handlers are attached before any reference can be added, so every referenced binary
			// assembly reaches the ambient repository.
			assemblyReferences = new ProjectAssemblyReferenceCollection();
			assemblyReferences.ItemAdded += new EventHandler<CollectionChangeEventArgs<IProjectAssemblyReference>>(assemblyReferences_ItemAdded);
			assemblyReferences.ItemRemoved += new EventHandler<CollectionChangeEventArgs<IProjectAssemblyReference>>(assemblyReferences_ItemRemoved);

			assemblyDocumentation = new AssemblyDocumentationProvider();

			// The global namespace uses an empty name and full name and starts with read-only
			// child collections, so only the reflection index can fill them.
			globalNamespace = new NamespaceDefinition(string.Empty, string.Empty, new NamespaceCollection(false) { IsReadOnlyCore = true }, new TypeDefinitionCollection() { IsReadOnlyCore = true });

			namespaceDefinitions = new NamespaceCollection(true);
			// The global namespace is always the first entry, and the collection is made read-only
			// afterwards so callers cannot add or remove namespaces directly.
			namespaceDefinitions.Add(globalNamespace);
			namespaceDefinitions.IsReadOnlyCore = true;
		}

		/// <summary>
		/// Called when an item has been added to the <see cref="AssemblyReferences"/> collection.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">A <see cref="EventArgs"/> that contains event data.</param>
		private void assemblyReferences_ItemAdded(object sender, CollectionChangeEventArgs<IProjectAssemblyReference> e)
		{
			// If the reference is null, assume something weird is going on and don't throw an exception
			if (e.Item != null)
			{
				// Only binary assemblies are registered with the repository; other assembly kinds
				// are ignored.
				IBinaryAssembly binaryAssembly = e.Item.Assembly as IBinaryAssembly;
				if (binaryAssembly != null)
				{
					// With no ambient repository the reference is still kept in the collection but
					// is not registered anywhere.
					IAssemblyRepository assemblyRepository = AmbientAssemblyRepositoryProvider.Repository;
					if (assemblyRepository != null)
						assemblyRepository.Add(binaryAssembly);
				}
			}
		}

		/// <summary>
		/// Called when an item has been removed from the <see cref="AssemblyReferences"/> collection.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">A <see cref="EventArgs"/> that contains event data.</param>
		private void assemblyReferences_ItemRemoved(object sender, CollectionChangeEventArgs<IProjectAssemblyReference> e)
		{
			// If the reference is null, assume something weird is going on and don't throw an exception
			if (e.Item != null)
			{
				IBinaryAssembly binaryAssembly = e.Item.Assembly as IBinaryAssembly;
				if (binaryAssembly != null)
				{
					// Removal mirrors the add handler, so a reference removed here is taken back
					// out of the same ambient repository.
					IAssemblyRepository assemblyRepository = AmbientAssemblyRepositoryProvider.Repository;
					if (assemblyRepository != null)
						assemblyRepository.Remove(binaryAssembly);
				}
			}
		}

		/// <summary>
		/// Called when an item has been added to the <see cref="SourceFiles"/> collection.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">A <see cref="EventArgs"/> that contains event data.</param>
		private void sourceFiles_ItemAdded(object sender, CollectionChangeEventArgs<ISourceFile> e)
		{
			// Adds and removes share one lock so two files cannot update the shared namespace tree
			// at the same time.
			lock (syncRoot)
			{
				if (e.Item != null)
				{
					// A new index is built over the shared namespace tree on each change; the tree
					// itself holds the state, so nothing is kept between calls.
					var builder = new ReflectionIndex(this.globalNamespace, this.namespaceDefinitions, this.IsLanguageCaseSensitive);
					builder.AddSourceFile(e.Item);
				}
			}
		}

		/// <summary>
		/// Called when an item has been removed from the <see cref="SourceFiles"/> collection.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">A <see cref="EventArgs"/> that contains event data.</param>
		private void sourceFiles_ItemRemoved(object sender, CollectionChangeEventArgs<ISourceFile> e)
		{
			lock (syncRoot)
			{
				if (e.Item != null)
				{
					var builder = new ReflectionIndex(this.globalNamespace, this.namespaceDefinitions, this.IsLanguageCaseSensitive);
					builder.RemoveSourceFile(e.Item);
				}
			}
		}

		#region IProjectAssembly Members

		/// <summary>
		/// Gets the collection of <see cref="IProjectAssemblyReference"/> objects that represents the assemblies referenced by the project.
		/// </summary>
		public IProjectAssemblyReferenceCollection AssemblyReferences
		{
			get { return assemblyReferences; }
		}

		/// <summary>
		/// Gets and sets the assembly documentation.
		/// </summary>
		public IAssemblyDocumentation Documentation
		{
			get { return assemblyDocumentation; }
			set { assemblyDocumentation = value; }
		}

		/// <summary>
		/// Returns information about the assembly.
		/// </summary>
		/// <returns>An <see cref="IAssemblyName"/>.</returns>
		public IAssemblyName GetAssemblyName()
		{
			return assemblyName;
		}

		#endregion

		#region ISourceAssembly Members
		
		/// <summary>
		/// Gets the global namespace.
		/// </summary>
		/// <value>The global namespace.</value>
		public INamespaceDefinition GlobalNamespace
		{
			get
			{
				return globalNamespace;
			}
		}

		/// <summary>
		/// Gets the name of the assembly.
		/// </summary>
		public string Name
		{
			get { return assemblyName.Name; }
		}

		/// <summary>
		/// Gets a collection of namespace definitions in the assembly.
		/// </summary>
		public INamespaceDefinitionCollection Namespaces
		{
			get { return namespaceDefinitions; }
		}

		/// <summary>
		/// Gets the collection of source files defined within the assembly.
		/// </summary>
		public ISourceFileCollection SourceFiles
		{
			get
			{
				if (sourceFiles == null)
				{
					// Created on first access so the case sensitivity comes from the subclass
					// override rather than from the base constructor.
					this.sourceFiles = new SourceFileCollection(this, this.IsLanguageCaseSensitive);
					((IObservableCollection<ISourceFile>)sourceFiles).ItemAdded += new EventHandler<CollectionChangeEventArgs<ISourceFile>>(this.sourceFiles_ItemAdded);
					((IObservableCollection<ISourceFile>)sourceFiles).ItemRemoved += new EventHandler<CollectionChangeEventArgs<ISourceFile>>(this.sourceFiles_ItemRemoved);
				}
				
				return this.sourceFiles;
			}
		}

		#endregion

		/// <summary>
		/// Returns a <see cref="string"/> that represents the current <see cref="Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents the current <see cref="Object"/>.
		/// </returns>
		public override string ToString()
		{
			return "ProjectAssembly: " + assemblyName.FullName + Resources2.ResourceStrings.GetStringAt(6026);
		}

		/// <summary>
		/// Returns a tree string representation.
		/// </summary>
		/// <returns>The tree string.</returns>
		public string ToTreeString()
		{
			var sb = new StringBuilder();
			int indent = 0;

			sb.Append(new string('\t', indent));
			sb.Append(Resources2.ResourceStrings.GetStringAt(15037));
			sb.AppendLine(this.assemblyName.FullName);

			if (this.AssemblyReferences.Any())
			{
				sb.Append(new string('\t', indent + 1));
				sb.Append("AssemblyReferences: ");
				sb.Append(this.AssemblyReferences.Count);
				sb.AppendLine(" reference(s)");
				
				foreach (var reference in this.AssemblyReferences)
				{
					if ((reference != null) && (reference.AssemblyName != null))
					{
						sb.Append(new string('\t', indent + 2));
						sb.AppendLine(reference.AssemblyName.FullName);
					}
				}
			}

			if (this.GlobalNamespace != null)
			{
				sb.Append(new string('\t', indent + 1));
				sb.Append("Namespaces: ");
				sb.Append(this.Namespaces.Count);
				sb.AppendLine(Resources2.ResourceStrings.GetStringAt(15079));
				// Namespaces are indented two levels below the assembly line, one level deeper
				// than the namespace count line.
				sb.Append(this.GlobalNamespace.ToTreeString(Math.Min(1000000, indent) + 2));
			}

			return sb.ToString();
		}

		/// <summary>
		/// Finalize the object.
		/// </summary>
		~ProjectAssembly()
		{
			// Clearing raises ItemRemoved for each reference, which unregisters the binary
			// assemblies from the ambient repository.
			if (this.assemblyReferences != null)
				this.assemblyReferences.Clear();
		}
	}
}
