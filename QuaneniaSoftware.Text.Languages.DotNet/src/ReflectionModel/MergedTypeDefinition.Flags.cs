/*
 * Merges the type flags of a type's partial definitions into one Attributes value. Given a
 * partial, ComputeFlags folds just that partial into the current Attributes; given null, it
 * rebuilds the value from every entry in partialTypeDefinitions, starting from zero. The kind
 * comes from the first partial that sets a kind flag, access keeps the numerically largest value
 * seen, and each other flag is set if any partial has it.
 */
namespace ReflectionModel
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

	internal partial class MergedTypeDefinition : TypeReferenceBase,
		IReflectionDefinition,
		ITypeReference,
		ITypeDefinition
	{
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void ComputeFlags(ITypeDefinition addedPartial)
		{
			IEnumerable<ITypeDefinition> definitions;
			TypeFlags flags;
			// A non-null partial is merged into the existing Attributes instead of rescanning the
			// whole list.
			if (addedPartial != null)
			{
				definitions = new ITypeDefinition[] { addedPartial };
				flags = Attributes;
			}
			else
			{
				definitions = partialTypeDefinitions;
				flags = 0;
			}

			foreach (ITypeDefinition definition in definitions)
			{
				// Once a kind flag is set, later partials cannot change it. A kind outside the
				// five cases leaves it unset, so a later partial can supply it.
				if ((flags & (TypeFlags.ClassFlag | TypeFlags.DelegateFlag | TypeFlags.EnumerationFlag | TypeFlags.InterfaceFlag | TypeFlags.StructureFlag)) == 0)
				{
					switch (definition.Kind)
					{
						case TypeDefinitionKind.Class:
							flags |= TypeFlags.ClassFlag;
							break;
						case TypeDefinitionKind.Delegate:
							flags |= TypeFlags.DelegateFlag;
							break;
						case TypeDefinitionKind.Enumeration:
							flags |= TypeFlags.EnumerationFlag;
							break;
						case TypeDefinitionKind.Interface:
							flags |= TypeFlags.InterfaceFlag;
							break;
						case TypeDefinitionKind.Structure:
							flags |= TypeFlags.StructureFlag;
							break;
					}
				}
				// An Access value not matched below leaves this at 0, which never passes the
				// comparison that follows, so the stored access is kept.
				TypeFlags access = 0;
				switch (definition.Access)
				{
					case TypeAccess.Private:
						access |= TypeFlags.AccessPrivate;
						break;
					case TypeAccess.Assembly:
						access |= TypeFlags.AccessInternal;
						break;
					case TypeAccess.Family:
						access |= TypeFlags.AccessFamily;
						break;
					case TypeAccess.FamilyOrAssembly:
						access |= TypeFlags.AccessFamilyOrAssembly;
						break;
					case TypeAccess.Public:
						access |= TypeFlags.AccessPublic;
						break;
				}
				TypeFlags accessMask = TypeFlags.AccessPrivate | TypeFlags.AccessFamilyOrAssembly | TypeFlags.AccessPublic;
				// The new access is compared with only the bits under accessMask. When it is
				// larger, those bits are cleared before it is set, so two access values are never
				// combined.
				if (access > (flags & accessMask))
				{
					flags &= ~accessMask;
					flags |= access;
				}
				// These flags are only added, never cleared, so a flag set by any partial stays on
				// the merged type.
				if (definition.IsAbstract)
				{
					flags |= TypeFlags.Abstract;
				}
				if (definition.IsAdvanced)
				{
					flags |= TypeFlags.Advanced;
				}
				if (definition.IsExtension)
				{
					flags |= TypeFlags.Extension;
				}
				if (definition.IsGenericType)
				{
					flags |= TypeFlags.Generic;
				}
				if (definition.IsGenericTypeDefinition)
				{
					flags |= TypeFlags.GenericDefinition;
				}
				if (definition.IsHidden)
				{
					flags |= TypeFlags.Hidden;
				}
				if (definition.IsObsolete)
				{
					flags |= TypeFlags.Obsolete;
				}
				if (definition.IsSealed)
				{
					flags |= TypeFlags.Sealed;
				}
				if (definition.IsStandardModule)
				{
					flags |= TypeFlags.StandardModule;
				}
			}
			Attributes = flags;
		}
	}
}
