namespace QuaneniaSoftware.Text.Languages.Ruby
{
	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;

	/// <summary>
	/// Represents the default implementation of a <see cref="ITokenTagger"/>.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class RubyTokenTagger : TokenTagger 
	{
		
		// Member variables
		private IRubyClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="RubyTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The <see cref="ICodeDocument"/> instance to tag.</param>
		/// <param name="classificationTypeProvider">An <see cref="IRubyClassificationTypeProvider"/> instance.</param>
		/// <exception cref="ArgumentNullException">
		/// 	<para><paramref name="classificationTypeProvider"/> is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		public RubyTokenTagger(ICodeDocument document, IRubyClassificationTypeProvider classificationTypeProvider) : base(document) 
		{
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Returns the <see cref="IRubyClassificationTypeProvider"/> instance for the tagger.
		/// </summary>
		/// <value>An <see cref="IRubyClassificationTypeProvider"/> instance.</value>
		public IRubyClassificationTypeProvider ClassificationTypeProvider 
		{
			get 
			{
				return this.classificationTypeProvider;
			}
		}
	}
}
