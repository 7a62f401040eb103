/*
 * Builds a lexer for SQL text by filling the base DynamicLexer with one default lexical state and
 * four child states, for quoted strings, u-prefixed strings, block comments and doc comments. Each
 * state holds pattern groups that tag matched text with a token ID and, for most groups, a
 * classification type taken from the provider passed to the constructor. The default state handles
 * True/False, line comments, keyword phrases, functions, operators, data types, suffix-named
 * identifiers and numbers. The child states are entered and left through scope start and end
 * patterns. The IGenericTokenClassifier methods then sort token IDs into seven kinds, partly
 * through SqlTokenId predicates and partly through hard-coded ranges that must stay in step with
 * the IDs the constructor assigns.
 */
namespace QuaneniaSoftware.Text.Languages.Sql {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    using QuaneniaSoftware.Text.Parsing.LLParser;
    using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
    using QuaneniaSoftware.Text.RegularExpressions;
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Text.Tagging.Implementation;
    using QuaneniaSoftware.Text.Utility;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using Support;
    
    /// <summary>
    /// Represents a lexer for Sql.
    /// </summary>
    public class SqlLexer : DynamicLexer, IGenericTokenClassifier {
    	/// <summary>
    	/// Gets whether the specified token ID represents a classification type category.
    	/// </summary>
    	/// <param name="tokenId">An integer value that specifies the identifier of the token to evaluate.</param>
    	/// <returns>
    	/// <b>true</b> if the token represents a classification type category; otherwise, <b>false</b>.
    	/// </returns>
    	bool IGenericTokenClassifier.IsKindOne(int tokenId) {
    		// Returns true when either SqlTokenId predicate accepts the ID. The || short-circuits,
    		// so the data-type check runs only when the function check has failed. This method and
    		// its siblings are explicit interface implementations, so they can be called through
    		// an IGenericTokenClassifier reference but not on a variable typed as SqlLexer.
    		return (SqlTokenId.IsSqlFunctionClassificationType(tokenId) || SqlTokenId.IsSqlDataTypeClassificationType(tokenId));
    	}
    	
    	/// <summary>
    	/// Gets whether the specified token ID represents a keyword.
    	/// </summary>
    	/// <param name="tokenId">An integer value that specifies the identifier of the token to evaluate.</param>
    	/// <returns>
    	/// <b>true</b> if the token represents a keyword; otherwise, <b>false</b>.
    	/// </returns>
    	bool IGenericTokenClassifier.IsKindTwo(int tokenId) {
    		// The whole decision is left to SqlTokenId. The constructor gives its keyword-phrase
    		// group TokenId 5, so that predicate and that ID must agree for those phrases to count
    		// as keywords here.
    		return SqlTokenId.IsSqlKeywordClassificationType(tokenId);
    	}
    	
    	/// <summary>
    	/// Gets whether the specified token ID represents a string.
    	/// </summary>
    	/// <param name="tokenId">An integer value that specifies the identifier of the token to evaluate.</param>
    	/// <returns>
    	/// <b>true</b> if the token represents a string; otherwise, <b>false</b>.
    	/// </returns>
    	bool IGenericTokenClassifier.IsKindThree(int tokenId) {
    		// The closed range 14 to 19 covers exactly the IDs the constructor gives the two
    		// string states: 14, 15 and 16 for SqlString text, start and end, and 17, 18 and 19
    		// for SqlUnicodeString. For example, 17 gives true, while 13 (plain integers) and 20
    		// (block comment text) give false. Renumbering either state's tokens means moving
    		// these bounds as well.
    		return ((tokenId >= 14) && (tokenId <= 19));
    	}
    	
