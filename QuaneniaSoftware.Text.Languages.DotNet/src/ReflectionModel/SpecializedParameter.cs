/*
 * Wraps a parameter of a SpecializedMember. Its flags and name pass straight through to the
 * wrapped parameter, while Type is resolved through the owning member so that type parameter names
 * become the bound type arguments.
 */
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using System;

namespace ReflectionModel
{
	internal class SpecializedParameter : IReflectionDefinition, IParameterDefinition
	{
		private SpecializedMember declaringMember;
		private IParameterDefinition wrappedParameter;
		private ITypeReference type;

		/// <summary>
		/// Rejects null for either argument, so the properties below can dereference both fields
		/// without checks.
		/// </summary>
		internal SpecializedParameter(IParameterDefinition wrappedParameterDef, SpecializedMember declaringMember)
		{
			if (wrappedParameterDef == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22248));
			}
			if (declaringMember == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22277));
			}
			this.wrappedParameter = wrappedParameterDef;
			this.declaringMember = declaringMember;
		}

		/// <summary>
		/// Returns the specialized member, not the member that owns the wrapped parameter.
		/// </summary>
		public ITypeMemberDefinition DeclaringMember
		{
			get {
				return this.declaringMember;
			}
		}

		public bool IsByReference {
			get {
				return this.wrappedParameter.IsByReference;
			}
		}

		public bool IsExtension {
			get {
				return this.wrappedParameter.IsExtension;
			}
		}

		public bool IsOptional {
			get {
				return this.wrappedParameter.IsOptional;
			}
		}

		public bool IsOutput {
			get {
				return this.wrappedParameter.IsOutput;
			}
		}

		public bool IsParameterArray {
			get {
				return this.wrappedParameter.IsParameterArray;
			}
		}

		public string Name
		{
			get {
				return this.wrappedParameter.Name;
			}
		}

		public override string ToString()
		{
			return Resources2.ResourceStrings.GetStringAt(22298) + Name + Resources2.ResourceStrings.GetStringAt(6026);
		}

		/// <summary>
		/// Resolved on first read and cached. When the wrapped type is null nothing is cached, and
		/// resolution runs again on each read.
		/// </summary>
		public ITypeReference Type
		{
			get {
				if (this.type != null) {
					return this.type;
				}
				ITypeReference wrappedType = this.wrappedParameter.Type;
				this.type = this.declaringMember.ResolveReference(wrappedType);
				return this.type;
			}
		}
	}
}
