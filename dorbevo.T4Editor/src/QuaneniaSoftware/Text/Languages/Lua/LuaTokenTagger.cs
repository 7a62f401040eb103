using System;

namespace QuaneniaSoftware.Text.Languages.Lua
{
	/// <summary>
	/// Represents a tagger that tags Lua specific text.
	/// </summary>
	public class LuaTokenTagger : QuaneniaSoftware.Text.Tagging.Implementation.TokenTagger
	{

		private ILuaClassificationTypeProvider classificationTypeProvider;


		/// <summary>
		/// Initializes a new instance of the <see cref="LuaTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The document to which the tagger is attached.</param>
		/// <param name="classificationTypeProvider">The provider for accessing classification types.</param>
		public LuaTokenTagger(ICodeDocument document, ILuaClassificationTypeProvider classificationTypeProvider) : base(document) {
			// Null is rejected here, so ClassificationTypeProvider never returns null.
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets the provider for accessing classification types.
		/// </summary>
		public ILuaClassificationTypeProvider ClassificationTypeProvider {
			get {
				return this.classificationTypeProvider;
			}
		}

	}

}
