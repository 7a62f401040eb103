/*
 * Describes one parameter of a HelpSignature: its documentation text, its span within the
 * signature's content string, its name and its owning signature. All of these are set once by the
 * constructor through private setters and exposed through IParameter.
 */
using System;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;

namespace T4Editor
{
    class SignatureParameter : IParameter
    {
        string documentation;
        /// <summary>
        /// The span is measured within the signature's content string, not the text buffer. For
        /// example, "string b" in "void F(int a, string b)" has start 14 and length 8.
        /// </summary>
        Microsoft.VisualStudio.Text.Span locus;
        string name;
        ISignature signature;
        Microsoft.VisualStudio.Text.Span OwnerDocumentLocus;

        public SignatureParameter(string documentation, Span locus, string name, ISignature signature)
        {
            SetDocumentation(documentation);
            SetLocus(locus);
            Name = name;
            SetSignature(signature);
        }

        string IParameter.Documentation
        {
            get { return documentation; }
        }

        private void SetDocumentation(string value)
        {
            documentation = value;
        }

        Span IParameter.Locus
        {
            get { return locus; }
        }

        /// <summary>
        /// This returns the same span as Locus, so the plain and pretty-printed positions are
        /// identical.
        /// </summary>
        Span IParameter.PrettyPrintedLocus
        {
            get { return locus; }
        }

        private void SetLocus(Span value)
        {
            locus = value;
        }

        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        ISignature IParameter.Signature
        {
            get { return signature; }
        }

        private void SetSignature(ISignature value)
        {
            signature = value;
        }
    }
}
