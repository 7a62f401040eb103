using System.Linq;


namespace QuaneniaSoftware.Text.Languages.BatchFile
{
    /// <summary>
    /// An example text provider for the BatchFile language.
    /// </summary>
    public class BatchFileExampleTextProvider : IExampleTextProvider
    {
        /// <summary>
        /// Gets a text string that serves as an example for the language.
        /// </summary>
        /// <value>A text string that serves as an example.</value>
        public string ExampleText
        {
            // Verbatim string, so each doubled quote becomes one quote in the sample and the line
            // breaks are kept; it mixes a command, echo lines, a loop variable and a %date%
            // variable to show several categories.
            get { return @"@echo off
echo.
echo Transfer feed from am to mn
for /F ""token=1-12 delims=/"" %%H in (""%date%"") do set TheDate=%H-%I-%J " ; }
        }
    }
}
