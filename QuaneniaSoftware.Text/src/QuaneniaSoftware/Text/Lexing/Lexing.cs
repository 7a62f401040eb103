using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// Implementations such as MergableToken treat EndOffset as exclusive, so it is StartOffset
	/// plus Length.
	/// </summary>
	public interface IToken {
		int EndOffset { get; }
		TextPosition EndPosition { get; }
		int Id { get; }
		string Key { get; }
		int Length { get; set; }
		int LexicalStateId { get; }
		TextPositionRange PositionRange { get; }
		int StartOffset { get; }
		TextPosition StartPosition { get; }
		TextRange TextRange { get; }
		bool Contains(int offset);
		bool Contains(TextPosition position);
	}

	/// <summary>
	/// The values are bit flags and may be combined with a bitwise OR.
	/// </summary>
	[Flags]
	public enum MergableLexerFlags { None = 0, CaseInsensitive = 1 }

	public interface IMergableToken : IToken {
		IClassificationType ClassificationType { get; }
		MergableLexerFlags Flags { get; }
		ILexicalState LexicalState { get; }
		IMergableLexer Lexer { get; }
		bool HasFlag(MergableLexerFlags flag);
	}

	public interface IIdProvider {
		int MinId { get; }
		int MaxId { get; }
		bool ContainsId(int id);
		string GetDescription(int id);
		string GetKey(int id);
	}

	public interface ILexer : IKeyedObject {
	}

	public interface IMergableLexer : ILexer {
		ILexicalState DefaultLexicalState { get; }
		IIdProvider LexicalStateIdProvider { get; }
		IIdProvider TokenIdProvider { get; }
		IEnumerable<ILexicalStateTransition> GetAllLexicalStateTransitions();
		MergableLexerResult GetNextToken(ITextBufferReader reader, ILexicalState lexicalState);
	}

	public interface ILexicalState : IKeyedObject {
		int Id { get; }
		IMergableLexer Lexer { get; set; }
		IList<ILexicalState> ChildLexicalStates { get; }
		IList<ILexicalScope> LexicalScopes { get; }
		int DefaultTokenId { get; }
		string DefaultTokenKey { get; }
		IClassificationType DefaultClassificationType { get; }
	}

	public interface ILexicalStateTransition {
		ILexicalState LexicalState { get; }
	}

	public interface ILexicalScopeMatch {
		MergableLexerResult Match(ITextBufferReader reader, ILexicalScope lexicalScope);
	}

	public interface ILexicalScope : ILexicalStateTransition {
		new ILexicalState LexicalState { get; set; }
		ILexicalScopeMatch StartLexicalScopeMatch { get; }
		ILexicalScopeMatch EndLexicalScopeMatch { get; }
		bool IsAncestorEndScopeCheckEnabled { get; }
	}

	public interface ILexicalStateCollection : IList<ILexicalState> {
		IEnumerable<ILexicalStateTransition> GetAllLexicalStateTransitions();
	}
}

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	public enum MatchType { NoMatch, ExactMatch, LazyMatch }

	/// <summary>
	/// Describes the token a lexer matched: its id, key and lexical state.
	/// </summary>
	public abstract class TokenDataBase {
		protected TokenDataBase(int tokenId) {
			this.TokenId = tokenId;
		}
		public int TokenId { get; private set; }
		public string TokenKey { get; set; }
		public IClassificationType ClassificationType { get; set; }
		public MergableLexerFlags Flags { get; set; }
		public abstract ILexicalState LexicalState { get; }
	}

	public class LexicalStateTokenData : TokenDataBase {
		private ILexicalState lexicalState;
		public LexicalStateTokenData(ILexicalState lexicalState, int tokenId) : base(tokenId) {
			this.lexicalState = lexicalState;
		}
		public override ILexicalState LexicalState { get { return lexicalState; } }
	}

	public class LexicalScopeTokenData : TokenDataBase {
		private ILexicalScope lexicalScope;
		public LexicalScopeTokenData(ILexicalScope lexicalScope, int tokenId) : base(tokenId) {
			this.lexicalScope = lexicalScope;
		}
		public ILexicalScope LexicalScope { get { return lexicalScope; } }
		/// <summary>
		/// This reads the scope's state on every call, so it follows the state that the scope was
		/// last added to.
		/// </summary>
		public override ILexicalState LexicalState { get { return lexicalScope.LexicalState; } }
	}

	public class MergableLexerResult {
		/// <summary>
		/// This shared instance carries no token data, so IsMatch in the coordinator always treats
		/// it as no match.
		/// </summary>
		public static readonly MergableLexerResult NoMatch = new MergableLexerResult(MatchType.NoMatch, null);

		public MergableLexerResult(MatchType matchType, TokenDataBase tokenData) {
			this.MatchType = matchType;
			this.TokenData = tokenData;
		}
		public MatchType MatchType { get; private set; }
		public TokenDataBase TokenData { get; private set; }
	}

	public abstract class TokenIdProviderBase : IIdProvider {
		public abstract int MinId { get; }
		public abstract int MaxId { get; }
		public abstract bool ContainsId(int id);
		public abstract string GetDescription(int id);
		public abstract string GetKey(int id);
	}

	public abstract class LexicalStateIdProviderBase : IIdProvider {
		public abstract int MinId { get; }
		public abstract int MaxId { get; }
		public abstract bool ContainsId(int id);
		public abstract string GetDescription(int id);
		public abstract string GetKey(int id);
	}

	/// <summary>
	/// Represents a lexical state; scopes added to it are bound to it.
	/// </summary>
	public abstract class LexicalStateBase : ILexicalState {
		private SimpleObservableCollection<ILexicalScope> lexicalScopes = new SimpleObservableCollection<ILexicalScope>();

		protected LexicalStateBase(int id, string key) {
			this.Id = id;
			this.Key = key;
			this.ChildLexicalStates = new List<ILexicalState>();
			// Adding a scope to this list rebinds that scope to this state, even if it was already
			// added to another state.
			lexicalScopes.ItemAdded += (sender, e) => e.Item.LexicalState = this;
		}

		public int Id { get; set; }
		public string Key { get; private set; }
		public IMergableLexer Lexer { get; set; }
		public IList<ILexicalState> ChildLexicalStates { get; private set; }
		public IList<ILexicalScope> LexicalScopes { get { return lexicalScopes; } }
		public int DefaultTokenId { get; set; }
		public string DefaultTokenKey { get; set; }
		public IClassificationType DefaultClassificationType { get; set; }

		public override string ToString() { return this.Key; }
	}

	public class ProgrammaticLexicalState : LexicalStateBase {
		public ProgrammaticLexicalState(int id, string key) : base(id, key) { }
	}

	public delegate MergableLexerResult ProgrammaticLexicalScopeMatchDelegate(ITextBufferReader reader, ILexicalScope lexicalScope);

	public class ProgrammaticLexicalScopeMatch : ILexicalScopeMatch {
		private ProgrammaticLexicalScopeMatchDelegate matchDelegate;
		public ProgrammaticLexicalScopeMatch(ProgrammaticLexicalScopeMatchDelegate matchDelegate) {
			this.matchDelegate = matchDelegate;
		}
		public MergableLexerResult Match(ITextBufferReader reader, ILexicalScope lexicalScope) {
			return matchDelegate(reader, lexicalScope);
		}
	}

	public class ProgrammaticLexicalScope : ILexicalScope {
		public ProgrammaticLexicalScope(ILexicalScopeMatch startLexicalScopeMatch, ILexicalScopeMatch endLexicalScopeMatch) {
			this.StartLexicalScopeMatch = startLexicalScopeMatch;
			this.EndLexicalScopeMatch = endLexicalScopeMatch;
		}
		public ILexicalState LexicalState { get; set; }
		public ILexicalScopeMatch StartLexicalScopeMatch { get; private set; }
		public ILexicalScopeMatch EndLexicalScopeMatch { get; private set; }
		public bool IsAncestorEndScopeCheckEnabled { get; set; }
	}

	/// <summary>
	/// Represents the lexical states of a lexer; added states are bound to the lexer.
	/// </summary>
	public class LexicalStateCollection : SimpleObservableCollection<ILexicalState>, ILexicalStateCollection {
		private IMergableLexer lexer;

		public LexicalStateCollection(IMergableLexer lexer) {
			this.lexer = lexer;
		}

		/// <summary>
		/// Only states with no lexer are bound to this one, so a child state that another lexer
		/// already owns keeps that lexer.
		/// </summary>
		protected override void OnItemAdded(int index, ILexicalState item) {
			if (item.Lexer == null)
				item.Lexer = lexer;
			base.OnItemAdded(index, item);
		}

		/// <summary>
		/// This yields lazily, and only the scopes of states held directly in this collection;
		/// scopes of their child states are not included.
		/// </summary>
		public IEnumerable<ILexicalStateTransition> GetAllLexicalStateTransitions() {
			foreach (ILexicalState state in this)
				foreach (ILexicalScope scope in state.LexicalScopes)
					yield return scope;
		}
	}

	/// <summary>
	/// Represents the base of a lexer that can be merged with the lexers of its child states.
	/// </summary>
	public abstract class MergableLexerBase : IMergableLexer {
		protected MergableLexerBase() { }

		protected string KeyCore { get; set; }
		protected ILexicalState DefaultLexicalStateCore { get; set; }
		protected IIdProvider LexicalStateIdProviderCore { get; set; }
		protected IIdProvider TokenIdProviderCore { get; set; }

		public string Key { get { return this.KeyCore; } }
		public ILexicalState DefaultLexicalState { get { return this.DefaultLexicalStateCore; } }
		public IIdProvider LexicalStateIdProvider { get { return this.LexicalStateIdProviderCore; } }
		public IIdProvider TokenIdProvider { get { return this.TokenIdProviderCore; } }

		public abstract IEnumerable<ILexicalStateTransition> GetAllLexicalStateTransitions();
		public abstract MergableLexerResult GetNextToken(ITextBufferReader reader, ILexicalState lexicalState);
	}

	/// <summary>
	/// Represents a token read by the <see cref="MergableLexerCoordinator"/>.
	/// </summary>
	public partial class MergableToken : IMergableToken {
		public MergableToken(int id, string key, int startOffset, int length, TextPositionRange positionRange, ILexicalState lexicalState) {
			this.Id = id;
			this.Key = key;
			this.StartOffset = startOffset;
			this.Length = length;
			this.PositionRange = positionRange;
			this.LexicalState = lexicalState;
		}

		public int Id { get; private set; }
		public string Key { get; private set; }
		public int StartOffset { get; private set; }
		public int Length { get; set; }
		/// <summary>
		/// For example, a start of 4 and a length of 3 give 7, and Contains(7) is false.
		/// </summary>
		public int EndOffset { get { return this.StartOffset + this.Length; } }
		public TextPositionRange PositionRange { get; private set; }
		public TextPosition StartPosition { get { return this.PositionRange.StartPosition; } }
		public TextPosition EndPosition { get { return this.PositionRange.EndPosition; } }
		public TextRange TextRange { get { return new TextRange(this.StartOffset, this.EndOffset); } }
		public ILexicalState LexicalState { get; private set; }
		/// <summary>
		/// A token that has no lexical state reports a state id of 0.
		/// </summary>
		public int LexicalStateId { get { return this.LexicalState != null ? this.LexicalState.Id : 0; } }
		public IClassificationType ClassificationType { get; set; }
		public MergableLexerFlags Flags { get; set; }

		/// <summary>
		/// Because x &amp; None is always None, HasFlag(None) is always true.
		/// </summary>
		public bool HasFlag(MergableLexerFlags flag) { return (this.Flags & flag) == flag; }
		public bool Contains(int offset) { return offset >= this.StartOffset && offset < this.EndOffset; }
		public bool Contains(TextPosition position) { return this.PositionRange.Contains(position); }
		public override string ToString() { return string.Format("{0}[{1}]({2})", this.Key, this.Id, this.TextRange); }
	}

	/// <summary>
	/// Reads tokens with a root lexer, entering and leaving the scopes of child lexical states
	/// (which may belong to other lexers) as their start and end patterns match.
	/// </summary>
	public class MergableLexerCoordinator {
		private ITextBufferReader reader;
		private IMergableLexer rootLexer;
		/// <summary>
		/// Entry 0 is the root lexer's default state with a null scope. MatchScopeEnd never removes
		/// it, so the list is never empty, and its last entry is the current state.
		/// </summary>
		private List<KeyValuePair<ILexicalState, ILexicalScope>> scopes = new List<KeyValuePair<ILexicalState, ILexicalScope>>();
		private Stack<KeyValuePair<ILexicalState, ILexicalScope>[]> savedScopes = new Stack<KeyValuePair<ILexicalState, ILexicalScope>[]>();

		private MergableLexerCoordinator(ITextBufferReader reader, IMergableLexer rootLexer) {
			this.reader = reader;
			this.rootLexer = rootLexer;
			scopes.Add(new KeyValuePair<ILexicalState, ILexicalScope>(rootLexer.DefaultLexicalState, null));
		}

		public static MergableLexerCoordinator Create(ITextBufferReader reader, IMergableLexer rootLexer) {
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (rootLexer == null)
				throw new ArgumentNullException("rootLexer");
			return new MergableLexerCoordinator(reader, rootLexer);
		}

		public ILexicalState CurrentLexicalState { get { return scopes[scopes.Count - 1].Key; } }

		/// <summary>
		/// Push saves a copy of the scope stack, and Pop restores the most recent copy. When
		/// nothing has been saved, Pop leaves the stack unchanged.
		/// </summary>
		public void Push() { savedScopes.Push(scopes.ToArray()); }

		public void Pop() {
			if (savedScopes.Count > 0)
				scopes = new List<KeyValuePair<ILexicalState, ILexicalScope>>(savedScopes.Pop());
		}

		private static bool IsMatch(MergableLexerResult result) {
			// A result with a match type but no token data still counts as no match.
			return result != null && result.MatchType != MatchType.NoMatch && result.TokenData != null;
		}

		public IToken GetNextToken() {
			int startOffset = reader.Offset;
			TextPosition startPosition = reader.Position;
			ILexicalState state = DynamicLexicalState.GetEffectiveState(this.CurrentLexicalState);
			// Once at the end, every call returns a new zero-length token with id -1 and a null
			// key.
			if (reader.IsAtEnd)
				return new MergableToken(-1, null, startOffset, 0, new TextPositionRange(startPosition), state);

			TokenDataBase data = this.Match(startOffset, state);
			// A match that consumes nothing has only entered or left a scope. So lexing retries at
			// once in the new current state instead of returning an empty token. The counter
			// allows 8 retries in a row; the ninth zero-length match falls through to the
			// default-token path.
			if (data != null && reader.Offset == startOffset && this.zeroLengthCount++ < 8)
				return this.GetNextToken();
			this.zeroLengthCount = 0;
			// This path always consumes at least one character, so repeated calls always make
			// progress.
			if (data == null || reader.Offset == startOffset) {
				// Text no pattern matches becomes one token of the state's default id, up to
				// where a match starts.
				reader.Offset = startOffset + 1;
				while (!reader.IsAtEnd) {
					int offset = reader.Offset;
					// Each probe may push or pop scopes. The stack and the offset are restored
					// afterwards, so the scan looks ahead without changing state.
					KeyValuePair<ILexicalState, ILexicalScope>[] saved = scopes.ToArray();
					bool matched = this.Match(offset, state) != null;
					scopes = new List<KeyValuePair<ILexicalState, ILexicalScope>>(saved);
					reader.Offset = offset;
					if (matched)
						break;
					reader.Read();
				}
				data = new LexicalStateTokenData(state, state.DefaultTokenId) { TokenKey = state.DefaultTokenKey, ClassificationType = state.DefaultClassificationType };
			}
			ILexicalState tokenState = data.LexicalState ?? state;
			// Data without a key or classification falls back to the defaults of the state it
			// belongs to.
			MergableToken token = new MergableToken(data.TokenId, data.TokenKey ?? tokenState.DefaultTokenKey, startOffset, reader.Offset - startOffset,
				new TextPositionRange(startPosition, reader.Position), tokenState);
			token.ClassificationType = data.ClassificationType ?? tokenState.DefaultClassificationType;
			token.Flags = data.Flags;
			return token;
		}

		private int zeroLengthCount;

		// Matches at an offset the end of the current scope, then the start of a child state's
		// scope, then the state's own patterns; the reader ends after the match.
		private TokenDataBase Match(int startOffset, ILexicalState state) {
			reader.Offset = startOffset;
			// The end of the current scope is tried first, so a closing pattern wins over both
			// child scope starts and the state's own patterns.
			TokenDataBase data = this.MatchScopeEnd(true);
			if (data != null)
				return data;
			// Child states and their scopes are tried in list order. The first scope whose start
			// matches is pushed and becomes current.
			foreach (ILexicalState childState in state.ChildLexicalStates) {
				foreach (ILexicalScope scope in childState.LexicalScopes) {
					if (scope.StartLexicalScopeMatch == null)
						continue;
					reader.Offset = startOffset;
					MergableLexerResult result = scope.StartLexicalScopeMatch.Match(reader, scope);
					if (IsMatch(result)) {
						scopes.Add(new KeyValuePair<ILexicalState, ILexicalScope>(childState, scope));
						return result.TokenData;
					}
				}
			}
			reader.Offset = startOffset;
			// A state without its own lexer is lexed by the root lexer.
			MergableLexerResult lexerResult = (state.Lexer ?? rootLexer).GetNextToken(reader, state);
			// A lexer match that consumes nothing is handled as no match here.
			if (IsMatch(lexerResult) && reader.Offset > startOffset) {
				// A token ends where the end of the current scope matches inside it.
				int endOffset = reader.Offset;
				// Every interior offset is checked without leaving the scope; the scope is left on
				// the next call. For example, a token spanning 10 to 15 with a scope end matching
				// at 13 is cut to 10 to 13.
				for (int offset = startOffset + 1; offset < endOffset; offset++) {
					reader.Offset = offset;
					if (this.MatchScopeEnd(false) != null) {
						endOffset = offset;
						break;
					}
				}
				reader.Offset = endOffset;
				return lexerResult.TokenData;
			}
			reader.Offset = startOffset;
			return null;
		}

		private TokenDataBase MatchScopeEnd(bool leaveScope) {
			int startOffset = reader.Offset;
			// The walk starts at the innermost scope and stops at index 1, so the root entry is
			// never left. It moves outward only while the scope just checked enables ancestor end
			// checks. A matching outer end then closes that scope and every scope nested in it.
			// For example, with [root, A, B], where B enables the check and A's end matches, index
			// 1 removes 2 entries and leaves [root].
			for (int index = scopes.Count - 1; index > 0; index--) {
				ILexicalScope scope = scopes[index].Value;
				if (scope.EndLexicalScopeMatch != null) {
					reader.Offset = startOffset;
					MergableLexerResult result = scope.EndLexicalScopeMatch.Match(reader, scope);
					if (IsMatch(result)) {
						if (leaveScope)
							scopes.RemoveRange(index, scopes.Count - index);
						return result.TokenData;
					}
				}
				if (!scope.IsAncestorEndScopeCheckEnabled)
					break;
			}
			reader.Offset = startOffset;
			return null;
		}
	}
}
