using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.Xml {
	
	/// <summary>
	/// Represents a validator for XML.
	/// </summary>
	public interface IXmlValidator {
		
		/// <summary>
		/// Validates the request.
		/// </summary>
		/// <param name="request">An <see cref="IParseRequest"/> containing information about the current request.</param>
		/// <param name="ast">A pre-built <see cref="IAstNode"/> tree.</param>
		/// <returns>
		/// The <see cref="IParseError"/> instances found.
		/// </returns>
		IEnumerable<IParseError> Validate(IParseRequest request, IAstNode ast);

	}
}
