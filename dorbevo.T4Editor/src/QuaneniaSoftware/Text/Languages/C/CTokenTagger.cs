using GeneratedCode = global::System.CodeDom.Compiler.GeneratedCodeAttribute;

namespace QuaneniaSoftware.Text.Languages.C
{
	/// <summary>
	/// Represents a tagger for C language elements.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CTokenTagger : QuaneniaSoftware.Text.Tagging.Implementation.TokenTagger
	{
		private ICClassificationTypeProvider _classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="CTokenTagger" /> class.
		/// </summary>
		/// <param name="document">The <see cref="ICodeDocument " /> instance that owns this element tagger.</param>
		/// <param name="classificationTypeProvider">The <see cref="ICClassificationTypeProvider" /> instance.</param>
		/// <exception cref="ArgumentNullException">The specified classification type provider is a null reference (Nothing in Visual Basic).</exception>
		public CTokenTagger(ICodeDocument document, ICClassificationTypeProvider classificationTypeProvider) : base(document)
		{
			if (classificationTypeProvider == null)
				throw new System.ArgumentNullException("classificationTypeProvider");
			
			_classificationTypeProvider = classificationTypeProvider;
		}
		
		/// <summary>
		/// Gets a reference to the language-specific <see cref="ICClassificationTypeProvider" /> instance.
		/// </summary>
		/// <value>
		/// A reference to the language-specific <see cref="ICClassificationTypeProvider" /> instance.
		/// </value>
		public ICClassificationTypeProvider ClassificationTypeProvider
		{
			get
			{
				return _classificationTypeProvider;
			}
		}
	}
}
