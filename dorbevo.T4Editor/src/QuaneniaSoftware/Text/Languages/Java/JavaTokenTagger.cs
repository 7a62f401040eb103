namespace QuaneniaSoftware.Text.Languages.Java {

	/// <summary>
	/// Assigns lexical classifications for Java language tokens.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class JavaTokenTagger : QuaneniaSoftware.Text.Tagging.Implementation.TokenTagger {

		private IJavaClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="JavaTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The <see cref="ICodeDocument"/> to tag.</param>
		/// <param name="classificationTypeProvider">The <see cref="IJavaClassificationTypeProvider"/> that will provide lexical classification instances.</param>
		public JavaTokenTagger(ICodeDocument document, IJavaClassificationTypeProvider classificationTypeProvider) : base(document) {
			if (classificationTypeProvider == null) throw new System.ArgumentNullException(Support.StringResolver.ResolveString(26282));
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets a <see cref="IJavaClassificationTypeProvider"/> that provides lexical classification instances.
		/// </summary>
		public IJavaClassificationTypeProvider ClassificationTypeProvider { get { return this.classificationTypeProvider; } }
	}
}
