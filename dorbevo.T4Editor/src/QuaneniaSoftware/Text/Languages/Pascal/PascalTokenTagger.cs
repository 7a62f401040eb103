/*
 * A Pascal token tagger bound to a document that keeps the classification type provider it was
 * given and exposes it read-only. A null provider throws ArgumentNullException before the field is
 * set, so the property never returns null.
 */
namespace QuaneniaSoftware.Text.Languages.Pascal
{
    using QuaneniaSoftware.Text.Tagging.Implementation;

    public class PascalTokenTagger : TokenTagger
    {
        private IPascalClassificationTypeProvider _classificationTypeProvider;

        public PascalTokenTagger(ICodeDocument document, IPascalClassificationTypeProvider classificationTypeProvider) : base(document)
        {
            if (classificationTypeProvider == null)
                throw new System.ArgumentNullException(Support.StringResolver.ResolveString(26282));

            this._classificationTypeProvider = classificationTypeProvider;
        }

        public IPascalClassificationTypeProvider ClassificationTypeProvider
        {
            get { return this._classificationTypeProvider; }
        }
    }
}
