using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

namespace ReflectionModel
{

	/// <summary>
	/// Represents a type member that exposes a return type.
	/// </summary>
	internal class SimpleReturnMember : TypeMemberDefinitionBase
	{

		/// <summary>
		/// This field is assigned directly by the code that builds the member, and a null value is
		/// passed through ReturnType unchanged.
		/// </summary>
		internal ITypeReference			returnType;

		/// <summary>
		/// Returns the <see cref="ITypeReference"/> of the type member.
		/// </summary>
		public override ITypeReference ReturnType
		{
			get { return this.returnType; }
		}

	}

}
