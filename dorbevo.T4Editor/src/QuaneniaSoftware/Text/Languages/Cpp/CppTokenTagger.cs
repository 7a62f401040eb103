namespace QuaneniaSoftware.Text.Languages.Cpp
{
	using System;
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using QuaneniaSoftware.Text.Utility;

	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CppTokenTagger : TokenTagger {
		
		private ICppClassificationTypeProvider classificationTypeProvider;
		
		/// <summary>
		/// Initializes a new instance of the CppTokenTagger class.
		/// </summary>
		/// <param name="document">The <see cref="ICodeDocument"/> that owns the tagger.</param>
		/// <param name="classificationTypeProvider">An <see cref="ICppClassificationTypeProvider"/>.</param>
		public CppTokenTagger(ICodeDocument document, ICppClassificationTypeProvider classificationTypeProvider) : base(document) {
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
				
			this.classificationTypeProvider = classificationTypeProvider;
		}
		
		/// <summary>
		/// Gets the <see cref="ICppClassificationTypeProvider"/> instance used to provide type indexes.
		/// </summary>
		public ICppClassificationTypeProvider ClassificationTypeProvider {
			get { return classificationTypeProvider; }
		}
		
	}
}
