/*
 * Stores one parameter of a member: its declaring member, name and type, plus its modifiers packed
 * as bits of one ParameterModifiers2 value. Each Is* property tests a single bit of that value.
 * Clone rebuilds the flags from another IParameterDefinition's five boolean properties and
 * substitutes a caller-supplied type. The copy therefore matches the source in all but its type.
 * The fields are internal and set directly by assembly code, while the public members only read
 * them.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using Resources2;

namespace ReflectionModel
{
	internal class ParameterDefinition : IReflectionDefinition, IParameterDefinition
	{
		internal ITypeMemberDefinition declaringMember;

		internal ParameterDefinition.ParameterModifiers2 modifiers;

		internal string parameterName;

		internal ITypeReference parameterType;

		/// <summary>
		/// Both arguments must be non-null. For example, a source parameter with IsByReference and
		/// IsOutput true gives ByReference | Output, which is 3.
		/// </summary>
		internal static ParameterDefinition Clone(IParameterDefinition parameter, ITypeReference type)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException(ResourceStrings.GetStringAt(22804));
			}
			if (type == null)
			{
				throw new ArgumentNullException(ResourceStrings.GetStringAt(22833));
			}
			return new ParameterDefinition
			{
				declaringMember = parameter.DeclaringMember,
				modifiers = (parameter.IsByReference ? ParameterDefinition.ParameterModifiers2.ByReference : ParameterDefinition.ParameterModifiers2.None) | (parameter.IsExtension ? ParameterDefinition.ParameterModifiers2.Extension : ParameterDefinition.ParameterModifiers2.None) | (parameter.IsOptional ? ParameterDefinition.ParameterModifiers2.Optional : ParameterDefinition.ParameterModifiers2.None) | (parameter.IsOutput ? ParameterDefinition.ParameterModifiers2.Output : ParameterDefinition.ParameterModifiers2.None) | (parameter.IsParameterArray ? ParameterDefinition.ParameterModifiers2.ParameterArray : ParameterDefinition.ParameterModifiers2.None),
				parameterName = parameter.Name,
				parameterType = type
			};
		}

		public ITypeMemberDefinition DeclaringMember
		{
			get
			{
				return this.declaringMember;
			}
		}

		public bool IsByReference
		{
			get
			{
				// Masking and comparing with the bit gives true whenever that bit is set, whatever
				// other bits are present.
				return (this.modifiers & ParameterDefinition.ParameterModifiers2.ByReference) == ParameterDefinition.ParameterModifiers2.ByReference;
			}
		}

		public bool IsExtension
		{
			get
			{
				return (this.modifiers & ParameterDefinition.ParameterModifiers2.Extension) == ParameterDefinition.ParameterModifiers2.Extension;
			}
		}

		public bool IsOptional
		{
			get
			{
				return (this.modifiers & ParameterDefinition.ParameterModifiers2.Optional) == ParameterDefinition.ParameterModifiers2.Optional;
			}
		}

		public bool IsOutput
		{
			get
			{
				return (this.modifiers & ParameterDefinition.ParameterModifiers2.Output) == ParameterDefinition.ParameterModifiers2.Output;
			}
		}

		public bool IsParameterArray
		{
			get
			{
				return (this.modifiers & ParameterDefinition.ParameterModifiers2.ParameterArray) == ParameterDefinition.ParameterModifiers2.ParameterArray;
			}
		}

		public string Name
		{
			get
			{
				return this.parameterName;
			}
		}

		public override string ToString()
		{
			string name = this.parameterName;
			// A null name adds nothing between the two resource strings, because string
			// concatenation treats null as empty.
			return ResourceStrings.GetStringAt(22846) + name + ResourceStrings.GetStringAt(6026);
		}

		public ITypeReference Type
		{
			get
			{
				return this.parameterType;
			}
		}

		public ParameterDefinition()
		{
		}

		/// <summary>
		/// Each member is a distinct power of two, so any combination maps to a unique value; all
		/// five set gives 31.
		/// </summary>
		[Flags]
		internal enum ParameterModifiers2
		{
			None = 0,
			ByReference = 1,
			Output = 2,
			ParameterArray = 4,
			Optional = 8,
			Extension = 0x10
		}
	}
}
