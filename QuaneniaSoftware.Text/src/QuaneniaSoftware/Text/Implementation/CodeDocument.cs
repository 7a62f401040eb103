using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Implementation {

	public class ClassificationType : IClassificationType {
		public ClassificationType(string key, string description) {
			this.Key = key;
			this.Description = description;
		}
		public string Key { get; private set; }
		public string Description { get; private set; }
		public override string ToString() { return this.Key; }
	}

	/// <summary>
	/// Represents a language as a registry of the services (lexer, parser, taggers ...) it offers.
	/// </summary>
	public class SyntaxLanguage : ISyntaxLanguage {
		/// <summary>
		/// A list of pairs, not a dictionary: lookups are linear and registration order decides
		/// ties.
		/// </summary>
		private List<KeyValuePair<object, object>> services = new List<KeyValuePair<object, object>>();

		public static readonly ISyntaxLanguage PlainText = new SyntaxLanguage("PlainText");

		public SyntaxLanguage(string key) {
			this.Key = key;
		}

		public string Key { get; private set; }

		public object GetService(Type serviceType) {
			lock (services) {
				// An exact key match comes first. Failing that, the first registered service
				// assignable to the type is returned, whatever key it was registered under.
				foreach (KeyValuePair<object, object> entry in services)
					if (object.Equals(entry.Key, serviceType))
						return entry.Value;
				foreach (KeyValuePair<object, object> entry in services)
					if (serviceType.IsInstanceOfType(entry.Value))
						return entry.Value;
			}
			return null;
		}

		public T GetService<T>() {
			object service = this.GetService(typeof(T));
			return (service is T) ? (T)service : default(T);
		}

		public IEnumerable<T> GetServices<T>() {
			List<T> result = new List<T>();
			lock (services)
				foreach (KeyValuePair<object, object> entry in services)
					if (entry.Value is T && !result.Contains((T)entry.Value))
						result.Add((T)entry.Value);
			return result;
		}

		public void RegisterService<T>(T service) {
			this.RegisterService(typeof(T), service);
		}

		public void RegisterService(object serviceKey, object service) {
			lock (services) {
				// Registering again replaces the old entry, and a null service only unregisters.
				// Both steps run under the same reentrant lock.
				this.UnregisterService(serviceKey);
				if (service != null)
					services.Add(new KeyValuePair<object, object>(serviceKey, service));
			}
		}

		public void UnregisterService<T>() {
			this.UnregisterService(typeof(T));
		}

		public void UnregisterService(object serviceKey) {
			lock (services)
				services.RemoveAll(entry => object.Equals(entry.Key, serviceKey));
		}

		public override string ToString() { return this.Key; }
	}

	/// <summary>
	/// Represents a document of code: its text snapshots, language and the latest parse data.
	/// </summary>
	public partial class CodeDocument : ICodeDocument, IParseTarget {
		private TextSnapshot currentSnapshot;
		/// <summary>
		/// Never null: the Language setter turns null into PlainText.
		/// </summary>
		private ISyntaxLanguage language = SyntaxLanguage.PlainText;
		private IParseData parseData;
		private string fileName;
		private PropertyDictionary properties = new PropertyDictionary();
		private Guid uniqueId = Guid.NewGuid();

		public CodeDocument() {
			// The document starts with an empty snapshot at version 0.
			currentSnapshot = new TextSnapshot(this, string.Empty, 0);
			this.TabSize = 4;
		}

		public event EventHandler<TextSnapshotChangedEventArgs> TextChanged;

		public bool AutoConvertTabsToSpaces { get; set; }
		public bool IsReadOnly { get; set; }
		public int TabSize { get; set; }
		public ITextSnapshot CurrentSnapshot { get { return currentSnapshot; } }
		public PropertyDictionary Properties { get { return properties; } }
		public Guid UniqueId { get { return uniqueId; } }

		public string FileName {
			get { return fileName; }
			set {
				if (fileName == value)
					return;
				// The arguments capture the old and new values before the field changes.
				StringPropertyChangedEventArgs e = new StringPropertyChangedEventArgs(fileName, value);
				fileName = value;
				foreach (ICodeDocumentPropertyChangeEventSink sink in GetSinks<ICodeDocumentPropertyChangeEventSink>(language))
					sink.NotifyFileNameChanged(this, e);
			}
		}

		public ISyntaxLanguage Language {
			get { return language; }
			set {
				value = value ?? SyntaxLanguage.PlainText;
				if (language == value)
					return;
				// Sinks of the old language are detached before the switch, then tokens are reset,
				// sinks of the new language are attached, and finally a reparse is queued.
				foreach (ICodeDocumentLifecycleEventSink sink in GetSinks<ICodeDocumentLifecycleEventSink>(language))
					sink.NotifyDocumentDetached(this);
				language = value;
				currentSnapshot.ResetTokens();
				foreach (ICodeDocumentLifecycleEventSink sink in GetSinks<ICodeDocumentLifecycleEventSink>(language))
					sink.NotifyDocumentAttached(this);
				this.QueueParse();
			}
		}

		public IParseData ParseData {
			get { return parseData; }
			set {
				if (parseData == value)
					return;
				ParseDataPropertyChangedEventArgs e = new ParseDataPropertyChangedEventArgs(parseData, value);
				parseData = value;
				foreach (ICodeDocumentPropertyChangeEventSink sink in GetSinks<ICodeDocumentPropertyChangeEventSink>(language))
					sink.NotifyParseDataChanged(this, e);
				if (this.ParseDataChanged != null)
					this.ParseDataChanged(this, e);
			}
		}

		private static IEnumerable<T> GetSinks<T>(ISyntaxLanguage language) where T : class {
			List<T> sinks = new List<T>(language.GetServices<T>());
			// A language that implements the sink itself is notified first.
			if (language is T && !sinks.Contains((T)language))
				sinks.Insert(0, (T)language);
			return sinks;
		}

		public ITextChange CreateTextChange(TextChangeTypes type, TextChangeOptions options) {
			return currentSnapshot.CreateTextChange(type, options);
		}

		public bool InsertText(TextChangeTypes type, int offset, string text, TextChangeOptions options) {
			return this.ReplaceText(type, new TextRange(offset), text, options);
		}

		public bool ReplaceText(TextChangeTypes type, TextRange textRange, string text, TextChangeOptions options) {
			ITextChange change = this.CreateTextChange(type, options);
			change.ReplaceText(textRange, text);
			return change.Apply();
		}

		public bool SetText(string text) {
			// The whole current text is replaced in one change.
			return this.ReplaceText(TextChangeTypes.Replace, currentSnapshot.SnapshotRange.TextRange, text, null);
		}

		internal bool ApplyChange(TextChange change) {
			TextSnapshot oldSnapshot;
			lock (this) {
				// A change made against an older snapshot is rejected and nothing is applied.
				if (change.Snapshot != currentSnapshot)
					return false;
				List<ITextChangeOperation> operations = change.GetSequentialOperations();
				string text = currentSnapshot.Text;
				foreach (ITextChangeOperation operation in operations) {
					((TextChangeOperation)operation).StartPosition = new TextSnapshotOffset(currentSnapshot, operation.StartOffset).Position;
					// Operations are applied in sequence, so each offset refers to the text left
					// by the ones before it.
					text = text.Remove(operation.StartOffset, operation.DeletionLength).Insert(operation.StartOffset, operation.InsertedText);
				}
				oldSnapshot = currentSnapshot;
				// Each change makes a new snapshot one version higher, and the old snapshot links
				// forward to it.
				TextSnapshot newSnapshot = new TextSnapshot(this, text, oldSnapshot.Version + 1);
				oldSnapshot.NextOperations = operations;
				oldSnapshot.Next = newSnapshot;
				currentSnapshot = newSnapshot;
			}
			// The event is raised after the lock is released, so handlers run without the lock
			// held.
			this.OnTextChanged(new TextSnapshotChangedEventArgs(oldSnapshot, currentSnapshot, change));
			return true;
		}

		protected virtual void OnTextChanged(TextSnapshotChangedEventArgs e) {
			if (this.TextChanged != null)
				this.TextChanged(this, e);
			// Every applied text change queues a reparse after the handlers have run.
			this.QueueParse();
		}

		/// <summary>
		/// Parses the current text with the language's parser, through the ambient dispatcher when
		/// there is one, otherwise at once.
		/// </summary>
		protected void QueueParse() {
			IParser parser = language.GetService<IParser>();
			if (parser == null)
				return;
			ParseRequest request = new ParseRequest(ParseRequest.GetParseHashKey(this), currentSnapshot.GetReader(0).BufferReader, parser, this);
			request.Language = language;
			request.Snapshot = currentSnapshot;
			IParseRequestDispatcher dispatcher = AmbientParseRequestDispatcherProvider.Dispatcher;
			// Without an ambient dispatcher, parsing runs at once on the caller's thread.
			if (dispatcher != null)
				dispatcher.QueueRequest(request);
			else
				((IParseTarget)this).NotifyParseComplete(request, parser.Parse(request));
		}

		Guid IParseTarget.UniqueId { get { return uniqueId; } }

		void IParseTarget.NotifyParseComplete(IParseRequest request, IParseData data) {
			// Stale results are dropped. With version 5 applied, a result for 4 is ignored, while
			// 5 or later is accepted. The initial -1 lets version 0 through, and a result without
			// a snapshot is always taken and keeps the version.
			if (request.Snapshot == null || request.Snapshot.Version >= (parseDataVersion ?? -1)) {
				parseDataVersion = (request.Snapshot != null) ? request.Snapshot.Version : parseDataVersion;
				this.ParseData = data;
			}
		}

		private int? parseDataVersion;
	}

	public class LineBasedLineCommenter : ILineCommenter {
		public string StartDelimiter { get; set; }
	}

	public class RangeLineCommenter : ILineCommenter {
		public string StartDelimiter { get; set; }
		public string EndDelimiter { get; set; }
	}

	public class StructureMatcher : IStructureMatcher {
		public bool CanMatchSquareBraces { get; set; }
		public int OpenCurlyBraceTokenId { get; set; }
		public int CloseCurlyBraceTokenId { get; set; }
		public int OpenParenthesisTokenId { get; set; }
		public int CloseParenthesisTokenId { get; set; }
		public int OpenSquareBraceTokenId { get; set; }
		public int CloseSquareBraceTokenId { get; set; }
	}
}
