namespace dorbevo.T4Editor.Languages.Xml{
    using System.CodeDom.Compiler;

    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Text.Tagging.Implementation;
    using QuaneniaSoftware.Text.Parsing;

    /// <summary>
    /// Provides example text that features all supported language entities for the <b>Xml</b> language.
    /// </summary>
    [GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class XmlExampleTextProvider : IExampleTextProvider {
            /// <summary>
            /// Gets the example text for the language.
            /// </summary>
            public string ExampleText {
                get {
                    return @"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""no"" ?>
<!DOCTYPE example SYSTEM ""example.dtd"" [
   <!ENTITY myEntity ""&#60;Some Text&#62;"" >
]>
<example>
    <body>
        what is &myEntity;
        <![CDATA[ ]]>
    </body>
    <!-- A comment -->
</example>
";
                }
            }
        }
}
