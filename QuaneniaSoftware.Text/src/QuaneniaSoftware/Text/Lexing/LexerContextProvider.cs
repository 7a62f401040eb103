using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// Represents the tokens read for a range, with the context to continue reading after them.
	/// </summary>
	public interface ITokenSet : IEnumerable<IToken> {
		object ParseContext { get; }
	}

	/// <summary>
	/// Represents a lexer whose states and scopes can be changed after it is made.
	/// </summary>
	public interface IDynamicLexer : IMergableLexer {
		new string Key { get; set; }
		new Implementation.DynamicLexicalState DefaultLexicalState { get; }
		IKeyedObservableCollection<Implementation.DynamicLexicalState> LexicalStates { get; }
		IDisposable CreateChangeBatch();
	}
}

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	public partial class MergableToken {
		/// <summary>
		/// Gets the lexer of the token's lexical state.
		/// </summary>
		public IMergableLexer Lexer { get { return this.LexicalState != null ? this.LexicalState.Lexer : null; } }
	}

	/// <summary>
	/// Represents a move from a lexical state into a state of another language's lexer.
	/// </summary>
	public class LexicalStateTransition : ILexicalStateTransition {
		public LexicalStateTransition(ISyntaxLanguage language, ILexicalState lexicalState, DynamicLexicalPatternGroup exitPatternGroup) {
			this.Language = language;
			this.LexicalState = lexicalState;
			this.ExitPatternGroup = exitPatternGroup;
		}
		public ISyntaxLanguage Language { get; private set; }
		public ILexicalState LexicalState { get; private set; }
		public DynamicLexicalPatternGroup ExitPatternGroup { get; private set; }
	}

	public partial class DynamicLexicalState {
		public DynamicLexicalState(string key) : this(0, key) { }

		/// <summary>
		/// Gets or sets the state of another lexer in which the text of this state's scopes is read.
		/// </summary>
		public LexicalStateTransition Transition { get; set; }

		/// <summary>
		/// Returns the state text is read in: the transition's state when the state has one.
		/// </summary>
		public static ILexicalState GetEffectiveState(ILexicalState state) {
			DynamicLexicalState dynamicState = state as DynamicLexicalState;
			return (dynamicState != null && dynamicState.Transition != null && dynamicState.Transition.LexicalState != null) ? dynamicState.Transition.LexicalState : state;
		}
	}

	public partial class DynamicLexer : IDynamicLexer {
		string IDynamicLexer.Key {
			get { return this.KeyCore; }
			set { this.KeyCore = value; }
		}

		/// <summary>
		/// The lexer reads its states as they are at each token, so a batch of changes needs no
		/// further step when it ends.
		/// </summary>
		public IDisposable CreateChangeBatch() {
			return new ChangeBatch();
		}

		private sealed class ChangeBatch : IDisposable {
			public void Dispose() { }
		}
	}

	/// <summary>
	/// Reads the tokens of a document's snapshot ranges with a lexer.
	/// </summary>
	public class LexerContextProvider {
		private ICodeDocument document;

		public LexerContextProvider(ICodeDocument document, bool useCache) {
			this.document = document;
		}

		/// <summary>
		/// Returns the tokens that overlap the range, read from the start of the snapshot.
		/// </summary>
		public ITokenSet GetTokens(ILexer lexer, TextSnapshotRange snapshotRange, object parseContext, bool includeOverlapping, ref int lexicalStateId) {
			TokenSet tokens = new TokenSet();
			IMergableLexer mergableLexer = lexer as IMergableLexer;
			if (mergableLexer != null) {
				MergableLexerCoordinator coordinator = MergableLexerCoordinator.Create(snapshotRange.Snapshot.GetReader(0).BufferReader, mergableLexer);
				for (IToken token = coordinator.GetNextToken(); token.Id != -1 || token.Length > 0; token = coordinator.GetNextToken()) {
					if (token.StartOffset >= snapshotRange.EndOffset)
						break;
					if (token.EndOffset > snapshotRange.StartOffset) {
						tokens.Add(token);
						lexicalStateId = token.LexicalStateId;
					}
				}
			}
			return tokens;
		}

		private sealed class TokenSet : List<IToken>, ITokenSet {
			public object ParseContext { get { return null; } }
		}
	}
}