    	/// <summary>
    	/// Gets whether the specified token ID represents a multiline (or block) comment.
    	/// </summary>
    	/// <param name="tokenId">An integer value that specifies the identifier of the token to evaluate.</param>
    	/// <returns>
    	/// <b>true</b> if the token represents a multiline (or block) comment; otherwise, <b>false</b>.
    	/// </returns>
    	bool IGenericTokenClassifier.IsKindFour(int tokenId) {
    		// The range 20 to 27 spans both comment states. SqlBlockComment uses 20 for text, 21,
    		// 23 and 24 for its three start sequences, and 22 for all three end sequences.
    		// SqlBlockDocComment uses 25, 26 and 27. So 22 yields true and 19 yields false. The
    		// default state's line-comment groups use IDs 3 and 4, which lie outside this range
    		// and are not counted by this check.
    		return ((tokenId >= 20) && (tokenId <= 27));
    	}
    	
    	/// <summary>
    	/// Gets whether the specified token ID represents a number.
    	/// </summary>
    	/// <param name="tokenId">An integer value that specifies the identifier of the token to evaluate.</param>
    	/// <returns>
    	/// <b>true</b> if the token represents a number; otherwise, <b>false</b>.
    	/// </returns>
    	bool IGenericTokenClassifier.IsKindFive(int tokenId) {
    		// Delegates to SqlTokenId. The constructor's two numeric groups use TokenId 12 for
    		// 0x-prefixed values and 13 for plain integers, so whether those IDs count as numbers
    		// is decided by that predicate.
    		return SqlTokenId.IsSqlNumberClassificationType(tokenId);
    	}
    	
    	/// <summary>
    	/// Gets whether the specified token ID represents an operator.
    	/// </summary>
    	/// <param name="tokenId">An integer value that specifies the identifier of the token to evaluate.</param>
    	/// <returns>
    	/// <b>true</b> if the token represents an operator; otherwise, <b>false</b>.
    	/// </returns>
    	bool IGenericTokenClassifier.IsKindSix(int tokenId) {
    		// Delegates to SqlTokenId. Both operator groups in the constructor share TokenId 7, so
    		// one answer here covers the word-pair operators and the symbol operators alike.
    		return SqlTokenId.IsSqlOperatorClassificationType(tokenId);
    	}
    	
    	/// <summary>
    	/// Always returns <b>false</b>; no token of this lexer falls into this kind.
    	/// </summary>
    	/// <param name="tokenId">An integer value that specifies the identifier of the token to evaluate.</param>
    	/// <returns>
    	/// <b>false</b>.
    	/// </returns>
    	bool IGenericTokenClassifier.IsKindSeven(int tokenId) {
    		return false;
    	}
    	
