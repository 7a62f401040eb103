using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.CSharp;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.CSharp {

    /// <summary>
    /// Generates <see cref="ITokenTag"/> tags for a C Sharp <see cref="ITextSnapshot"/> source snapshot.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class CSharpTokenTagger : TokenTagger {
        #region Fields...
        #region private ICSharpClassificationTypeProvider classificationTypeProvider;

        private ICSharpClassificationTypeProvider classificationTypeProvider;
        #endregion
        #endregion

        #region Constructors and Destructor...

        /// <summary>
        /// Initializes a new instance of the <see cref="CSharpTokenTagger"/> class.
        /// </summary>
        /// <param name="document">The <see cref="ICodeDocument"/> to which to attach the tagger.</param>
        /// <param name="classificationTypeProvider">The <see cref="ICSharpClassificationTypeProvider"/> to use.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</exception>
        public CSharpTokenTagger(ICodeDocument document, ICSharpClassificationTypeProvider classificationTypeProvider)
            : base(document) {

            if (classificationTypeProvider == null)
                throw new ArgumentNullException("classificationTypeProvider");

            this.classificationTypeProvider = classificationTypeProvider;
        }
        #endregion
        
        #region Properties
        
        /// <summary>
        /// A specialized classification type provider that returns classification types specific to the C Sharp language.
        /// </summary>
        /// <value>A specialized classification type provider that returns classification types specific to the C Sharp language.</value>
        public ICSharpClassificationTypeProvider ClassificationTypeProvider { get { return this.classificationTypeProvider; }}
        #endregion
        
    }
}
