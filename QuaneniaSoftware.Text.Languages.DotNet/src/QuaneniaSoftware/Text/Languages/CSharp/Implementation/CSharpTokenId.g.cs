using System;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Identifies the type of token classification for the CSharp language.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.570.0")]
	public class CSharpTokenId : TokenIdProviderBase {

		/// <summary>
		/// The precedence of the Whitespace token classification type.
		/// </summary>
		public const int Whitespace = 10000;

		/// <summary>
		/// The precedence of the LineTerminator token classification type.
		/// </summary>
		public const int LineTerminator = 10001;

		/// <summary>
		/// The precedence of the OpenCurlyBrace token classification type.
		/// </summary>
		public const int OpenCurlyBrace = 10002;

		/// <summary>
		/// The precedence of the CloseCurlyBrace token classification type.
		/// </summary>
		public const int CloseCurlyBrace = 10003;

		/// <summary>
		/// The precedence of the OpenSquareBrace token classification type.
		/// </summary>
		public const int OpenSquareBrace = 10004;

		/// <summary>
		/// The precedence of the CloseSquareBrace token classification type.
		/// </summary>
		public const int CloseSquareBrace = 10005;

		/// <summary>
		/// The precedence of the OpenParenthesis token classification type.
		/// </summary>
		public const int OpenParenthesis = 10006;

		/// <summary>
		/// The precedence of the CloseParenthesis token classification type.
		/// </summary>
		public const int CloseParenthesis = 10007;

		/// <summary>
		/// The precedence of the Dot token classification type.
		/// </summary>
		public const int Dot = 10008;

		/// <summary>
		/// The precedence of the Comma token classification type.
		/// </summary>
		public const int Comma = 10009;

		/// <summary>
		/// The precedence of the Colon token classification type.
		/// </summary>
		public const int Colon = 10010;

		/// <summary>
		/// The precedence of the SemiColon token classification type.
		/// </summary>
		public const int SemiColon = 10011;

		/// <summary>
		/// The precedence of the QuestionMark token classification type.
		/// </summary>
		public const int QuestionMark = 10012;

		/// <summary>
		/// The precedence of the NamespaceAliasQualifier token classification type.
		/// </summary>
		public const int NamespaceAliasQualifier = 10013;

		/// <summary>
		/// The precedence of the Lambda token classification type.
		/// </summary>
		public const int Lambda = 10014;

		/// <summary>
		/// The precedence of the CommentSingleLine token classification type.
		/// </summary>
		public const int CommentSingleLine = 10015;

		/// <summary>
		/// The precedence of the CommentMultiLine token classification type.
		/// </summary>
		public const int CommentMultiLine = 10016;

		/// <summary>
		/// The precedence of the DocumentationCommentDelimiter token classification type.
		/// </summary>
		public const int DocumentationCommentDelimiter = 10017;

		/// <summary>
		/// The precedence of the DocumentationCommentTag token classification type.
		/// </summary>
		public const int DocumentationCommentTag = 10018;

		/// <summary>
		/// The precedence of the DocumentationCommentText token classification type.
		/// </summary>
		public const int DocumentationCommentText = 10019;

		/// <summary>
		/// The precedence of the LiteralDecimalInteger token classification type.
		/// </summary>
		public const int LiteralDecimalInteger = 10020;

		/// <summary>
		/// The precedence of the LiteralHexadecimalInteger token classification type.
		/// </summary>
		public const int LiteralHexadecimalInteger = 10021;

		/// <summary>
		/// The precedence of the LiteralReal token classification type.
		/// </summary>
		public const int LiteralReal = 10022;

		/// <summary>
		/// The precedence of the LiteralCharacter token classification type.
		/// </summary>
		public const int LiteralCharacter = 10023;

		/// <summary>
		/// The precedence of the LiteralString token classification type.
		/// </summary>
		public const int LiteralString = 10024;

		/// <summary>
		/// The precedence of the LiteralVerbatimString token classification type.
		/// </summary>
		public const int LiteralVerbatimString = 10025;

		/// <summary>
		/// The precedence of the Identifier token classification type.
		/// </summary>
		public const int Identifier = 10026;

		/// <summary>
		/// The precedence of the KeywordAbstract token classification type.
		/// </summary>
		[System.ComponentModel.Description("Abstract")]
		public const int KeywordAbstract = 10027;

		/// <summary>
		/// The precedence of the KeywordAs token classification type.
		/// </summary>
		[System.ComponentModel.Description("As")]
		public const int KeywordAs = 10028;

		/// <summary>
		/// The precedence of the KeywordBase token classification type.
		/// </summary>
		[System.ComponentModel.Description("Base")]
		public const int KeywordBase = 10029;

		/// <summary>
		/// The precedence of the KeywordBool token classification type.
		/// </summary>
		[System.ComponentModel.Description("Bool")]
		public const int KeywordBool = 10030;

		/// <summary>
		/// The precedence of the KeywordBreak token classification type.
		/// </summary>
		[System.ComponentModel.Description("Break")]
		public const int KeywordBreak = 10031;

		/// <summary>
		/// The precedence of the KeywordByte token classification type.
		/// </summary>
		[System.ComponentModel.Description("Byte")]
		public const int KeywordByte = 10032;

		/// <summary>
		/// The precedence of the KeywordCase token classification type.
		/// </summary>
		[System.ComponentModel.Description("Case")]
		public const int KeywordCase = 10033;

		/// <summary>
		/// The precedence of the KeywordCatch token classification type.
		/// </summary>
		[System.ComponentModel.Description("Catch")]
		public const int KeywordCatch = 10034;

		/// <summary>
		/// The precedence of the KeywordChar token classification type.
		/// </summary>
		[System.ComponentModel.Description("Char")]
		public const int KeywordChar = 10035;

		/// <summary>
		/// The precedence of the KeywordChecked token classification type.
		/// </summary>
		[System.ComponentModel.Description("Checked")]
		public const int KeywordChecked = 10036;

		/// <summary>
		/// The precedence of the KeywordClass token classification type.
		/// </summary>
		[System.ComponentModel.Description("Class")]
		public const int KeywordClass = 10037;

		/// <summary>
		/// The precedence of the KeywordConst token classification type.
		/// </summary>
		[System.ComponentModel.Description("Const")]
		public const int KeywordConst = 10038;

		/// <summary>
		/// The precedence of the KeywordContinue token classification type.
		/// </summary>
		[System.ComponentModel.Description("Continue")]
		public const int KeywordContinue = 10039;

		/// <summary>
		/// The precedence of the KeywordDecimal token classification type.
		/// </summary>
		[System.ComponentModel.Description("Decimal")]
		public const int KeywordDecimal = 10040;

		/// <summary>
		/// The precedence of the KeywordDefault token classification type.
		/// </summary>
		[System.ComponentModel.Description("Default")]
		public const int KeywordDefault = 10041;

		/// <summary>
		/// The precedence of the KeywordDelegate token classification type.
		/// </summary>
		[System.ComponentModel.Description("Delegate")]
		public const int KeywordDelegate = 10042;

		/// <summary>
		/// The precedence of the KeywordDo token classification type.
		/// </summary>
		[System.ComponentModel.Description("Do")]
		public const int KeywordDo = 10043;

		/// <summary>
		/// The precedence of the KeywordDouble token classification type.
		/// </summary>
		[System.ComponentModel.Description("Double")]
		public const int KeywordDouble = 10044;

		/// <summary>
		/// The precedence of the KeywordDynamic token classification type.
		/// </summary>
		[System.ComponentModel.Description("Dynamic")]
		public const int KeywordDynamic = 10045;

		/// <summary>
		/// The precedence of the KeywordElse token classification type.
		/// </summary>
		[System.ComponentModel.Description("Else")]
		public const int KeywordElse = 10046;

		/// <summary>
		/// The precedence of the KeywordEnum token classification type.
		/// </summary>
		[System.ComponentModel.Description("Enum")]
		public const int KeywordEnum = 10047;

		/// <summary>
		/// The precedence of the KeywordEvent token classification type.
		/// </summary>
		[System.ComponentModel.Description("Event")]
		public const int KeywordEvent = 10048;

		/// <summary>
		/// The precedence of the KeywordExplicit token classification type.
		/// </summary>
		[System.ComponentModel.Description("Explicit")]
		public const int KeywordExplicit = 10049;

		/// <summary>
		/// The precedence of the KeywordExtern token classification type.
		/// </summary>
		[System.ComponentModel.Description("Extern")]
		public const int KeywordExtern = 10050;

		/// <summary>
		/// The precedence of the KeywordFalse token classification type.
		/// </summary>
		[System.ComponentModel.Description("False")]
		public const int KeywordFalse = 10051;

		/// <summary>
		/// The precedence of the KeywordFinally token classification type.
		/// </summary>
		[System.ComponentModel.Description("Finally")]
		public const int KeywordFinally = 10052;

		/// <summary>
		/// The precedence of the KeywordFixed token classification type.
		/// </summary>
		[System.ComponentModel.Description("Fixed")]
		public const int KeywordFixed = 10053;

		/// <summary>
		/// The precedence of the KeywordFloat token classification type.
		/// </summary>
		[System.ComponentModel.Description("Float")]
		public const int KeywordFloat = 10054;

		/// <summary>
		/// The precedence of the KeywordFor token classification type.
		/// </summary>
		[System.ComponentModel.Description("For")]
		public const int KeywordFor = 10055;

		/// <summary>
		/// The precedence of the KeywordForEach token classification type.
		/// </summary>
		[System.ComponentModel.Description("ForEach")]
		public const int KeywordForEach = 10056;

		/// <summary>
		/// The precedence of the KeywordGoto token classification type.
		/// </summary>
		[System.ComponentModel.Description("Goto")]
		public const int KeywordGoto = 10057;

		/// <summary>
		/// The precedence of the KeywordIf token classification type.
		/// </summary>
		[System.ComponentModel.Description("If")]
		public const int KeywordIf = 10058;

		/// <summary>
		/// The precedence of the KeywordImplicit token classification type.
		/// </summary>
		[System.ComponentModel.Description("Implicit")]
		public const int KeywordImplicit = 10059;

		/// <summary>
		/// The precedence of the KeywordIn token classification type.
		/// </summary>
		[System.ComponentModel.Description("In")]
		public const int KeywordIn = 10060;

		/// <summary>
		/// The precedence of the KeywordInt token classification type.
		/// </summary>
		[System.ComponentModel.Description("Int")]
		public const int KeywordInt = 10061;

		/// <summary>
		/// The precedence of the KeywordInterface token classification type.
		/// </summary>
		[System.ComponentModel.Description("Interface")]
		public const int KeywordInterface = 10062;

		/// <summary>
		/// The precedence of the KeywordInternal token classification type.
		/// </summary>
		[System.ComponentModel.Description("Internal")]
		public const int KeywordInternal = 10063;

		/// <summary>
		/// The precedence of the KeywordIs token classification type.
		/// </summary>
		[System.ComponentModel.Description("Is")]
		public const int KeywordIs = 10064;

		/// <summary>
		/// The precedence of the KeywordLock token classification type.
		/// </summary>
		[System.ComponentModel.Description("Lock")]
		public const int KeywordLock = 10065;

		/// <summary>
		/// The precedence of the KeywordLong token classification type.
		/// </summary>
		[System.ComponentModel.Description("Long")]
		public const int KeywordLong = 10066;

		/// <summary>
		/// The precedence of the KeywordNamespace token classification type.
		/// </summary>
		[System.ComponentModel.Description("Namespace")]
		public const int KeywordNamespace = 10067;

		/// <summary>
		/// The precedence of the KeywordNew token classification type.
		/// </summary>
		[System.ComponentModel.Description("New")]
		public const int KeywordNew = 10068;

		/// <summary>
		/// The precedence of the KeywordNull token classification type.
		/// </summary>
		[System.ComponentModel.Description("Null")]
		public const int KeywordNull = 10069;

		/// <summary>
		/// The precedence of the KeywordObject token classification type.
		/// </summary>
		[System.ComponentModel.Description("Object")]
		public const int KeywordObject = 10070;

		/// <summary>
		/// The precedence of the KeywordOperator token classification type.
		/// </summary>
		[System.ComponentModel.Description("Operator")]
		public const int KeywordOperator = 10071;

		/// <summary>
		/// The precedence of the KeywordOut token classification type.
		/// </summary>
		[System.ComponentModel.Description("Out")]
		public const int KeywordOut = 10072;

		/// <summary>
		/// The precedence of the KeywordOverride token classification type.
		/// </summary>
		[System.ComponentModel.Description("Override")]
		public const int KeywordOverride = 10073;

		/// <summary>
		/// The precedence of the KeywordParams token classification type.
		/// </summary>
		[System.ComponentModel.Description("Params")]
		public const int KeywordParams = 10074;

		/// <summary>
		/// The precedence of the KeywordPrivate token classification type.
		/// </summary>
		[System.ComponentModel.Description("Private")]
		public const int KeywordPrivate = 10075;

		/// <summary>
		/// The precedence of the KeywordProtected token classification type.
		/// </summary>
		[System.ComponentModel.Description("Protected")]
		public const int KeywordProtected = 10076;

		/// <summary>
		/// The precedence of the KeywordPublic token classification type.
		/// </summary>
		[System.ComponentModel.Description("Public")]
		public const int KeywordPublic = 10077;

		/// <summary>
		/// The precedence of the KeywordReadOnly token classification type.
		/// </summary>
		[System.ComponentModel.Description("ReadOnly")]
		public const int KeywordReadOnly = 10078;

		/// <summary>
		/// The precedence of the KeywordRef token classification type.
		/// </summary>
		[System.ComponentModel.Description("Ref")]
		public const int KeywordRef = 10079;

		/// <summary>
		/// The precedence of the KeywordReturn token classification type.
		/// </summary>
		[System.ComponentModel.Description("Return")]
		public const int KeywordReturn = 10080;

		/// <summary>
		/// The precedence of the KeywordSByte token classification type.
		/// </summary>
		[System.ComponentModel.Description("SByte")]
		public const int KeywordSByte = 10081;

		/// <summary>
		/// The precedence of the KeywordSealed token classification type.
		/// </summary>
		[System.ComponentModel.Description("Sealed")]
		public const int KeywordSealed = 10082;

		/// <summary>
		/// The precedence of the KeywordShort token classification type.
		/// </summary>
		[System.ComponentModel.Description("Short")]
		public const int KeywordShort = 10083;

		/// <summary>
		/// The precedence of the KeywordSizeOf token classification type.
		/// </summary>
		[System.ComponentModel.Description("SizeOf")]
		public const int KeywordSizeOf = 10084;

		/// <summary>
		/// The precedence of the KeywordStackAlloc token classification type.
		/// </summary>
		[System.ComponentModel.Description("StackAlloc")]
		public const int KeywordStackAlloc = 10085;

		/// <summary>
		/// The precedence of the KeywordStatic token classification type.
		/// </summary>
		[System.ComponentModel.Description("Static")]
		public const int KeywordStatic = 10086;

		/// <summary>
		/// The precedence of the KeywordString token classification type.
		/// </summary>
		[System.ComponentModel.Description("String")]
		public const int KeywordString = 10087;

		/// <summary>
		/// The precedence of the KeywordStruct token classification type.
		/// </summary>
		[System.ComponentModel.Description("Struct")]
		public const int KeywordStruct = 10088;

		/// <summary>
		/// The precedence of the KeywordSwitch token classification type.
		/// </summary>
		[System.ComponentModel.Description("Switch")]
		public const int KeywordSwitch = 10089;

		/// <summary>
		/// The precedence of the KeywordThis token classification type.
		/// </summary>
		[System.ComponentModel.Description("This")]
		public const int KeywordThis = 10090;

		/// <summary>
		/// The precedence of the KeywordThrow token classification type.
		/// </summary>
		[System.ComponentModel.Description("Throw")]
		public const int KeywordThrow = 10091;

		/// <summary>
		/// The precedence of the KeywordTrue token classification type.
		/// </summary>
		[System.ComponentModel.Description("True")]
		public const int KeywordTrue = 10092;

		/// <summary>
		/// The precedence of the KeywordTry token classification type.
		/// </summary>
		[System.ComponentModel.Description("Try")]
		public const int KeywordTry = 10093;

		/// <summary>
		/// The precedence of the KeywordTypeOf token classification type.
		/// </summary>
		[System.ComponentModel.Description("TypeOf")]
		public const int KeywordTypeOf = 10094;

		/// <summary>
		/// The precedence of the KeywordUInt token classification type.
		/// </summary>
		[System.ComponentModel.Description("UInt")]
		public const int KeywordUInt = 10095;

		/// <summary>
		/// The precedence of the KeywordULong token classification type.
		/// </summary>
		[System.ComponentModel.Description("ULong")]
		public const int KeywordULong = 10096;

		/// <summary>
		/// The precedence of the KeywordUnchecked token classification type.
		/// </summary>
		[System.ComponentModel.Description("Unchecked")]
		public const int KeywordUnchecked = 10097;

		/// <summary>
		/// The precedence of the KeywordUnsafe token classification type.
		/// </summary>
		[System.ComponentModel.Description("Unsafe")]
		public const int KeywordUnsafe = 10098;

		/// <summary>
		/// The precedence of the KeywordUShort token classification type.
		/// </summary>
		[System.ComponentModel.Description("UShort")]
		public const int KeywordUShort = 10099;

		/// <summary>
		/// The precedence of the KeywordUsing token classification type.
		/// </summary>
		[System.ComponentModel.Description("Using")]
		public const int KeywordUsing = 10100;

		/// <summary>
		/// The precedence of the KeywordVirtual token classification type.
		/// </summary>
		[System.ComponentModel.Description("Virtual")]
		public const int KeywordVirtual = 10101;

		/// <summary>
		/// The precedence of the KeywordVoid token classification type.
		/// </summary>
		[System.ComponentModel.Description("Void")]
		public const int KeywordVoid = 10102;

		/// <summary>
		/// The precedence of the KeywordVolatile token classification type.
		/// </summary>
		[System.ComponentModel.Description("Volatile")]
		public const int KeywordVolatile = 10103;

		/// <summary>
		/// The precedence of the KeywordWhile token classification type.
		/// </summary>
		[System.ComponentModel.Description("While")]
		public const int KeywordWhile = 10104;

		/// <summary>
		/// The precedence of the ContextualKeywordAscending token classification type.
		/// </summary>
		[System.ComponentModel.Description("Ascending")]
		public const int ContextualKeywordAscending = 10105;

		/// <summary>
		/// The precedence of the ContextualKeywordAdd token classification type.
		/// </summary>
		[System.ComponentModel.Description("Add")]
		public const int ContextualKeywordAdd = 10106;

		/// <summary>
		/// The precedence of the ContextualKeywordAsync token classification type.
		/// </summary>
		[System.ComponentModel.Description("Async")]
		public const int ContextualKeywordAsync = 10107;

		/// <summary>
		/// The precedence of the ContextualKeywordAwait token classification type.
		/// </summary>
		[System.ComponentModel.Description("Await")]
		public const int ContextualKeywordAwait = 10108;

		/// <summary>
		/// The precedence of the ContextualKeywordBy token classification type.
		/// </summary>
		[System.ComponentModel.Description("By")]
		public const int ContextualKeywordBy = 10109;

		/// <summary>
		/// The precedence of the ContextualKeywordDescending token classification type.
		/// </summary>
		[System.ComponentModel.Description("Descending")]
		public const int ContextualKeywordDescending = 10110;

		/// <summary>
		/// The precedence of the ContextualKeywordEquals token classification type.
		/// </summary>
		[System.ComponentModel.Description("Equals")]
		public const int ContextualKeywordEquals = 10111;

		/// <summary>
		/// The precedence of the ContextualKeywordFrom token classification type.
		/// </summary>
		[System.ComponentModel.Description("From")]
		public const int ContextualKeywordFrom = 10112;

		/// <summary>
		/// The precedence of the ContextualKeywordGet token classification type.
		/// </summary>
		[System.ComponentModel.Description("Get")]
		public const int ContextualKeywordGet = 10113;

		/// <summary>
		/// The precedence of the ContextualKeywordGroup token classification type.
		/// </summary>
		[System.ComponentModel.Description("Group")]
		public const int ContextualKeywordGroup = 10114;

		/// <summary>
		/// The precedence of the ContextualKeywordInto token classification type.
		/// </summary>
		[System.ComponentModel.Description("Into")]
		public const int ContextualKeywordInto = 10115;

		/// <summary>
		/// The precedence of the ContextualKeywordJoin token classification type.
		/// </summary>
		[System.ComponentModel.Description("Join")]
		public const int ContextualKeywordJoin = 10116;

		/// <summary>
		/// The precedence of the ContextualKeywordLet token classification type.
		/// </summary>
		[System.ComponentModel.Description("Let")]
		public const int ContextualKeywordLet = 10117;

		/// <summary>
		/// The precedence of the ContextualKeywordOn token classification type.
		/// </summary>
		[System.ComponentModel.Description("On")]
		public const int ContextualKeywordOn = 10118;

		/// <summary>
		/// The precedence of the ContextualKeywordOrderBy token classification type.
		/// </summary>
		[System.ComponentModel.Description("OrderBy")]
		public const int ContextualKeywordOrderBy = 10119;

		/// <summary>
		/// The precedence of the ContextualKeywordPartial token classification type.
		/// </summary>
		[System.ComponentModel.Description("Partial")]
		public const int ContextualKeywordPartial = 10120;

		/// <summary>
		/// The precedence of the ContextualKeywordRemove token classification type.
		/// </summary>
		[System.ComponentModel.Description("Remove")]
		public const int ContextualKeywordRemove = 10121;

		/// <summary>
		/// The precedence of the ContextualKeywordSelect token classification type.
		/// </summary>
		[System.ComponentModel.Description("Select")]
		public const int ContextualKeywordSelect = 10122;

		/// <summary>
		/// The precedence of the ContextualKeywordSet token classification type.
		/// </summary>
		[System.ComponentModel.Description("Set")]
		public const int ContextualKeywordSet = 10123;

		/// <summary>
		/// The precedence of the ContextualKeywordWhere token classification type.
		/// </summary>
		[System.ComponentModel.Description("Where")]
		public const int ContextualKeywordWhere = 10124;

		/// <summary>
		/// The precedence of the ContextualKeywordVar token classification type.
		/// </summary>
		[System.ComponentModel.Description("Var")]
		public const int ContextualKeywordVar = 10125;

		/// <summary>
		/// The precedence of the ContextualKeywordYield token classification type.
		/// </summary>
		[System.ComponentModel.Description("Yield")]
		public const int ContextualKeywordYield = 10126;

		/// <summary>
		/// The precedence of the OperatorAddition token classification type.
		/// </summary>
		public const int OperatorAddition = 10127;

		/// <summary>
		/// The precedence of the OperatorSubtraction token classification type.
		/// </summary>
		public const int OperatorSubtraction = 10128;

		/// <summary>
		/// The precedence of the OperatorMultiplication token classification type.
		/// </summary>
		public const int OperatorMultiplication = 10129;

		/// <summary>
		/// The precedence of the OperatorDivision token classification type.
		/// </summary>
		public const int OperatorDivision = 10130;

		/// <summary>
		/// The precedence of the OperatorModulus token classification type.
		/// </summary>
		public const int OperatorModulus = 10131;

		/// <summary>
		/// The precedence of the OperatorBitwiseAnd token classification type.
		/// </summary>
		public const int OperatorBitwiseAnd = 10132;

		/// <summary>
		/// The precedence of the OperatorBitwiseOr token classification type.
		/// </summary>
		public const int OperatorBitwiseOr = 10133;

		/// <summary>
		/// The precedence of the OperatorExclusiveOr token classification type.
		/// </summary>
		public const int OperatorExclusiveOr = 10134;

		/// <summary>
		/// The precedence of the OperatorNegation token classification type.
		/// </summary>
		public const int OperatorNegation = 10135;

		/// <summary>
		/// The precedence of the OperatorOnesComplement token classification type.
		/// </summary>
		public const int OperatorOnesComplement = 10136;

		/// <summary>
		/// The precedence of the OperatorAssignment token classification type.
		/// </summary>
		public const int OperatorAssignment = 10137;

		/// <summary>
		/// The precedence of the OperatorLessThan token classification type.
		/// </summary>
		public const int OperatorLessThan = 10138;

		/// <summary>
		/// The precedence of the OperatorGreaterThan token classification type.
		/// </summary>
		public const int OperatorGreaterThan = 10139;

		/// <summary>
		/// The precedence of the OperatorIncrement token classification type.
		/// </summary>
		public const int OperatorIncrement = 10140;

		/// <summary>
		/// The precedence of the OperatorDecrement token classification type.
		/// </summary>
		public const int OperatorDecrement = 10141;

		/// <summary>
		/// The precedence of the OperatorConditionalAnd token classification type.
		/// </summary>
		public const int OperatorConditionalAnd = 10142;

		/// <summary>
		/// The precedence of the OperatorConditionalOr token classification type.
		/// </summary>
		public const int OperatorConditionalOr = 10143;

		/// <summary>
		/// The precedence of the OperatorLeftShift token classification type.
		/// </summary>
		public const int OperatorLeftShift = 10144;

		/// <summary>
		/// The precedence of the OperatorEquality token classification type.
		/// </summary>
		public const int OperatorEquality = 10145;

		/// <summary>
		/// The precedence of the OperatorInequality token classification type.
		/// </summary>
		public const int OperatorInequality = 10146;

		/// <summary>
		/// The precedence of the OperatorLessThanOrEqual token classification type.
		/// </summary>
		public const int OperatorLessThanOrEqual = 10147;

		/// <summary>
		/// The precedence of the OperatorGreaterThanOrEqual token classification type.
		/// </summary>
		public const int OperatorGreaterThanOrEqual = 10148;

		/// <summary>
		/// The precedence of the OperatorAdditionAssignment token classification type.
		/// </summary>
		public const int OperatorAdditionAssignment = 10149;

		/// <summary>
		/// The precedence of the OperatorSubtractionAssignment token classification type.
		/// </summary>
		public const int OperatorSubtractionAssignment = 10150;

		/// <summary>
		/// The precedence of the OperatorMultiplicationAssignment token classification type.
		/// </summary>
		public const int OperatorMultiplicationAssignment = 10151;

		/// <summary>
		/// The precedence of the OperatorDivisionAssignment token classification type.
		/// </summary>
		public const int OperatorDivisionAssignment = 10152;

		/// <summary>
		/// The precedence of the OperatorModulusAssignment token classification type.
		/// </summary>
		public const int OperatorModulusAssignment = 10153;

		/// <summary>
		/// The precedence of the OperatorBitwiseAndAssignment token classification type.
		/// </summary>
		public const int OperatorBitwiseAndAssignment = 10154;

		/// <summary>
		/// The precedence of the OperatorBitwiseOrAssignment token classification type.
		/// </summary>
		public const int OperatorBitwiseOrAssignment = 10155;

		/// <summary>
		/// The precedence of the OperatorExclusiveOrAssignment token classification type.
		/// </summary>
		public const int OperatorExclusiveOrAssignment = 10156;

		/// <summary>
		/// The precedence of the OperatorLeftShiftAssignment token classification type.
		/// </summary>
		public const int OperatorLeftShiftAssignment = 10157;

		/// <summary>
		/// The precedence of the OperatorPointerDereference token classification type.
		/// </summary>
		public const int OperatorPointerDereference = 10158;

		/// <summary>
		/// The precedence of the OperatorNullCoalescing token classification type.
		/// </summary>
		public const int OperatorNullCoalescing = 10159;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordIf token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordIf = 10160;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordElse token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordElse = 10161;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordElIf token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordElIf = 10162;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordEndIf token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordEndIf = 10163;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordDefine token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordDefine = 10164;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordUndef token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordUndef = 10165;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordWarning token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordWarning = 10166;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordError token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordError = 10167;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordLine token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordLine = 10168;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordRegion token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordRegion = 10169;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordEndRegion token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordEndRegion = 10170;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveKeywordPragma token classification type.
		/// </summary>
		public const int PreprocessorDirectiveKeywordPragma = 10171;

		/// <summary>
		/// The precedence of the PreprocessorDirectiveText token classification type.
		/// </summary>
		public const int PreprocessorDirectiveText = 10172;

		/// <summary>
		/// Gets the minimum ID.
		/// </summary>
		/// <value>The minimum ID.</value>
		public override int MinId { get { return CSharpTokenId.Whitespace; } }

		/// <summary>
		/// Gets the maximum ID.
		/// </summary>
		/// <value>The maximum ID.</value>
		public override int MaxId { get { return CSharpTokenId.PreprocessorDirectiveText; } }

		/// <summary>
		/// Determines whether the specified token classification type ID belongs to the current provider.
		/// </summary>
		/// <param name="id">The ID to check for.</param>
		/// <returns>
		/// <c>true</c> if the specified token classification type ID belongs to the current provider; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id) {
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>
		/// Gets the description for a specific ID value.
		/// </summary>
		/// <param name="id">The ID value to get the description for.</param>
		/// <returns>The description for the ID value.</returns>
		public override string GetDescription(int id) {
			global::System.Reflection.FieldInfo[] fields = typeof(CSharpTokenId).GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static);
			foreach (global::System.Reflection.FieldInfo field in fields) {
				if (id.Equals(field.GetValue(null))) {
					object[] customAttributes = field.GetCustomAttributes(typeof(global::System.ComponentModel.DescriptionAttribute), false);
					if ((customAttributes != null) && (customAttributes.Length > 0)) return ((global::System.ComponentModel.DescriptionAttribute)customAttributes[0]).Description;
					return field.Name;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the key name for a specific ID value.
		/// </summary>
		/// <param name="id">The ID value to get the key for.</param>
		/// <returns>The key name for the ID value.</returns>
		public override string GetKey(int id) {
			global::System.Reflection.FieldInfo[] fields = typeof(CSharpTokenId).GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static);
			foreach (global::System.Reflection.FieldInfo field in fields) {
				if (id.Equals(field.GetValue(null))) return field.Name;
			}
			return null;
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a comment classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsCommentClassificationType(int id) {
			return (
				((id >= CSharpTokenId.CommentSingleLine) && (id <= CSharpTokenId.CommentMultiLine))
			);
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a CSharp verbatim string classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsCSharpVerbatimStringClassificationType(int id) {
			return (id == CSharpTokenId.LiteralVerbatimString);
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a identifier classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsIdentifierClassificationType(int id) {
			return (id == CSharpTokenId.Identifier);
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a keyword classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsKeywordClassificationType(int id) {
			return (
				((id >= CSharpTokenId.KeywordAbstract) && (id <= CSharpTokenId.ContextualKeywordYield))
			);
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a number classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsNumberClassificationType(int id) {
			return (
				((id >= CSharpTokenId.LiteralDecimalInteger) && (id <= CSharpTokenId.LiteralReal))
			);
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a operator classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsOperatorClassificationType(int id) {
			return (
				((id >= CSharpTokenId.OperatorAddition) && (id <= CSharpTokenId.OperatorNullCoalescing))
			);
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a preprocessor directive keyword classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsPreprocessorKeywordClassificationType(int id) {
			return (
				((id >= CSharpTokenId.PreprocessorDirectiveKeywordIf) && (id <= CSharpTokenId.PreprocessorDirectiveKeywordPragma))
			);
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a string classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsStringClassificationType(int id) {
			return (
				((id >= CSharpTokenId.LiteralCharacter) && (id <= CSharpTokenId.LiteralString))
			);
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a XmlDocumentationComment classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsXmlDocumentationCommentClassificationType(int id) {
			return (id == CSharpTokenId.DocumentationCommentText);
		}

		/// <summary>
		/// Determines whether the specified token classification type ID is a XmlDocumentationTag classification type.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		public static bool IsXmlDocumentationTagClassificationType(int id) {
			return (
				((id >= CSharpTokenId.DocumentationCommentDelimiter) && (id <= CSharpTokenId.DocumentationCommentTag))
			);
		}
	}
}