    	/// <summary>
    	/// Initializes a new instance of the lexer.
    	/// </summary>
    	/// <param name="classificationTypeProvider">A <see cref="ISqlClassificationTypeProvider"/>.</param>
    	public SqlLexer(ISqlClassificationTypeProvider classificationTypeProvider) {
    		// The check runs before any state or group is created, so a null provider stops
    		// construction at once. Every classified group below reads its classification type
    		// from this provider.
    		if (classificationTypeProvider == null) throw new ArgumentNullException("classificationTypeProvider");
    		
    		// Initialize the states
    		var lexicalStates = base.LexicalStates;
    		// The default state keeps its existing object but takes ID 1, and the four added
    		// states take 2 to 5, so each state has a distinct ID.
    		this.DefaultLexicalState.Id = 1;
    		// The names given to these states are the keys used by the lookups further down. A
    		// name changed here must be changed in the matching lookup, or that lookup will not
    		// find the state.
    		lexicalStates.Add(new DynamicLexicalState(2, "SqlString"));
    		lexicalStates.Add(new DynamicLexicalState(3, "SqlUnicodeString"));
    		lexicalStates.Add(new DynamicLexicalState(4, "SqlBlockComment"));
    		lexicalStates.Add(new DynamicLexicalState(5, "SqlBlockDocComment"));
    		
    		// Define temporary variables
    		DynamicLexicalState lexicalState = null;
    		// These three temporaries are reassigned for every state, scope and group. Each object
    		// must be attached to its state or scope before the variable is overwritten, or the
    		// finished object is dropped.
    		DynamicLexicalScope lexicalScope = null;
    		DynamicLexicalPatternGroup lexicalPatternGroup = null;
    		
    		// Initialize the default lexical state
    		lexicalState = lexicalStates["DefaultState"];
    		// The default state is fetched under the key "DefaultState". Adding the four states as
    		// its children is what links them to ordinary text, and the start pattern of each
    		// child's scope decides where that state is entered.
    		lexicalState.ChildLexicalStates.Add(lexicalStates["SqlString"]);
    		lexicalState.ChildLexicalStates.Add(lexicalStates["SqlUnicodeString"]);
    		lexicalState.ChildLexicalStates.Add(lexicalStates["SqlBlockComment"]);
    		lexicalState.ChildLexicalStates.Add(lexicalStates["SqlBlockDocComment"]);
    		
    		// Add LexicalPatternGroups to DefaultState
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"False", null) { TokenId = 1 };
    		// The \b anchors make False match as a whole word. In "False," it matches, but inside
    		// "FalseFlag" it does not, because "e" and "F" are both word characters and no
    		// boundary lies between them. The group uses TokenId 1 and passes no classification
    		// type.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\b(?:False)\b"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"True", null) { TokenId = 2 };
    		// Same whole-word rule as False, here with TokenId 2 and no classification type.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\b(?:True)\b"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"Based on MySql, http://www.codeproject.com/KB/recipes/RegexSQLSyntax.aspx", classificationTypeProvider.SqlComment) { TokenId = 3 };
    		// \s+ needs at least one whitespace character before the dashes, and .* then runs to
    		// the line's end because . does not match a line break. In "x = 1  -- note" the match
    		// is "  -- note", leading spaces included. Because \s also matches line breaks, a
    		// comment at the start of a line is matched through the preceding newline, and the
    		// token then begins with that newline.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\s+--.*"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"Line Comment with # Start", classificationTypeProvider.SqlComment) { TokenId = 4 };
    		// Same shape as the dash comment but opened by '#'. It is also classified as
    		// SqlComment, and its separate TokenId 4 keeps the two comment styles apart wherever
    		// IDs are compared.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\s+#.*"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		// Explicit group of keyword phrases, classified as SqlKeyword with TokenId 5. Its
    		// LookAheadPattern is a negative lookahead: a match is rejected when the next
    		// character is a letter, a digit or one of # _ ~ : . $ @. For example, "not null,"
    		// passes because a comma follows, but "not nullable" is not taken as "not null"
    		// because "a" follows.
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"(bfile|bit|blob|bfile|character|char|date|datetime|dec|decimal|double|float|int integer|interval|long|mlslabel|now|number|month|nchar|nvarchar2|nvarchar|number|numeric|raw|real|rowid|smallint|timestamp|urowid|varchar|long raw|character varying|char varying|bith varying|nchar varying|national character|national char|national character varying|national char varying)", classificationTypeProvider.SqlKeyword) { TokenId = 5, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		// Each Add appends one more phrase to this group, so every phrase here yields TokenId
    		// 5 and the keyword classification, and the lookahead above applies to each of them.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"is null"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"is not null"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"is empty"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"is not empty"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"union all "));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"character varying"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"char varying"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"bit varying"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"nchar varying"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"national character varying"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"national char varying"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"national character"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"national char"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"begin paralell"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"enable|disable primary key"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"enable|disable constraint"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"modify constraint"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"SHARE UPDATE EXCLUSIVE\s*?MODE"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"at time zone"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"time zone"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"not null"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"left outer"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"right outer"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"enable validate"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"disable validate"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"enable novalidate"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"disable novalidate"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"modify constraint "));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"modify constraint"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"on update cascade"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"on delete set null"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"on delete set default"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"share update exclusive mode"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"resource alter processes"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"resource alter sessions"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"resource allocate instance"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"resource drop instance"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"resource cluster create client_session_share_all"));
    		// Phrases such as "alter table" and "create index" are single entries, so when one
    		// matches, the whole phrase, inner space included, becomes one token with ID 5 instead
    		// of two separate words.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"alter table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"add constraint"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"modify constraint"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"create index"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"create cluster"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"alter database instance"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"create snapshot"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"create view"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"with grant option"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"with check option"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"key preserved table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"data lost preserved table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"dimension lost preserved table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"procedure first preserved table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"create directory"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"create alias"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"key vectored table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"data vectored table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"dimension vectored table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"procedure first vectored table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"run apply"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"key view"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"data view"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"dimension view"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"procedure first view"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"run purge"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"key view"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"data view"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"dimension view"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"procedure first view"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"run repair"));
    		// The datetime and interval entries each pair two units joined by "to", as in
    		// "interval day to second". Each pair is spelled out in full, so a new unit pair needs
    		// its own entry.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime minute to second"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime second to day"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime second to hour"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime second to minute"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime hour to day"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime hour to minute"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime hour to second"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime day to hour"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime day to minute"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime day to second"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime year to month"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval minute to second"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval second to day"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval second to hour"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval second to minute"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval hour to day"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval hour to minute"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval hour to second"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval day to hour"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval day to minute"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval day to second"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval year to month"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"modifies sql"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"licensed count"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"length char"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"length byte"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"full vectored count"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"min value nullable"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"max value nullable"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"case when then"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"case when then else"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"case value when result"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"case value when result else"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"arcn character"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"arcn nchar"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"byte blob"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"member array"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"member table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"coll char"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"member applicable dispatcher"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"lower case"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"upper case"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"max rows"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"a_thread boilerplate"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"a_inner boilerplate"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"a_outer boilerplate"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\s+--.+"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"use file"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"use file for subnest"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"run epilogue"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"run popup"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"daily on exact"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"daily into comport1"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"daily into comport2"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"in np window_server window"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"in sno window_server window"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"u_exit tran ret_val"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"dir to_sa start in"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"dir to_np start in"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"parameter if"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"concurrency if"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"transactionserialization if"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"recoveryhistory if"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"abort process"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"asarow mermander"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"entirwow keyboard"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"applicatgatr noipge"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"actionkeyre conftynd"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"afterrows yescampageside"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"delimeterader freology"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"administerviewry ninesent"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"refrencent worcontep"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"applischance nomberende"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"capturende audingthis"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"administercal herdfan"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"importent keywordseffect"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"fervalue ourcablish"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"transactionen mightdrop"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"websitecopyright duringplacein"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"proffessionalwriteman orintermarkedu"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"requestativeto beginningdata"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"responseucle someforbibldman"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"advertiseword whichpartnerar"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"applicatread sortasul"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"by_vide tablenu"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"arcn character"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"arcn nchar"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"basede databulari"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"validinplant authorph"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"password tacti"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"tigger ownersahip"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"bind whichviewcate"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"clearwer imagevalid"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"o_limit archnot"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"member array"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"member table"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"consult replyindex"));
    		// Attaching the group here, before the variable is reused for the function group, is
    		// what keeps all of the phrases above. Moving this call below the next assignment
    		// would attach the wrong group and lose this one.
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		// Function names get TokenId 6 and the SqlFunction classification, with the same
    		// next-character lookahead. So "sum" followed by "(" passes, while the start of
    		// "summary" is not taken as "sum" because "m" follows.
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"Functions", classificationTypeProvider.SqlFunction) { TokenId = 6, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\batan\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bround\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\babs\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bacos\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bascii\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\basin\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\batn2\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bavg\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcast\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcast\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bceil\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bceiling\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bchar\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcharindex\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bchoose\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bchr\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcoalesce\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcol_length\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcol_name\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bconvert\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcos\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcot\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcount\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcount_big\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcurrent_timestamp\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcurrent_user\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bcursor_status\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdatalength\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdate[_-]?add\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdate[_-]?diff\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdate[_-]?name\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdate[_-]?part\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bday\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdb[_-]?id\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdb[_-]?name\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdegrees\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdifference\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bdifference\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\brank\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\brank\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bright\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\brtrim\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bradians\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\brand\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\breplace\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\breverse\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\breverse\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bround\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\brow[_-]?count\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\brtrim\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bsign\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bsoundex\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bspace\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bsqrt\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bsquare\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bstdev\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bstdevp\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bstr\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bstring[_-]?agg\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bstring[_-]?escape\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bstring[_-]?split\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bstuff\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bsubstring\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bsum\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bsuser[_-]?name\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bsystem[_-]?user\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\btan\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bupper\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bvar\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bvarp\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bxp[_-]?logevent\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bxp[_-]?msver\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\byear\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\buser\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bunlink\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\btrunc\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bmid\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\blog10\\b"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\blog\\b"));
    		// The remaining function entries take their text from StringResolver.ResolveString
    		// called with a numeric key. Each resolved string becomes one more pattern in this
    		// group and so gets TokenId 6 and the SqlFunction classification like the literal
    		// entries above.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83516)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83533)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83538)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83547)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83560)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83573)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83582)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83595)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83608)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83621)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83630)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83639)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83660)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83677)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83686)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83691)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83704)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83713)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83722)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83731)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83748)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83757)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29764)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83766)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83775)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83788)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83793)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83806)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83823)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83836)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83853)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83870)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83875)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83888)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83901)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83918)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83931)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83940)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83949)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83962)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83975)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83980)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(83989)));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		// First of two operator groups that share TokenId 7 and SqlOperator. This one sets no
    		// LookAheadPattern, so its word-pair entries, such as "and not" or "all any", carry no
    		// check on the character that follows them.
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"Operator", classificationTypeProvider.SqlOperator) { TokenId = 7 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"is null"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"is not null"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"is and"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"is not and"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"and is"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"and not"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"and and"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"and any"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"and all"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"and to"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"and ="));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"all is"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"all not"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"all and"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"all any"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"all all"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"all ="));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"any is"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		// Second operator group, with the same ID and classification but with the usual
    		// lookahead. LookAheadPattern is set per group, so splitting the operators into two
    		// groups is what lets the check apply to these entries and not to the word pairs
    		// above.
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"Operator", classificationTypeProvider.SqlOperator) { TokenId = 7, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\bnew("));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\b([a-zA-Z0-9_$-]+)="));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("on update cascade"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"/\**/"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@":="));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"="));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"!&"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"!"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"~="));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"|"));
    		// As in the function group, the last four entries are strings resolved from numeric
    		// keys and join this group with TokenId 7.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29006)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(84067)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(84076)));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(84085)));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		// Data types get TokenId 8 and SqlDataType, and the lookahead matters for shared
    		// prefixes. In "integer ", the entry "int" is rejected because "e" follows, and in
    		// "datetime" the entry "date" is rejected because "t" follows. Longer names such as
    		// these are therefore not tokenized as their prefixes.
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"SqlDataType", classificationTypeProvider.SqlDataType) { TokenId = 8, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"bfile"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"bit"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"blob"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"bfile"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"character"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"char"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"date"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"datetime"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"dec"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"decimal"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"double"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"float"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"int"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"integer"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"interval"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"long"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"mlslabel"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"now"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"number"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"month"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"nchar"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"nvarchar2"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"nvarchar"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"number"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"numeric"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"raw"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"real"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"rowid"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"smallint"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"timestamp"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"urowid"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"varchar"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"long raw"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"character varying"));
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"char varying"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		// Both this group's label and its single pattern come from
    		// StringResolver.ResolveString. The group has TokenId 9, no classification type and no
    		// lookahead.
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), null) { TokenId = 9 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(40009)));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		// Identifiers with certain suffixes are classified as SqlVariable with TokenId 10. The
    		// lookahead keeps a match from ending in the middle of a longer name.
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"System Variables", classificationTypeProvider.SqlVariable) { TokenId = 10, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		// Each alternative is a run of letters, digits or underscores followed by a literal
    		// suffix, so "order_dt", "cust_id" and "home_cntry" all fit. The first four
    		// alternatives use the lazy +?, which keeps the prefix as short as the rest of the
    		// alternative allows.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[a-zA-Z0-9_]+?_dt|[a-zA-Z0-9_]+?_dttm|[a-zA-Z0-9_]+?_orig_cntry|[a-zA-Z0-9_]+?_id|[a-zA-Z0-9_]+_cntry"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		// A second suffix group, classified as SqlSystemVariable with TokenId 11. A name
    		// ending in "_name", "_code" or "_VIEW" therefore gets a different classification and
    		// ID from one ending in "_id", which the previous group handles.
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"System Variables", classificationTypeProvider.SqlSystemVariable) { TokenId = 11, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		// Most alternatives allow underscores in the prefix, but _snap and _log use
    		// [a-zA-Z0-9]+, so their prefix can hold letters and digits but no underscores.
    		// "daily_log" fits the _log alternative, whereas in "my_daily_log" that alternative
    		// cannot cover "my_daily".
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[a-zA-Z0-9_]+_VIEW|[a-zA-Z0-9]+_snap|[a-zA-Z0-9]+_log|[a-zA-Z0-9_]+_type|[a-zA-Z0-9_]+_error|[a-zA-Z0-9_]+_exception|[a-zA-Z0-9_]+_err|[a-zA-Z0-9_]+_arc|[a-zA-Z0-9_]+_timestamp|[a-zA-Z0-9_]+_buff|[a-zA-Z0-9_]+_n_m|[a-zA-Z0-9_]+_name|[a-zA-Z0-9_]+_code|[a-zA-Z0-9_]+_desc|[a-zA-Z0-9_]+_cnt|[a-zA-Z0-9_]+_cnty|[a-zA-Z0-9_]+_typ|[a-zA-Z0-9_]+_ty|[a-zA-Z0-9_]+_num|[a-zA-Z0-9_]+_method|[a-zA-Z0-9_]+_clob|[a-zA-Z0-9_]+_blob|[a-zA-Z0-9_]+_num|[a-zA-Z0-9_]+_val|[a-zA-Z0-9_]+_cnt"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"parameter numbers", classificationTypeProvider.SqlNumber) { TokenId = 12, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		// Matches "0x" followed by one or more hex digits or '%' signs, for example "0x1F",
    		// with TokenId 12 and SqlNumber. The lookahead stops "0x1FG" from being accepted as
    		// "0x1F", because "G" is a letter.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("0x[0-9a-fA-F%]+"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"no parameter numbers", classificationTypeProvider.SqlNumber) { TokenId = 13, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		// An optional minus and a run of digits bounded by word boundaries, with TokenId 13.
    		// For example, "42" in "top 42 rows" matches. In "42abc", no boundary follows the "2"
    		// and the lookahead would reject the following "a" as well, so no number is taken
    		// there.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\b(?:-?\d+)\b"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		
    		// Initialize SqlString state
    		lexicalState = lexicalStates["SqlString"];
    		// The state's default token ID 14 equals its content group's ID, so string text
    		// reports 14 whether or not that group produced it, and IsKindThree's range covers
    		// both.
    		lexicalState.DefaultClassificationType = classificationTypeProvider.SqlString;
    		lexicalState.DefaultTokenId = 14;
    		lexicalState.DefaultTokenKey = "SqlString";
    		// One scope defines how the state is entered and left: the group set as
    		// StartLexicalPatternGroup opens it, and the one set as EndLexicalPatternGroup closes
    		// it.
    		lexicalScope = new DynamicLexicalScope();
    		lexicalState.LexicalScopes.Add(lexicalScope);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"Start sequence", null) { TokenId = 15 };
    		// The start is an apostrophe not directly preceded by a backslash. So "'abc'" opens at
    		// its first quote, while a quote written as \' does not open a string.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(?<![\\])'"));
    		lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"End sequence", null) { TokenId = 16 };
    		// The end applies the same lookbehind test. In 'it\'s', the quote after the backslash
    		// fails it, so that quote does not close the string, and the closing quote is the last
    		// one.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(?<![\\])'"));
    		lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"SqlString", null) { TokenId = 14 };
    		// Content is any run of characters other than CR, LF and the apostrophe, with TokenId
    		// 14. Stopping at every apostrophe leaves each quote for the end pattern to test, so
    		// 'ab' splits into start ', text ab and end '. Because line breaks are excluded too, a
    		// single content token never spans two lines.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("[^\\r\\n']+"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		
    		// Initialize SqlUnicodeString state
    		lexicalState = lexicalStates["SqlUnicodeString"];
    		// Unicode strings share SqlString's classification type but use their own IDs 17 to
    		// 19. They stay distinguishable by ID, while IsKindThree still counts them as strings.
    		lexicalState.DefaultClassificationType = classificationTypeProvider.SqlString;
    		lexicalState.DefaultTokenId = 17;
    		lexicalState.DefaultTokenKey = "SqlUnicodeString";
    		lexicalScope = new DynamicLexicalScope();
    		lexicalState.LexicalScopes.Add(lexicalScope);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"Start sequence", null) { TokenId = 18 };
    		// The start needs a word boundary before "u" and a quote straight after it. "u'abc'"
    		// opens here, but in "menu'x'" there is no boundary between "n" and "u", so this
    		// pattern does not match there.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\bu'"));
    		lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"End sequence", null) { TokenId = 19 };
    		// A quote preceded by zero or more backslash pairs, where no further backslash sits
    		// before those pairs. As a pattern it matches "\\'" (one pair, then the quote) when
    		// the character before the pair is not a backslash. It does not match the quote in
    		// "\'", because one backslash cannot form a pair and the lookbehind then sees it.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(?<!\\)(\\\\)*?'"));
    		lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"SqlUnicodeString", null) { TokenId = 17 };
    		// Same content rule as SqlString, here with TokenId 17: runs that contain no line
    		// break and no apostrophe.
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\r\n']+"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		
    		// Initialize SqlBlockComment state
    		lexicalState = lexicalStates["SqlBlockComment"];
    		// Block comment text defaults to TokenId 20 under the SqlComment classification, the
    		// lowest ID in IsKindFour's range.
    		lexicalState.DefaultClassificationType = classificationTypeProvider.SqlComment;
    		lexicalState.DefaultTokenId = 20;
    		lexicalState.DefaultTokenKey = "SqlBlockComment";
    		// This state holds three scopes, each with its own start group (IDs 21, 23 and 24) and
    		// each closing with TokenId 22. All three openings therefore lead into the same state
    		// and share its content group below.
    		lexicalScope = new DynamicLexicalScope();
    		lexicalState.LexicalScopes.Add(lexicalScope);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"Start sequence", null) { TokenId = 21, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"/\*"));
    		lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"End sequence", null) { TokenId = 22 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\*/"));
    		lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
    		lexicalScope = new DynamicLexicalScope();
    		lexicalState.LexicalScopes.Add(lexicalScope);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"Start sequence", null) { TokenId = 23, LookAheadPattern = @"(?![a-zA-Z0-9#_~:.$@])" };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\{"));
    		lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"End sequence", null) { TokenId = 22 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\b(?:True)\b"));
    		lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
    		lexicalScope = new DynamicLexicalScope();
    		lexicalState.LexicalScopes.Add(lexicalScope);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"Start sequence", null) { TokenId = 24 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(?<!//.*)/\*"));
    		lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"End sequence", null) { TokenId = 22 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\*/"));
    		lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"SqlBlockComment", null) { TokenId = 20 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^/*{}]+"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    		
    		// Initialize SqlBlockDocComment state
    		lexicalState = lexicalStates["SqlBlockDocComment"];
    		// Doc comments take IDs 25 to 27 and the SqlComment classification. They are
    		// classified like block comments but keep IDs of their own, all inside IsKindFour's
    		// range.
    		lexicalState.DefaultClassificationType = classificationTypeProvider.SqlComment;
    		lexicalState.DefaultTokenId = 25;
    		lexicalState.DefaultTokenKey = "SqlBlockDocComment";
    		lexicalScope = new DynamicLexicalScope();
    		lexicalState.LexicalScopes.Add(lexicalScope);
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"Start sequence", null) { TokenId = 26 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"/\*\*"));
    		lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"End sequence", null) { TokenId = 27 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\*/"));
    		lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
    		lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, @"SqlBlockDocComment", null) { TokenId = 25 };
    		lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^/*]+"));
    		lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
    	}
    }
}
