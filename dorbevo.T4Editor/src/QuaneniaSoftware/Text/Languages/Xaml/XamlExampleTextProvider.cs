
#if !IDEPlatform

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using QuaneniaSoftware.Text.Languages.Xml.Implementation;

#if XmlAssistProDLL
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
#endif

#else

using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Language.StandardClassification;
using Microsoft.VisualStudio.Shell;

#endif

namespace QuaneniaSoftware.Text.Languages.Xaml
{
	/// <summary>
	/// Represents a default text provider for example source code.
	/// </summary>
	public class XamlExampleTextProvider : IExampleTextProvider
	{
		/// <summary>
		/// Gets the source code text used to provide an example representation of the language.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> containing the source code to return.
		/// </returns>
		public string ExampleText { get { 
				return Support.StringResolver.ResolveString(93309);
			} }
	}
}
#pragma warning restore 108, 1591
