using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using System;

namespace QuaneniaSoftware.Text.Languages.Ruby
{
	// RubyTokenTaggerProvider (Class)
	/// <summary>
	/// Represents a provider of <see cref="RubyTokenTagger"/> instances.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class RubyTokenTaggerProvider : TaggerProviderBase<RubyTokenTagger>, ICodeDocumentTaggerProvider 
	{
		
		#region TaggerFactory (Class)

		/// <summary>
		/// Provides factory methods for creating package taggers.
		/// </summary>
		public class TaggerFactory 
		{
			
			// Member variables
			private ICodeDocument document;
			private RubyTokenTaggerProvider provider;

			/// <summary>
			/// Initializes a new instance of the <see cref="RubyTokenTaggerProvider.TaggerFactory"/> class.
			/// </summary>
			/// <param name="provider">The <see cref="RubyTokenTaggerProvider"/> that 
			/// owns this factory.</param>
			/// <param name="document">The <see cref="ICodeDocument"/> instance to tag.</param>
			internal TaggerFactory(RubyTokenTaggerProvider provider, ICodeDocument document) 
			{
				this.document = document;
				this.provider = provider;
			}

			/// <summary>
			/// Creates a <see cref="RubyTokenTagger"/>.
			/// </summary>
			/// <returns>A <see cref="RubyTokenTagger"/>.</returns>
			public RubyTokenTagger CreateTagger() 
			{
				return new RubyTokenTagger(this.document, this.provider.classificationTypeProvider);
			}
		}

		#endregion
		
		// Member variables
		private IRubyClassificationTypeProvider classificationTypeProvider;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="RubyTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">An <see cref="IRubyClassificationTypeProvider"/> instance.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> 
		/// is a null reference (Nothing in Visual Basic).</exception>
		public RubyTokenTaggerProvider(IRubyClassificationTypeProvider classificationTypeProvider) 
		{
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}

		#endregion

		/// <summary>
		/// Returns the tagger of the specified type for this provider.
		/// </summary>
		/// <typeparam name="T">The type of tag provided by the tagger.</typeparam>
		/// <param name="document">The <see cref="ICodeDocument"/> to which the 
		/// tagger should be bound.</param>
		/// <returns>The <see cref="ITagger{T}"/> of the specified type for this provider.</returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag 
		{
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(RubyTokenTagger))) 
			{
				TaggerFactory factory = new TaggerFactory(this, document);
				return (ITagger<T>)document.Properties.GetOrCreateSingleton<RubyTokenTagger>(typeof(ITagger<ITokenTag>), new PropertyDictionary.Creator<RubyTokenTagger>(factory.CreateTagger));
			}
			
			return null;
		}
	}
}
