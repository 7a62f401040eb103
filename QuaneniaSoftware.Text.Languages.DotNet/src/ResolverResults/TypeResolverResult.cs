using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Resources;
using System;

namespace ResolverResults
{
	/// <summary>
	/// Represents an IResolverResult for a namespace.
	/// </summary>
	internal class NamespaceResolverResult : ResolverResultBase, IResolverResult, INamespaceResolverResult 
	{
		/// <summary>
		/// Display name, which may differ from the wrapped result's own name.
		/// </summary>
		private string name;
		private INamespaceResolverResult wrappedResult;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="NamespaceResolverResult" /> class.
		/// </summary>
		/// <param name="name">The name of the namespace.</param>
		/// <param name="wrappedResult">The wrapped instance.</param>
		public NamespaceResolverResult(string name, INamespaceResolverResult wrappedResult) {
			// Both arguments are required; null for either throws right away instead of failing on
			// a later member access.
			if (name == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(13256));
			if (wrappedResult == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(23633));
			this.name = name;
			this.wrappedResult = wrappedResult;
		}

		/// <summary>
		/// Returns a collection of INamespaceDefinition instances that defines the namespace.
		/// </summary>
		public INamespaceDefinitionCollection Definitions {
			// Everything except Name is forwarded to the wrapped result, so only the shown name
			// changes.
			get { return wrappedResult.Definitions; }
		}
		
		/// <summary>
		/// Gets the full name of the namespace.
		/// </summary>
		public string FullName {
			// FullName comes from the wrapped result, so it can differ from Name.
			get { return wrappedResult.FullName; }
		}

		/// <summary>
		/// Gets the name of the namespace.
		/// </summary>
		public override string Name {
			get { return this.name; }
		}
		
		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>
		/// String that represents this instance.
		/// </returns>
		public override string ToString() {
			// ToString reflects the wrapped result, not the display name given here.
			return wrappedResult.ToString();
		}
		
		/// <summary>
		/// Gets an ITypeReference that identifies the type.
		/// </summary>
		public override ITypeReference Type {
			get { return wrappedResult.Type; }
		}
		
		/// <summary>
		/// Gets whether the IResolverResult is for an instance of the entity rather than the entity itself.
		/// </summary>
		public override bool TypeIsInstance {
			get { return wrappedResult.TypeIsInstance; }
		}
		
	}
	
	/// <summary>
	/// Represents an IResolverResult for a type.
	/// </summary>
	internal class TypeResolverResult : ResolverResultBase, IResolverResult, ITypeResolverResult
	{
		/// <summary>
		/// Display name used in place of the wrapped result's name.
		/// </summary>
		private string name;
		private ITypeResolverResult wrappedResult;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TypeResolverResult" /> class.
		/// </summary>
		/// <param name="name">The name of the type.</param>
		/// <param name="wrappedResult">The wrapped instance.</param>
		public TypeResolverResult(string name, ITypeResolverResult wrappedResult) {
			// Null for either argument is rejected, so every later member can read the wrapped
			// result without a null check.
			if (name == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(13256));
			if (wrappedResult == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(23633));
			this.name = name;
			this.wrappedResult = wrappedResult;
		}

		/// <summary>
		/// Gets the name of the type.
		/// </summary>
		public override string Name {
			get { return this.name; }
		}
		
		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>
		/// String that represents this instance.
		/// </returns>
		public override string ToString() {
			// Text comes from the wrapped result, so it can differ from Name.
			return wrappedResult.ToString();
		}
		
		/// <summary>
		/// Gets an ITypeReference that identifies the type.
		/// </summary>
		public override ITypeReference Type {
			// Type and instance flag are forwarded, so this wrapper resolves exactly as the
			// wrapped result does.
			get { return wrappedResult.Type; }
		}
		
		/// <summary>
		/// Gets whether the IResolverResult is for an instance of the entity rather than the entity itself.
		/// </summary>
		public override bool TypeIsInstance {
			get { return wrappedResult.TypeIsInstance; }
		}
		
	}
	
	/// <summary>
	/// Provides a base class for IResolverResult implementations.
	/// </summary>
	internal abstract class ResolverResultBase : IResolverResult
	{
		/// <summary>
		/// Gets the name of the entity.
		/// </summary>
		public abstract string Name {
			get;
		}
		
		/// <summary>
		/// Gets an ITypeReference that identifies the type.
		/// </summary>
		public abstract ITypeReference Type {
			get;
		}
		
		/// <summary>
		/// Gets whether the IResolverResult is for an instance of the entity rather than the entity itself.
		/// </summary>
		public abstract bool TypeIsInstance {
			get;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResolverResultBase" /> class.
		/// </summary>
		protected ResolverResultBase() {
		}
		
	}
}
