using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {
	/// <summary>
	/// Represents a result of a type member resolution.
	/// </summary>
	public interface ITypeMemberResolverResult : IResolverResult {
		
		/// <summary>
		/// Gets the member.
		/// </summary>
		ITypeMemberDefinition Member { get; }

	}

}
