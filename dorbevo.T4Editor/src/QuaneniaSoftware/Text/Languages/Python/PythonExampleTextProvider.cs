namespace QuaneniaSoftware.Text.Languages.Python {
    using System.CodeDom.Compiler;
    using QuaneniaSoftware.Text.Languages.Python;
    
    /// <summary>
    /// Represents a class that provides example language source code.
    /// </summary>
    /// <remarks>This example is for Python.</remarks>
    [GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class PythonExampleTextProvider : IExampleTextProvider {
        
        /// <summary>
        /// Gets the example text.
        /// </summary>
        public string ExampleText {
            get {
                return @"
# This is a comment

import subprocess
from subprocess import PIPE

outputFolder = ""%s""%sqlDefinesPath
outputFilePrefix = ""Sql"" + ""%s"" # comment
inputFile = expandpath(""%sLodConstants.xml"") # Input file name
evaluatorCommand = findExe(r""%sTools\Evaluator\Evaluator.exe"")
generatorCommand = findExe(""%sTools/Generator/Generator.exe"") 

def Test(param1, param2 = None, param3 = None):
  print param1, param2? param3?

Test(1)
Test(1, 2)
Test(1, 2, 3) # Comment here... 

for i in range(1,100):
    print i

spawnGenerator = """"""
phony shared {0} expandPath(""ActorGeneratorSpawnPoints.xml"")
Tools\Generator\Generator.exe {0} expandPath(@@@@{1})
""""""
"""" This is a multi-
Line string
""""""
";
            }
        }
    }
}
