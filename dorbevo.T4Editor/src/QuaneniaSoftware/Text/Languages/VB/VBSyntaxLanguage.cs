namespace QuaneniaSoftware.Text.Languages.VB {
	using System.ComponentModel.Design;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Utility;

	/// <summary>
	/// Represents the VB syntax language implementation.
	/// </summary>
	public class VBSyntaxLanguage : SyntaxLanguage {

		/// <summary>
		/// Initializes a new instance of the <see cref="VBSyntaxLanguage"/> class.
		/// </summary>
		public VBSyntaxLanguage() : base(global::Support.StringResolver.ResolveString(951)) {
			// A single provider is shared by the lexer and the tagger provider, so both classify
			// with the same type instances.
			VBClassificationTypeProvider classificationTypeProvider=new VBClassificationTypeProvider();
			// Every type is registered up front, so default styles exist before lexing or the
			// settings page first asks for them.
			classificationTypeProvider.RegisterAll();
			this.RegisterService<ILexer>(new VBLexer(classificationTypeProvider));
			this.RegisterService<VBTokenTaggerProvider>(new VBTokenTaggerProvider(classificationTypeProvider));
			this.RegisterService<IExampleTextProvider>(new VBExampleTextProvider());

		}

	}
}
