using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	public enum DynamicLexicalPatternType { Explicit, Regex, RegularExpression = Regex }

	public class DynamicLexicalMacro : IKeyedObject {
		public DynamicLexicalMacro(string key, string pattern) {
			this.Key = key;
			this.Pattern = pattern;
		}
		public string Key { get; private set; }
		public string Pattern { get; private set; }
	}

	public class DynamicLexicalPattern {
		public DynamicLexicalPattern(string pattern) {
			this.Pattern = pattern;
		}
		public string Pattern { get; private set; }
	}

	/// <summary>
	/// Represents a group of explicit texts or regular expressions giving one kind of token.
	/// </summary>
	public class DynamicLexicalPatternGroup : IKeyedObject {
		private int? tokenId;
		private Regex regex;
		private CaseSensitivity compiledCaseSensitivity;

		public DynamicLexicalPatternGroup(DynamicLexicalPatternType type, string key, IClassificationType classificationType) {
			this.Type = type;
			this.Key = key;
			this.ClassificationType = classificationType;
			this.Patterns = new List<DynamicLexicalPattern>();
		}

		public DynamicLexicalPatternType Type { get; private set; }
		public string Key { get; private set; }
		public IClassificationType ClassificationType { get; set; }
		public CaseSensitivity? CaseSensitivity { get; set; }
		public string LookAheadPattern { get; set; }
		public string LookBehindPattern { get; set; }
		public IList<DynamicLexicalPattern> Patterns { get; private set; }
		public string TokenKey { get; set; }
		public int TokenId {
			get { return tokenId ?? 0; }
			set { tokenId = value; }
		}

		/// <summary>
		/// Matches the group at an offset, with the first of its patterns that matches, and returns
		/// the length matched or -1.
		/// </summary>
		internal int Match(string text, int offset, DynamicLexer lexer, CaseSensitivity defaultCaseSensitivity) {
			CaseSensitivity caseSensitivity = this.CaseSensitivity ?? defaultCaseSensitivity;
			// The compiled regex is cached per group and rebuilt whenever the effective case
			// sensitivity differs from the one it was built with.
			if (regex == null || compiledCaseSensitivity != caseSensitivity) {
				compiledCaseSensitivity = caseSensitivity;
				regex = this.BuildRegex(lexer, caseSensitivity);
			}
			// The whole text is passed so that a look-behind can see characters before the offset.
			Match match = regex.Match(text, offset);
			return match.Success ? match.Length : -1;
		}

		internal TokenDataBase CreateTokenData(DynamicLexicalState state) {
			CaseSensitivity caseSensitivity = this.CaseSensitivity ?? state.DefaultCaseSensitivity;
			// Without its own token id, a group takes the state's default id.
			return new LexicalStateTokenData(state, tokenId ?? state.DefaultTokenId) {
				TokenKey = this.TokenKey ?? this.Key ?? state.DefaultTokenKey,
				ClassificationType = this.ClassificationType ?? state.DefaultClassificationType,
				Flags = caseSensitivity != Text.CaseSensitivity.Sensitive ? MergableLexerFlags.CaseInsensitive : MergableLexerFlags.None
			};
		}

		private Regex BuildRegex(DynamicLexer lexer, CaseSensitivity caseSensitivity) {
			// \G ties the match to the offset passed to Regex.Match, so nothing after it is
			// searched.
			string prefix = @"\G";
			if (!string.IsNullOrEmpty(this.LookBehindPattern))
				prefix += "(?<=" + lexer.ExpandMacros(this.LookBehindPattern) + ")";
			string suffix = string.Empty;
			// The "|\z" alternative lets a token at the very end of the text match even though its
			// look-ahead text cannot follow.
			if (!string.IsNullOrEmpty(this.LookAheadPattern))
				suffix = "(?=(?:" + lexer.ExpandMacros(this.LookAheadPattern).Replace(@"\A", string.Empty) + @")|\z)";
			// Multiline makes ^ and $ match at every line boundary, not only at the ends of the
			// text.
			RegexOptions options = RegexOptions.Multiline | RegexOptions.CultureInvariant;
			if (caseSensitivity != Text.CaseSensitivity.Sensitive)
				options |= RegexOptions.IgnoreCase;

			List<string> bodies = new List<string>();
			// Alternatives are tried in list order and the first that matches wins, not the
			// longest: with "=" before "==", the text "==" matches with length 1.
			foreach (DynamicLexicalPattern pattern in this.Patterns)
				bodies.Add("(?:" + ((this.Type == DynamicLexicalPatternType.Explicit && IsLiteral(pattern.Pattern)) ? Regex.Escape(pattern.Pattern) : lexer.ExpandMacros(pattern.Pattern)) + ")");
			return new Regex(prefix + "(?:" + string.Join("|", bodies.ToArray()) + ")" + suffix, options);
		}

		/// <summary>
		/// Tells whether an explicit pattern is literal text: it is no valid regular expression, or
		/// it has neither escapes, alternatives, groups nor word characters (as "/*" or ".").
		/// </summary>
		private static bool IsLiteral(string pattern) {
			try {
				new Regex(pattern);
			}
			catch (ArgumentException) {
				return true;
			}
			// "." passes this test and is escaped, while "if" contains word characters and is used
			// as a regular expression.
			return pattern.IndexOfAny(new[] { '\\', '|', '[', '(' }) < 0 && !Regex.IsMatch(pattern, @"\w");
		}
	}

	/// <summary>
	/// Represents a scope entered by a start pattern group and left by an end pattern group.
	/// </summary>
	public class DynamicLexicalScope : ILexicalScope {
		private class PatternGroupMatch : ILexicalScopeMatch {
			private Func<DynamicLexicalPatternGroup> group;

			public PatternGroupMatch(Func<DynamicLexicalPatternGroup> group) {
				this.group = group;
			}

			public MergableLexerResult Match(ITextBufferReader reader, ILexicalScope lexicalScope) {
				DynamicLexicalPatternGroup patternGroup = group();
				DynamicLexicalState state = lexicalScope.LexicalState as DynamicLexicalState;
				DynamicLexer lexer = (state != null) ? state.Lexer as DynamicLexer : null;
				if (patternGroup == null || lexer == null)
					return MergableLexerResult.NoMatch;
				// Here a zero-length match counts, whereas GetNextToken skips zero-length matches
				// so that it always advances.
				int length = patternGroup.Match(lexer.GetText(reader), reader.Offset, lexer, state.DefaultCaseSensitivity);
				if (length < 0)
					return MergableLexerResult.NoMatch;
				reader.Offset += length;
				return new MergableLexerResult(MatchType.ExactMatch, patternGroup.CreateTokenData(state));
			}
		}

		public DynamicLexicalScope() {
			this.StartLexicalScopeMatch = new PatternGroupMatch(() => this.StartLexicalPatternGroup);
			this.EndLexicalScopeMatch = new PatternGroupMatch(() => this.EndLexicalPatternGroup);
		}

		public DynamicLexicalPatternGroup StartLexicalPatternGroup { get; set; }
		public DynamicLexicalPatternGroup EndLexicalPatternGroup { get; set; }
		public bool IsAncestorEndScopeCheckEnabled { get; set; }
		public ILexicalState LexicalState { get; set; }
		public ILexicalScopeMatch StartLexicalScopeMatch { get; private set; }
		public ILexicalScopeMatch EndLexicalScopeMatch { get; private set; }
	}

	public partial class DynamicLexicalState : LexicalStateBase {
		public DynamicLexicalState(int id, string key) : base(id, key) {
			this.LexicalPatternGroups = new List<DynamicLexicalPatternGroup>();
		}

		public IList<DynamicLexicalPatternGroup> LexicalPatternGroups { get; private set; }
		public CaseSensitivity DefaultCaseSensitivity { get; set; }
	}

	/// <summary>
	/// Represents a lexer whose states, scopes and pattern groups are given as data; its regular
	/// expressions are .NET ones in which <c>{Name}</c> stands for a lexical macro.
	/// </summary>
	public partial class DynamicLexer : MergableLexerBase {
		private KeyedSynchronizedCollection<DynamicLexicalState> lexicalStates = new KeyedSynchronizedCollection<DynamicLexicalState>();
		private KeyedSynchronizedCollection<DynamicLexicalMacro> lexicalMacros = new KeyedSynchronizedCollection<DynamicLexicalMacro>();
		private ITextBufferReader textReader;
		private string text;

		public DynamicLexer() {
			// Every state added gets this lexer, and scopes reach the lexer through their state's
			// Lexer property.
			lexicalStates.ItemAdded += (sender, e) => e.Item.Lexer = this;
			DynamicLexicalState defaultState = new DynamicLexicalState(0, "Default");
			lexicalStates.Add(defaultState);
			this.DefaultLexicalStateCore = defaultState;
			this.KeyCore = this.GetType().Name;
		}

		public new DynamicLexicalState DefaultLexicalState { get { return (DynamicLexicalState)this.DefaultLexicalStateCore; } }
		public IKeyedObservableCollection<DynamicLexicalState> LexicalStates { get { return lexicalStates; } }
		public IKeyedObservableCollection<DynamicLexicalMacro> LexicalMacros { get { return lexicalMacros; } }

		internal string GetText(ITextBufferReader reader) {
			// Caches the full text so that each group match does not copy it; the copy is
			// refreshed when the reader or its length changes.
			if (reader != textReader || text.Length != reader.Length) {
				text = reader.GetSubstring(0, reader.Length);
				textReader = reader;
			}
			return text;
		}

		internal string ExpandMacros(string pattern) {
			// Macros expand recursively and unknown names stay as written; the group wrapper keeps
			// a following quantifier on the whole macro, so "{Digit}+" becomes "(?:[0-9])+" when
			// Digit is "[0-9]".
			return Regex.Replace(pattern, @"\{(\w+)\}", match => {
				DynamicLexicalMacro macro = lexicalMacros[match.Groups[1].Value];
				return (macro != null) ? "(?:" + this.ExpandMacros(macro.Pattern) + ")" : match.Value;
			});
		}

		public override IEnumerable<ILexicalStateTransition> GetAllLexicalStateTransitions() {
			foreach (DynamicLexicalState state in lexicalStates)
				foreach (ILexicalScope scope in state.LexicalScopes)
					yield return scope;
		}

		public override MergableLexerResult GetNextToken(ITextBufferReader reader, ILexicalState lexicalState) {
			DynamicLexicalState state = lexicalState as DynamicLexicalState;
			if (state == null || reader.IsAtEnd)
				return MergableLexerResult.NoMatch;
			string text = this.GetText(reader);
			// Groups are tried in list order, and the first one matching a nonempty text gives the
			// token.
			foreach (DynamicLexicalPatternGroup group in state.LexicalPatternGroups) {
				int length = group.Match(text, reader.Offset, this, state.DefaultCaseSensitivity);
				if (length > 0) {
					reader.Offset += length;
					return new MergableLexerResult(MatchType.ExactMatch, group.CreateTokenData(state));
				}
			}
			return MergableLexerResult.NoMatch;
		}
	}
}
