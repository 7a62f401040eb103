using System;
using System.Collections.Generic;
using System.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Parsing {

	public enum ParseErrorLevel { Information, Warning, Error }

	public interface IParseError {
		IClassificationType ClassificationType { get; }
		string Description { get; }
		ParseErrorLevel Level { get; }
		TextPositionRange PositionRange { get; }
	}

	public interface IParser {
		IParseData Parse(IParseRequest request);
	}

	public interface IParseRequest {
		ISyntaxLanguage Language { get; }
		IParser Parser { get; }
		int Priority { get; }
		ITextSnapshot Snapshot { get; }
		string SourceKey { get; }
		Implementation.IParseTarget Target { get; }
		ITextBufferReader TextBufferReader { get; }
	}

	public static class AstNodeEnumeratorExtensions {
		/// <summary>
		/// Lets <c>foreach</c> run over the enumerator a node's <c>GetChildrenEnumerator</c> returns.
		/// </summary>
		public static IEnumerator<IAstNode> GetEnumerator(this IEnumerator<IAstNode> enumerator) {
			return enumerator;
		}
	}

	public interface IAstNode {
		IList<IAstNode> Children { get; }
		int? EndOffset { get; set; }
		bool HasChildren { get; }
		int Id { get; }
		int? Length { get; }
		IAstNode Parent { get; set; }
		int? StartOffset { get; set; }
		string Value { get; set; }
		IAstNode FindChildNode(int offset);
		IAstNode FindDescendantNode(int offset);
		string ToTreeString(int indentLevel);
	}
}

namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>
	/// Represents a parser, whose key is the one given at creation.
	/// </summary>
	public abstract class ParserBase : IParser, IKeyedObject {
		private string key;

		protected ParserBase(string key) {
			this.key = key;
		}

		public string Key { get { return key; } }

		public abstract IParseData Parse(IParseRequest request);
	}

	public class ParseError : IParseError {
		public ParseError(ParseErrorLevel level, string description, TextPositionRange positionRange) {
			this.Level = level;
			this.Description = description;
			this.PositionRange = positionRange;
		}
		public IClassificationType ClassificationType { get; set; }
		public string Description { get; private set; }
		public ParseErrorLevel Level { get; private set; }
		public TextPositionRange PositionRange { get; private set; }
		public override string ToString() { return this.Level + " " + this.PositionRange + ": " + this.Description; }
	}

	public interface IParseTarget {
		Guid UniqueId { get; }
		void NotifyParseComplete(IParseRequest request, IParseData data);
	}

	/// <summary>
	/// Represents a request to parse text, and the target that receives the result.
	/// </summary>
	public class ParseRequest : IParseRequest {
		public ParseRequest(string sourceKey, ITextBufferReader textBufferReader, IParser parser, IParseTarget target) {
			if (parser == null)
				throw new ArgumentNullException("parser");
			this.SourceKey = sourceKey;
			this.TextBufferReader = textBufferReader;
			this.Parser = parser;
			this.Target = target;
		}

		/// <summary>
		/// The parser comes from the language. If the language provides none, the chained
		/// constructor throws ArgumentNullException.
		/// </summary>
		public ParseRequest(string sourceKey, ITextBufferReader textBufferReader, ISyntaxLanguage language, IParseTarget target)
			: this(sourceKey, textBufferReader, language.GetService<IParser>(), target) {
			this.Language = language;
		}

		public ISyntaxLanguage Language { get; set; }
		public IParser Parser { get; private set; }
		public int Priority { get; set; }
		public ITextSnapshot Snapshot { get; set; }
		public string SourceKey { get; private set; }
		public IParseTarget Target { get; private set; }
		public ITextBufferReader TextBufferReader { get; private set; }

		/// <summary>
		/// WaitForParse compares this key with each request's SourceKey, so a request can be waited
		/// on by document only if it uses this key. A null document gives a null key.
		/// </summary>
		public static string GetParseHashKey(ICodeDocument document) {
			return document == null ? null : document.UniqueId.ToString();
		}
	}

	public interface IParseRequestDispatcher {
		void QueueRequest(IParseRequest request);
		void WaitForParse(string parseHashKey);
	}

	public static class AmbientParseRequestDispatcherProvider {
		public static IParseRequestDispatcher Dispatcher { get; set; }
	}

	/// <summary>
	/// Represents a text buffer reader over a string.
	/// </summary>
	public class StringTextBufferReader : TextBufferReaderBase {
		/// <summary>
		/// A null text reads as empty text.
		/// </summary>
		public StringTextBufferReader(string text) : base(text ?? string.Empty) { }
	}

	/// <summary>
	/// Represents the base of an abstract syntax tree node; children come from
	/// <see cref="GetChildrenEnumerator"/>.
	/// </summary>
	public abstract class AstNodeBase : IAstNode {
		private string value;

		public virtual int Id { get { return 0; } }
		public virtual string Value { get { return value; } set { this.value = value; } }
		public int? StartOffset { get; set; }
		public int? EndOffset { get; set; }
		/// <summary>
		/// For example, offsets 5 and 9 give 4. If either offset is unset, the length is null.
		/// </summary>
		public int? Length { get { return (StartOffset.HasValue && EndOffset.HasValue) ? EndOffset - StartOffset : null; } }
		public IAstNode Parent { get; set; }

		protected virtual IEnumerator<IAstNode> GetChildrenEnumerator() {
			yield break;
		}

		/// <summary>
		/// Each call builds a new read-only list and skips null children. HasChildren and
		/// FindChildNode therefore enumerate the children again every time.
		/// </summary>
		public virtual IList<IAstNode> Children {
			get {
				List<IAstNode> children = new List<IAstNode>();
				IEnumerator<IAstNode> enumerator = this.GetChildrenEnumerator();
				while (enumerator != null && enumerator.MoveNext())
					if (enumerator.Current != null)
						children.Add(enumerator.Current);
				return children.AsReadOnly();
			}
		}

		public virtual bool HasChildren { get { return this.Children.Count > 0; } }

		/// <summary>
		/// This returns the first child whose half-open range holds the offset. Children lacking
		/// either offset are never found.
		/// </summary>
		public IAstNode FindChildNode(int offset) {
			foreach (IAstNode child in this.Children)
				if (child.StartOffset.HasValue && child.EndOffset.HasValue && child.StartOffset.Value <= offset && offset < child.EndOffset.Value)
					return child;
			return null;
		}

		/// <summary>
		/// This returns the deepest node holding the offset, or null (never this node) when no
		/// child holds it.
		/// </summary>
		public IAstNode FindDescendantNode(int offset) {
			IAstNode result = null;
			IAstNode node = this.FindChildNode(offset);
			while (node != null) {
				result = node;
				node = node.FindChildNode(offset);
			}
			return result;
		}

		public string ToTreeString(int indentLevel) {
			StringBuilder builder = new StringBuilder();
			this.AppendTree(builder, this, indentLevel);
			return builder.ToString();
		}

		private void AppendTree(StringBuilder builder, IAstNode node, int level) {
			// Each level is indented by two spaces. A node with no value is shown by its type
			// name.
			builder.Append(' ', level * 2).Append(node.Value ?? node.GetType().Name);
			builder.AppendFormat("[{0}-{1}]", node.StartOffset, node.EndOffset).AppendLine();
			foreach (IAstNode child in node.Children)
				this.AppendTree(builder, child, level + 1);
		}

		public override string ToString() { return this.Value ?? base.ToString(); }
	}

	/// <summary>
	/// Represents a general node whose children are held in a list.
	/// </summary>
	public class DefaultAstNode : AstNodeBase {
		private List<IAstNode> children = new List<IAstNode>();
		private int id;

		public DefaultAstNode() { }
		public DefaultAstNode(int id, string value) {
			this.id = id;
			this.Value = value;
		}

		public override int Id { get { return id; } }
		/// <summary>
		/// This returns the live list, so callers can add children. Adding a child does not set its
		/// Parent.
		/// </summary>
		public override IList<IAstNode> Children { get { return children; } }

		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			return children.GetEnumerator();
		}
	}

	public abstract class AstNodeIdProviderBase : Lexing.IIdProvider {
		public abstract int MinId { get; }
		public abstract int MaxId { get; }
		public abstract bool ContainsId(int id);
		public abstract string GetDescription(int id);
		public abstract string GetKey(int id);
	}
}
