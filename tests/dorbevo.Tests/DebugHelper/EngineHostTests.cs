using System.IO;
using dorbevo.DebugHelper;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Mono.TextTemplating;
using Xunit;

namespace dorbevo.Tests.DebugHelper
{
    public class EngineHostTests
    {
        /// <summary>The IDE's templating components, as the IDE hands them to the service.</summary>
        private class Components : ITextTemplatingComponents
        {
            public ITextTemplatingEngineHost Host { get; set; }
            public ITextTemplatingEngine Engine { get; set; }
            public string InputFile { get; set; }
            public object Hierarchy { get; set; }
        }

        [Fact]
        public void TemplateRunThroughTheHostResolvesIncludeAndParameterThroughTheService()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dh-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "greeting.t4"), "Hello <#= Name #>!");
            var ideHost = new TemplateGenerator();
            ideHost.IncludePaths.Add(dir);
            // The parameter is registered on the IDE host, and the template can only get it
            // through the service.
            ideHost.AddParameter(null, null, "Name", "World");
            // The same TemplateGenerator is both the IDE host inside the components and the host
            // given to the service.
            var service = new DorbevoService(new Components { Host = ideHost }, ideHost);
            var host = new LormeVexTemplatingEngineHost(service);

            // greeting.t4 is found only through the include path added to the IDE host, so this
            // checks that includes go through the service.
            string output = new Engine().ProcessTemplate(
                "<#@ template hostspecific=\"true\" #><#@ parameter name=\"Name\" type=\"System.String\" #><#@ include file=\"greeting.t4\" #>", host);

            // When errors exist, the first one is shown as the failure message.
            Assert.False(ideHost.Errors.HasErrors, ideHost.Errors.Count > 0 ? ideHost.Errors[0].ToString() : "");
            Assert.Equal("Hello World!", output.Trim());
        }
    }
}
