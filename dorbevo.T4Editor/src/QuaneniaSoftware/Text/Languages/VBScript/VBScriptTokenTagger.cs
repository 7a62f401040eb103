/*
 * Tags tokens of a code document and holds the VBScript classification provider, which callers
 * read back through a property.
 */
namespace QuaneniaSoftware.Text.Languages.VBScript {
	
	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	
	public class VBScriptTokenTagger : TokenTagger {
		
		private IVBScriptClassificationTypeProvider classificationTypeProvider;
		
		public VBScriptTokenTagger(ICodeDocument document, IVBScriptClassificationTypeProvider classificationTypeProvider) : base(document) {
			// A null provider is rejected here, so the property never returns null.
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}
		
		public IVBScriptClassificationTypeProvider ClassificationTypeProvider {
			get { return classificationTypeProvider; }
		}
	}
}
