using System;
using System.CodeDom.Compiler;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Text.Implementation;

namespace QuaneniaSoftware.Text.Languages.PowerShell {
    [GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class PowerShellTokenTaggerProvider : TaggerProviderBase<PowerShellTokenTagger>, ICodeDocumentTaggerProvider {
        
        #region Fields
        private IPowerShellClassificationTypeProvider classificationTypeProvider_;
        
        #endregion
        
        #region Constructors and Destructor

        /// <summary>Initializes a new instance of the PowerShellTokenTaggerProvider class.</summary>
        /// <param name="classificationTypeProvider">An IPowerShellClassificationTypeProvider instance.</param>
        public PowerShellTokenTaggerProvider(IPowerShellClassificationTypeProvider classificationTypeProvider) {
            if (classificationTypeProvider == null)
                throw new ArgumentNullException("classificationTypeProvider");
            this.classificationTypeProvider_ = classificationTypeProvider;
        }

        #endregion
        
        #region Methods

        /// <summary>Gets a tagger instance for the specified code document.</summary>
        /// <typeparam name="T">The type of tags being aggregated upon.</typeparam>
        /// <param name="document">The ICodeDocument for which a tagger is being requested.</param>
        /// <returns>An ITagger&lt;TTag&gt; instance.</returns>
        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
        
            // Check type
            if (typeof(ITagger<T>).IsAssignableFrom(typeof(PowerShellTokenTagger)))
        	    return document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), new PropertyDictionary.Creator<PowerShellTokenTagger>(
                    new TaggerFactory(this, document).CreateTagger)) as ITagger<T>;
        	return null;
        }

        public class TaggerFactory {
            
            #region Fields

            private ICodeDocument document_;
            private PowerShellTokenTaggerProvider provider_;

            #endregion

            #region Constructors and Destructor

            /// <summary>Initializes a new instance of the TaggerFactory class.</summary>
            /// <param name="provider">The provider.</param>
            /// <param name="document">The document.</param>
            internal TaggerFactory(PowerShellTokenTaggerProvider provider, ICodeDocument document) {
                this.provider_ = provider;
                this.document_ = document;
            }
            #endregion
            
            #region Methods

            /// <summary>Creates a new instance.</summary>
            /// <returns>A PowerShellTokenTagger instance.</returns>
            public PowerShellTokenTagger CreateTagger() {
                ICodeDocument document = this.document_;
                IPowerShellClassificationTypeProvider classificationTypeProvider = this.provider_.classificationTypeProvider_;
                return new PowerShellTokenTagger(document, classificationTypeProvider);
            }
            #endregion
        }
        #endregion
    }
}
