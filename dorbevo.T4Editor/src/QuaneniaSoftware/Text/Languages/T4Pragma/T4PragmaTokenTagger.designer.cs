#region Using Directives

using System;
using System.CodeDom.Compiler;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

#endregion // Using Directives

namespace QuaneniaSoftware.Text.Languages.T4Pragma {
	[GeneratedCode("LanguageDesigner", "11.2.554.0")]
	public class T4PragmaTokenTagger : TokenTagger {
		// Private members
    private IT4PragmaClassificationTypeProvider classificationTypeProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="T4PragmaTokenTagger"/> class.
    /// </summary>
    /// <param name="document">The <see cref="ICodeDocument"/> to create a token tagger for.</param>
    /// <param name="classificationTypeProvider">A <see cref="IT4PragmaClassificationTypeProvider"/> that provides classification types.</param>
    public T4PragmaTokenTagger(ICodeDocument document, IT4PragmaClassificationTypeProvider classificationTypeProvider) : 
			  base(document)
			{
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}

    /// <summary>
		/// Returns the <see cref="IT4PragmaClassificationTypeProvider"/> this tagger uses to map tagged items to classification types.
		/// </summary>
		/// <value>The <see cref="IT4PragmaClassificationTypeProvider"/> this tagger uses to map tagged items to classification types.</value>
		public IT4PragmaClassificationTypeProvider ClassificationTypeProvider {
			get { return this.classificationTypeProvider; }
		}
	}
}
