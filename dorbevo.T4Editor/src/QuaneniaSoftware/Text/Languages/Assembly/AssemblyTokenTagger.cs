namespace QuaneniaSoftware.Text.Languages.Assembly
{
	using System;
	using QuaneniaSoftware.Text.Tagging.Implementation;

	/// <summary>
	/// Provides a recognizer for tokens.
	/// </summary>
	public class AssemblyTokenTagger : TokenTagger 
	{
		private IAssemblyClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The <see cref="ICodeDocument"/> associated with this service.</param>
		/// <param name="classificationTypeProvider">The associated classification type provider.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</para>
		/// </exception>
		public AssemblyTokenTagger(ICodeDocument document, IAssemblyClassificationTypeProvider classificationTypeProvider) 
			: base(document) {
			// Rejected here so ClassificationTypeProvider is never null for a constructed tagger.
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");

			// Kept only for callers to read through ClassificationTypeProvider; nothing in this
			// class uses it.
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets the associated classification type provider.
		/// </summary>
		/// <value>The associated classification type provider.</value>
		public IAssemblyClassificationTypeProvider ClassificationTypeProvider {
			get { return classificationTypeProvider; }
		}
	}
}
