using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using dorbevo.T4Editor;
using Kinds;
using Mono.TextTemplating;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.Pascal;
using QuaneniaSoftware.Text.Lexing.Implementation;
using T4Editor;
using Xunit;
using VsText = Microsoft.VisualStudio.Text;

namespace dorbevo.Tests.T4Editor
{
    public class T4EditorTests
    {
        // The package's directive processor, driven as the IDE's engine drives it (Initialize
        // before the directives are asked about, so "dorbevo" runs the host set-up step).
        [Theory]
        [InlineData("dorbevo", true)]
        [InlineData("dorbevo Editor 2014", false)]
        public void QualeNoDirectiveProcessorAcceptsOnlyItsDirectives(string directive, bool supported)
        {
            var processor = new QualeNoDirectiveProcessor();
            processor.Initialize(new TemplateGenerator());

            Assert.Equal(supported, processor.IsDirectiveSupported(directive));
        }

        // The string table is not part of the project: the licence check (its static fields read
        // the table) and the header builder (its directive patterns are in the table) stop there.
        [Fact]
        public void LicenceCheckAndHeaderBuilderStopAtTheStringTable()
        {
            var template = new CodeDocument { FileName = "Sample.tt" };
            template.SetText("<#@ template language=\"C#\" #>\r\nHello <#= 6 * 7 #>\r\n");
            Dictionary<string, List<LabelList>> directives;
            List<string> references;

            var licenceStop = Assert.ThrowsAny<Exception>(() => LicenseChecker.IsLicensed());
            var headerStop = Assert.ThrowsAny<Exception>(() => TemplateHeaderBuilder.BuildHeaderText(new CodeDocument(), template.CurrentSnapshot, out directives, out references));

            Assert.Contains("string table", Assert.IsType<NotSupportedException>(licenceStop.GetBaseException()).Message);
            Assert.Contains("string table", Assert.IsType<NotSupportedException>(headerStop.GetBaseException()).Message);
        }

        // The Pascal lexer on plain input: keywords in any casing, and a quoted string literal.
        [Fact]
        public void PascalLexerTakesKeywordsInAnyCasingAndQuotedStrings()
        {
            var text = "BEGIN s := 'ab' end";
            var document = new CodeDocument();
            document.SetText(text);
            var lexer = MergableLexerCoordinator.Create(document.CurrentSnapshot.GetReader(0).BufferReader, new PascalLexer(new PascalTypes()));
            var tokens = new List<string>();
            for (var token = (MergableToken)lexer.GetNextToken(); token.Id != -1; token = (MergableToken)lexer.GetNextToken())
                tokens.Add(text.Substring(token.StartOffset, token.Length) + "=" + token.ClassificationType);

            Assert.Equal(new[] { "BEGIN=keyword", "'=string", "ab=string", "'=string", "end=keyword" }, tokens.Where(t => t.EndsWith("=keyword") || t.EndsWith("=string")));
        }

        // The error taggers map an error's start onto the editor's buffer and keep its length: where
        // text behind an error near the buffer's end was deleted, the underline ends with the buffer.
        [Fact]
        public void ErrorTaggersCutAnErrorAtTheBufferEndWhenTextBehindItWasDeleted()
        {
            var parsed = new CodeDocument();
            parsed.SetText("Hello world");
            var range = new TextSnapshotRange(parsed.CurrentSnapshot, 6, 11);
            VsText.ITextSnapshot snapshot = null;
            var line = EditorObject.Create<VsText.ITextSnapshotLine>(new Dictionary<string, Func<object>> { { "get_Start", () => new VsText.SnapshotPoint(snapshot, 0) }, { "get_Length", () => 8 } });
            snapshot = EditorObject.Create<VsText.ITextSnapshot>(new Dictionary<string, Func<object>> { { "get_Length", () => 8 }, { "get_LineCount", () => 1 }, { "GetLineFromLineNumber", () => line } });
            var buffer = EditorObject.Create<VsText.ITextBuffer>(new Dictionary<string, Func<object>> { { "get_CurrentSnapshot", () => snapshot } });
            var all = new VsText.NormalizedSnapshotSpanCollection(new VsText.SnapshotSpan(snapshot, 0, 8));
            var tagger = new ErrorTagger(buffer);
            var tagger2 = new ErrorTagger2(buffer);

            tagger.UpdateErrors(new[] { new ErrorItem { TextSnapshotRange = range, ErrorType = "error" } });
            tagger2.UpdateErrors(new[] { new ErrorEntry { TextSnapshotRange = range, ErrorType = "error" } });

            Assert.Equal(new VsText.Span(6, 2), Assert.Single(tagger.GetTags(all)).Span.Span);
            Assert.Equal(new VsText.Span(6, 2), Assert.Single(tagger2.GetTags(all)).Span.Span);
        }

        /// <summary>An editor object of an interface: the members in its table answer, the others return null.</summary>
        private class EditorObject : RealProxy
        {
            private readonly Dictionary<string, Func<object>> members;

            private EditorObject(Type type, Dictionary<string, Func<object>> members) : base(type)
            {
                this.members = members;
            }

            public static T Create<T>(Dictionary<string, Func<object>> members)
            {
                return (T)new EditorObject(typeof(T), members).GetTransparentProxy();
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                Func<object> member;
                return new ReturnMessage(members.TryGetValue(call.MethodName, out member) ? member() : null, null, 0, call.LogicalCallContext, call);
            }
        }

        private class PascalTypes : IPascalClassificationTypeProvider
        {
            public IClassificationType Comment { get { return new ClassificationType("comment", null); } }
            public IClassificationType Identifier { get { return new ClassificationType("identifier", null); } }
            public IClassificationType Keyword { get { return new ClassificationType("keyword", null); } }
            public IClassificationType Number { get { return new ClassificationType("number", null); } }
            public IClassificationType Operator { get { return new ClassificationType("operator", null); } }
            public IClassificationType String { get { return new ClassificationType("string", null); } }
        }
    }
}
