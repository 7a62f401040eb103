using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {
	public abstract class DocumentationCommentAutoCompleterBase : IDocumentationCommentAutoCompleter {
		private bool isEndTagCompletionEnabled = true;
		private bool isNewLineGenerationEnabled = true;
		private bool isStubGenerationEnabled = true;

		public enum TagKind {
			None,
			Start,
			End
		}

		public class DocTag {
			public DocTag(DocumentationCommentAutoCompleterBase owner, string text) {
				string tag = (text ?? string.Empty).Trim().TrimStart('<').TrimEnd('>');
				if (tag.EndsWith("/"))
					return;
				this.Kind = tag.StartsWith("/") ? TagKind.End : TagKind.Start;
				this.Name = new string(tag.TrimStart('/').TakeWhile(c => !char.IsWhiteSpace(c)).ToArray());
				if (this.Name.Length == 0)
					this.Kind = TagKind.None;
			}

			public TagKind Kind { get; private set; }

			public string Name { get; private set; }
		}

		public class StubTarget {
			public StubTarget(IAstNode targetAstNode, IList<string> parameterNames, IList<string> typeParameterNames, bool hasReturnType) {
				this.TargetAstNode = targetAstNode;
				this.ParameterNames = parameterNames;
				this.TypeParameterNames = typeParameterNames;
				this.HasReturnType = hasReturnType;
			}

			public IAstNode TargetAstNode { get; private set; }

			public IList<string> ParameterNames { get; private set; }

			public IList<string> TypeParameterNames { get; private set; }

			public bool HasReturnType { get; private set; }
		}

		public bool IsEndTagCompletionEnabled {
			get { return this.isEndTagCompletionEnabled; }
			set { this.isEndTagCompletionEnabled = value; }
		}

		public bool IsNewLineGenerationEnabled {
			get { return this.isNewLineGenerationEnabled; }
			set { this.isNewLineGenerationEnabled = value; }
		}

		public bool IsStubGenerationEnabled {
			get { return this.isStubGenerationEnabled; }
			set { this.isStubGenerationEnabled = value; }
		}

		protected string BuildUnclosedTagMessage(IList<string> startTagComponents, IList<string> endTagComponents) {
			DocTag startTag = new DocTag(this, string.Concat(startTagComponents));
			if (startTag.Kind != TagKind.Start)
				return null;
			string endTag = "</" + startTag.Name + ">";
			return string.Concat(endTagComponents).Contains(endTag) ? null : endTag;
		}

		protected void InsertStubDocumentationComment(IEditorView view, TextSnapshotOffset offset, string stub) {
			this.InsertStubDocumentationComment(view, offset.Offset, stub);
		}

		protected void InsertStubDocumentationComment(IEditorView view, int offset, string stub) {
			const string insertionMarker = "{insertion}";
			int insertionIndex = stub.IndexOf(insertionMarker);
			view.Selection.StartOffset = offset;
			view.Selection.EndOffset = offset;
			view.ReplaceSelectedText(TextChangeTypes.AutoComplete, stub.Replace(insertionMarker, string.Empty));
			if (insertionIndex >= 0) {
				view.Selection.StartOffset = offset + insertionIndex;
				view.Selection.EndOffset = offset + insertionIndex;
			}
		}

		public StubTarget FindStubTarget(TextSnapshotOffset offset) {
			ICodeDocument document = offset.Snapshot.Document as ICodeDocument;
			IDotNetParseData parseData = (document != null) ? document.ParseData as IDotNetParseData : null;
			IAstNode node = (parseData != null) ? parseData.Ast : null;
			IAstNode target = null;
			while (node != null) {
				node = node.Children.FirstOrDefault(child => (child.EndOffset ?? 0) > offset.Offset);
				if ((node != null) && (node.StartOffset >= offset.Offset)) {
					target = node;
					break;
				}
			}
			if (target == null)
				return null;

			var parameters = target.Children.OfType<ParameterDeclaration>().Where(p => p.Name != null).Select(p => p.Name.Text).ToList();
			var typeParameters = target.Children.OfType<TypeParameter>().Select(p => p.Name).ToList();
			bool hasReturnType = (target is MethodDeclaration) && (((MethodDeclaration)target).ReturnType != null);
			return new StubTarget(target, parameters, typeParameters, hasReturnType);
		}
	}
}
