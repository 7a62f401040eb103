/*
 * Grammar options type for the VB implementation that adds nothing to its base class and
 * interface.
 */
namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
    using QuaneniaSoftware.Text.Languages.DotNet.Implementation;

    public class VBGrammarOptions : DotNetGrammarOptionsBase, IVBGrammarOptions
    {
        public VBGrammarOptions()
        {
        }
    }
}
