using System.Collections.Generic;

using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

// ReSharper disable once CheckNamespace
namespace ReflectionModel
{
	/// <summary>
	/// Wraps an element type and presents it as an unmanaged pointer to it; it is never an array or
	/// a by-reference type.
	/// </summary>
	internal class PointerTypeDefinition : ReflectionTypeDefinitionWrapper
	{


		/// <summary>
		/// Cached on first access of QualifiedName and kept for the life of the instance.
		/// </summary>
		private IQualifiedName qualifiedName;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PointerTypeDefinition"/> class.
		/// </summary>
		/// <param name="elementType">The <see cref="ITypeDefinition"/> of the element pointed to by the pointer.</param>
		public PointerTypeDefinition(ITypeDefinition elementType) : base(elementType)
		{
		}
		
		private static string Suffix
		{
			get
			{
				return Resources2.ResourceStrings.GetStringAt(6894);
			}
		}
		
		/// <summary>
		/// Gets the definition type of the element referenced or pointed to by the pointer.
		/// </summary>
		/// <value>The <see cref="ITypeDefinition"/> of the element referenced or pointed to by the pointer.</value>
		public override ITypeDefinition ElementType { get { return this.WrappedTypeDefinition; } }
		
		/// <summary>
		/// Gets a value indicating whether the type is an array.
		/// </summary>
		/// <value><see langword="true"/> if the type is an array; otherwise, <see langword="false"/>.</value>
		public override bool IsArray { get { return false; } }
		
		/// <summary>
		/// Gets a value indicating whether the type is a managed pointer.
		/// </summary>
		/// <value><see langword="true"/> if the type is a managed pointer; otherwise, <see langword="false"/>.</value>
		public override bool IsByReference { get { return false; } }

		
		/// <summary>
		/// Gets a value indicating whether the type is an unmanaged pointer.
		/// </summary>
		/// <value><see langword="true"/> if the type is an unmanaged pointer; otherwise, <see langword="false"/>.</value>
		public override bool IsPointer { get { return true; } }
		
		/// <summary>
		/// Gets the name of the pointer.
		/// </summary>
		/// <value>The name of the pointer.</value>
		public override string Name
		{
			get
			{
				// The pointer name is the element name plus a fixed suffix taken from resources.
				return base.Name + Suffix;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IQualifiedName"/> instance that qualifies the name of the pointer (which may include namespaces, arity, etc).
		/// </summary>
		/// <value>The <see cref="IQualifiedName"/> instance that qualifies the name of the pointer (which may include namespaces, arity, etc).</value>
		public override IQualifiedName QualifiedName
		{
			get
			{
				// Built only once; if the base returns null, the field stays null and the base is
				// asked again on the next access.
				if (this.qualifiedName == null)
				{
					this.qualifiedName = base.QualifiedName;
					if (this.qualifiedName != null)
					{
						// Identifiers are cloned and rank specifiers copied into new arrays so the
						// new name shares no mutable lists with the base name.
						List<ISimpleName> newIdentifiers = new List<ISimpleName>();
						if (this.qualifiedName.HasIdentifiers)
						{
							foreach (ISimpleName identifier in this.qualifiedName.Identifiers)
								newIdentifiers.Add(identifier.Clone());
						}
						List<int> newArrayRankSpecifiers = new List<int>();
						if (this.qualifiedName.HasArrayRankSpecifiers)
							newArrayRankSpecifiers.AddRange(this.qualifiedName.ArrayRankSpecifiers);

						// Same alias, global flag, ranks and identifiers as the element, with the
						// pointer level raised by one, so an element of level 0 gives level 1.
						this.qualifiedName = new QualifiedName(
							this.qualifiedName.Alias, this.qualifiedName.IsGlobal, 
							newArrayRankSpecifiers.ToArray(), this.qualifiedName.PointerLevel + 1, 
							newIdentifiers.ToArray() 
							);
					}
				}
				
				return this.qualifiedName;
			}
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="PointerTypeDefinition"/>.</returns>
		public override string ToString()
		{
			return Resources2.ResourceStrings.GetStringAt(22883) + ElementType + Resources2.ResourceStrings.GetStringAt(6026); // Retrieved from resources
		}
		
	}
}
