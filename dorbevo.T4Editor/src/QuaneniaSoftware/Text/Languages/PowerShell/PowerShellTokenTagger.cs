using System;
using System.CodeDom.Compiler;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Text.Implementation;

namespace QuaneniaSoftware.Text.Languages.PowerShell {
    [GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public  class PowerShellTokenTagger : TokenTagger {
        
        #region Fields
        
        private IPowerShellClassificationTypeProvider classificationTypeProvider_;
        
        #endregion
        
        #region Constructors and Destructor
        
        /// <summary>Initializes a new instance of the PowerShellTokenTagger class.</summary>
        /// <param name="document">The ICodeDocument for which this instance is providing tags.</param>
        /// <param name="classificationTypeProvider">An IPowerShellClassificationTypeProvider instance.</param>
        public PowerShellTokenTagger(ICodeDocument document, IPowerShellClassificationTypeProvider classificationTypeProvider) 
                : base(document) {
            
            if (classificationTypeProvider == null)
                throw new ArgumentNullException("classificationTypeProvider");
            this.classificationTypeProvider_ = classificationTypeProvider;
        }
        
        #endregion
        
        #region Properties

        /// <summary>Gets the classification type provider for classifying tags.</summary>
        public IPowerShellClassificationTypeProvider ClassificationTypeProvider {
            get {
                return this.classificationTypeProvider_;
            }
        }
        #endregion
    }
}
