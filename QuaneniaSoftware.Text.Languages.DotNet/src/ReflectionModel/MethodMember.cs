using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

namespace ReflectionModel
{

	/// <summary>
	/// Represents a declaration for a parameterizable type member.
	/// </summary>
	internal class MethodMember : TypeMemberDefinitionBase
	{

		internal ParameterCollection		parameters;
		internal ITypeReference				returnType;

		/// <summary>
		/// Returns the collection of parameter declarations.
		/// </summary>
		public override IParameterDefinitionCollection Parameters
		{
			get
			{
				// A null field is reported as the shared empty collection, so callers can read
				// Count without checking for null.
				if (this.parameters == null)
					return ParameterCollection.EmptyCollection;

				return this.parameters;
			}
		}

		/// <summary>
		/// Returns the <see cref="ITypeReference"/> of the type member.
		/// </summary>
		public override ITypeReference ReturnType
		{
			// Unlike Parameters, a null return type is returned as-is.
			get { return this.returnType; }
		}

	}

}
