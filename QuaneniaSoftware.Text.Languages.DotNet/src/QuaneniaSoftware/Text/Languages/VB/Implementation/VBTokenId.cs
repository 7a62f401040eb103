namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    
    /// <summary>
    /// Provides the token classification type IDs for the VB language.
    /// </summary>
    [GeneratedCodeAttribute("LanguageDesigner", "12.2.570.0")]
    public class VBTokenId : TokenIdProviderBase {
        
        #region Fields
        
        public const int Whitespace = 11000;
        
        public const int LineTerminator = 11001;
        
        public const int LineContinuation = 11002;
        
        public const int OpenParenthesis = 11003;
        
        public const int CloseParenthesis = 11004;
        
        public const int OpenCurlyBrace = 11005;
        
        public const int CloseCurlyBrace = 11006;
        
        public const int OpenSquareBrace = 11007;
        
        public const int CloseSquareBrace = 11008;
        
        public const int Comma = 11009;
        
        public const int Dot = 11010;
        
        public const int Colon = 11011;
        
        public const int ColonEquals = 11012;
        
        public const int ExclamationPoint = 11013;
        
        public const int QuestionMark = 11014;
        
        public const int DotAt = 11015;
        
        public const int TripleDot = 11016;
        
        public const int CommentSingleLine = 11017;
        
        public const int CommentRem = 11018;
        
        public const int DocumentationCommentDelimiter = 11019;
        
        public const int DocumentationCommentTag = 11020;
        
        public const int DocumentationCommentText = 11021;
        
        public const int LiteralDecimalInteger = 11022;
        
        public const int LiteralHexadecimalInteger = 11023;
        
        public const int LiteralOctalInteger = 11024;
        
        public const int LiteralFloatingPoint = 11025;
        
        public const int LiteralCharacter = 11026;
        
        public const int LiteralString = 11027;
        
        public const int LiteralDate = 11028;
        
        public const int LiteralXml = 11029;
        
        public const int XmlAttribute = 11030;
        
        public const int Identifier = 11031;
        
        [Description("Aggregate")]
		public const int ContextualKeywordAggregate = 11032;
        
        [Description("Ascending")]
		public const int ContextualKeywordAscending = 11033;
        
        [Description("Async")]
		public const int ContextualKeywordAsync = 11034;
        
        [Description("Await")]
		public const int ContextualKeywordAwait = 11035;
        
        [Description("By")]
		public const int ContextualKeywordBy = 11036;
        
        [Description("Custom")]
		public const int ContextualKeywordCustom = 11037;
        
        [Description("Descending")]
		public const int ContextualKeywordDescending = 11038;
        
        [Description("Distinct")]
		public const int ContextualKeywordDistinct = 11039;
        
        [Description("Equals")]
		public const int ContextualKeywordEquals = 11040;
        
        [Description("From")]
		public const int ContextualKeywordFrom = 11041;
        
        [Description("Group")]
		public const int ContextualKeywordGroup = 11042;
        
        [Description("IIf")]
		public const int ContextualKeywordIIf = 11043;
        
        [Description("Into")]
		public const int ContextualKeywordInto = 11044;
        
        [Description("IsFalse")]
		public const int ContextualKeywordIsFalse = 11045;
        
        [Description("IsTrue")]
		public const int ContextualKeywordIsTrue = 11046;
        
        [Description("Iterator")]
		public const int ContextualKeywordIterator = 11047;
        
        [Description("Join")]
		public const int ContextualKeywordJoin = 11048;
        
        [Description("Mid")]
		public const int ContextualKeywordMid = 11049;
        
        [Description("Order")]
		public const int ContextualKeywordOrder = 11050;
        
        [Description("Out")]
		public const int ContextualKeywordOut = 11051;
        
        [Description("Skip")]
		public const int ContextualKeywordSkip = 11052;
        
        [Description("Take")]
		public const int ContextualKeywordTake = 11053;
        
        [Description("Where")]
		public const int ContextualKeywordWhere = 11054;
        
        [Description("Yield")]
		public const int ContextualKeywordYield = 11055;
        
        [Description("AddHandler")]
		public const int KeywordAddHandler = 11056;
        
        [Description("AddressOf")]
		public const int KeywordAddressOf = 11057;
        
        [Description("Alias")]
		public const int KeywordAlias = 11058;
        
        [Description("And")]
		public const int KeywordAnd = 11059;
        
        [Description("AndAlso")]
		public const int KeywordAndAlso = 11060;
        
        [Description("As")]
		public const int KeywordAs = 11061;
        
        [Description("Boolean")]
		public const int KeywordBoolean = 11062;
        
        [Description("ByRef")]
		public const int KeywordByRef = 11063;
        
        [Description("Byte")]
		public const int KeywordByte = 11064;
        
        [Description("ByVal")]
		public const int KeywordByVal = 11065;
        
        [Description("Call")]
		public const int KeywordCall = 11066;
        
        [Description("Case")]
		public const int KeywordCase = 11067;
        
        [Description("Catch")]
		public const int KeywordCatch = 11068;
        
        [Description("CBool")]
		public const int KeywordCBool = 11069;
        
        [Description("CByte")]
		public const int KeywordCByte = 11070;
        
        [Description("CChar")]
		public const int KeywordCChar = 11071;
        
        [Description("CDate")]
		public const int KeywordCDate = 11072;
        
        [Description("CDbl")]
		public const int KeywordCDbl = 11073;
        
        [Description("CDec")]
		public const int KeywordCDec = 11074;
        
        [Description("Char")]
		public const int KeywordChar = 11075;
        
        [Description("CInt")]
		public const int KeywordCInt = 11076;
        
        [Description("Class")]
		public const int KeywordClass = 11077;
        
        [Description("CLng")]
		public const int KeywordCLng = 11078;
        
        [Description("CObj")]
		public const int KeywordCObj = 11079;
        
        [Description("Const")]
		public const int KeywordConst = 11080;
        
        [Description("Continue")]
		public const int KeywordContinue = 11081;
        
        [Description("CSByte")]
		public const int KeywordCSByte = 11082;
        
        [Description("CShort")]
		public const int KeywordCShort = 11083;
        
        [Description("CSng")]
		public const int KeywordCSng = 11084;
        
        [Description("CStr")]
		public const int KeywordCStr = 11085;
        
        [Description("CType")]
		public const int KeywordCType = 11086;
        
        [Description("CUInt")]
		public const int KeywordCUInt = 11087;
        
        [Description("CULng")]
		public const int KeywordCULng = 11088;
        
        [Description("CUShort")]
		public const int KeywordCUShort = 11089;
        
        [Description("Date")]
		public const int KeywordDate = 11090;
        
        [Description("Decimal")]
		public const int KeywordDecimal = 11091;
        
        [Description("Declare")]
		public const int KeywordDeclare = 11092;
        
        [Description("Default")]
		public const int KeywordDefault = 11093;
        
        [Description("Delegate")]
		public const int KeywordDelegate = 11094;
        
        [Description("Dim")]
		public const int KeywordDim = 11095;
        
        [Description("DirectCast")]
		public const int KeywordDirectCast = 11096;
        
        [Description("Do")]
		public const int KeywordDo = 11097;
        
        [Description("Double")]
		public const int KeywordDouble = 11098;
        
        [Description("Each")]
		public const int KeywordEach = 11099;
        
        [Description("Else")]
		public const int KeywordElse = 11100;
        
        [Description("ElseIf")]
		public const int KeywordElseIf = 11101;
        
        [Description("End")]
		public const int KeywordEnd = 11102;
        
        [Description("EndIf")]
		public const int KeywordEndIf = 11103;
        
        [Description("Enum")]
		public const int KeywordEnum = 11104;
        
        [Description("Erase")]
		public const int KeywordErase = 11105;
        
        [Description("Error")]
		public const int KeywordError = 11106;
        
        [Description("Event")]
		public const int KeywordEvent = 11107;
        
        [Description("Exit")]
		public const int KeywordExit = 11108;
        
        [Description("False")]
		public const int KeywordFalse = 11109;
        
        [Description("Finally")]
		public const int KeywordFinally = 11110;
        
        [Description("For")]
		public const int KeywordFor = 11111;
        
        [Description("Friend")]
		public const int KeywordFriend = 11112;
        
        [Description("Function")]
		public const int KeywordFunction = 11113;
        
        [Description("Get")]
		public const int KeywordGet = 11114;
        
        [Description("GetType")]
		public const int KeywordGetType = 11115;
        
        [Description("GetXmlNamespace")]
		public const int KeywordGetXmlNamespace = 11116;
        
        [Description("Global")]
		public const int KeywordGlobal = 11117;
        
        [Description("GoSub")]
		public const int KeywordGoSub = 11118;
        
        [Description("GoTo")]
		public const int KeywordGoTo = 11119;
        
        [Description("Handles")]
		public const int KeywordHandles = 11120;
        
        [Description("If")]
		public const int KeywordIf = 11121;
        
        [Description("Implements")]
		public const int KeywordImplements = 11122;
        
        [Description("Imports")]
		public const int KeywordImports = 11123;
        
        [Description("In")]
		public const int KeywordIn = 11124;
        
        [Description("Inherits")]
		public const int KeywordInherits = 11125;
        
        [Description("Integer")]
		public const int KeywordInteger = 11126;
        
        [Description("Interface")]
		public const int KeywordInterface = 11127;
        
        [Description("Is")]
		public const int KeywordIs = 11128;
        
        [Description("IsNot")]
		public const int KeywordIsNot = 11129;
        
        [Description("Let")]
		public const int KeywordLet = 11130;
        
        [Description("Lib")]
		public const int KeywordLib = 11131;
        
        [Description("Like")]
		public const int KeywordLike = 11132;
        
        [Description("Long")]
		public const int KeywordLong = 11133;
        
        [Description("Loop")]
		public const int KeywordLoop = 11134;
        
        [Description("Me")]
		public const int KeywordMe = 11135;
        
        [Description("Mod")]
		public const int KeywordMod = 11136;
        
        [Description("Module")]
		public const int KeywordModule = 11137;
        
        [Description("MustInherit")]
		public const int KeywordMustInherit = 11138;
        
        [Description("MustOverride")]
		public const int KeywordMustOverride = 11139;
        
        [Description("MyBase")]
		public const int KeywordMyBase = 11140;
        
        [Description("MyClass")]
		public const int KeywordMyClass = 11141;
        
        [Description("Namespace")]
		public const int KeywordNamespace = 11142;
        
        [Description("Narrowing")]
		public const int KeywordNarrowing = 11143;
        
        [Description("New")]
		public const int KeywordNew = 11144;
        
        [Description("Next")]
		public const int KeywordNext = 11145;
        
        [Description("Not")]
		public const int KeywordNot = 11146;
        
        [Description("Nothing")]
		public const int KeywordNothing = 11147;
        
        [Description("NotInheritable")]
		public const int KeywordNotInheritable = 11148;
        
        [Description("NotOverridable")]
		public const int KeywordNotOverridable = 11149;
        
        [Description("Object")]
		public const int KeywordObject = 11150;
        
        [Description("Of")]
		public const int KeywordOf = 11151;
        
        [Description("On")]
		public const int KeywordOn = 11152;
        
        [Description("Operator")]
		public const int KeywordOperator = 11153;
        
        [Description("Option")]
		public const int KeywordOption = 11154;
        
        [Description("Optional")]
		public const int KeywordOptional = 11155;
        
        [Description("Or")]
		public const int KeywordOr = 11156;
        
        [Description("OrElse")]
		public const int KeywordOrElse = 11157;
        
        [Description("Overloads")]
		public const int KeywordOverloads = 11158;
        
        [Description("Overridable")]
		public const int KeywordOverridable = 11159;
        
        [Description("Overrides")]
		public const int KeywordOverrides = 11160;
        
        [Description("ParamArray")]
		public const int KeywordParamArray = 11161;
        
        [Description("Partial")]
		public const int KeywordPartial = 11162;
        
        [Description("Private")]
		public const int KeywordPrivate = 11163;
        
        [Description("Property")]
		public const int KeywordProperty = 11164;
        
        [Description("Protected")]
		public const int KeywordProtected = 11165;
        
        [Description("Public")]
		public const int KeywordPublic = 11166;
        
        [Description("RaiseEvent")]
		public const int KeywordRaiseEvent = 11167;
        
        [Description("ReadOnly")]
		public const int KeywordReadOnly = 11168;
        
        [Description("ReDim")]
		public const int KeywordReDim = 11169;
        
        [Description("REM")]
		public const int KeywordREM = 11170;
        
        [Description("RemoveHandler")]
		public const int KeywordRemoveHandler = 11171;
        
        [Description("Resume")]
		public const int KeywordResume = 11172;
        
        [Description("Return")]
		public const int KeywordReturn = 11173;
        
        [Description("SByte")]
		public const int KeywordSByte = 11174;
        
        [Description("Select")]
		public const int KeywordSelect = 11175;
        
        [Description("Set")]
		public const int KeywordSet = 11176;
        
        [Description("Shadows")]
		public const int KeywordShadows = 11177;
        
        [Description("Shared")]
		public const int KeywordShared = 11178;
        
        [Description("Short")]
		public const int KeywordShort = 11179;
        
        [Description("Single")]
		public const int KeywordSingle = 11180;
        
        [Description("Static")]
		public const int KeywordStatic = 11181;
        
        [Description("Step")]
		public const int KeywordStep = 11182;
        
        [Description("Stop")]
		public const int KeywordStop = 11183;
        
        [Description("String")]
		public const int KeywordString = 11184;
        
        [Description("Structure")]
		public const int KeywordStructure = 11185;
        
        [Description("Sub")]
		public const int KeywordSub = 11186;
        
        [Description("SyncLock")]
		public const int KeywordSyncLock = 11187;
        
        [Description("Then")]
		public const int KeywordThen = 11188;
        
        [Description("Throw")]
		public const int KeywordThrow = 11189;
        
        [Description("To")]
		public const int KeywordTo = 11190;
        
        [Description("True")]
		public const int KeywordTrue = 11191;
        
        [Description("Try")]
		public const int KeywordTry = 11192;
        
        [Description("TryCast")]
		public const int KeywordTryCast = 11193;
        
        [Description("TypeOf")]
		public const int KeywordTypeOf = 11194;
        
        [Description("UInteger")]
		public const int KeywordUInteger = 11195;
        
        [Description("ULong")]
		public const int KeywordULong = 11196;
        
        [Description("Until")]
		public const int KeywordUntil = 11197;
        
        [Description("UShort")]
		public const int KeywordUShort = 11198;
        
        [Description("Using")]
		public const int KeywordUsing = 11199;
        
        [Description("Variant")]
		public const int KeywordVariant = 11200;
        
        [Description("Wend")]
		public const int KeywordWend = 11201;
        
        [Description("When")]
		public const int KeywordWhen = 11202;
        
        [Description("While")]
		public const int KeywordWhile = 11203;
        
        [Description("Widening")]
		public const int KeywordWidening = 11204;
        
        [Description("With")]
		public const int KeywordWith = 11205;
        
        [Description("WithEvents")]
		public const int KeywordWithEvents = 11206;
        
        [Description("WriteOnly")]
		public const int KeywordWriteOnly = 11207;
        
        [Description("Xor")]
		public const int KeywordXor = 11208;
        
        public const int OperatorStringConcatenation = 11209;
        
        public const int OperatorMultiplication = 11210;
        
        public const int OperatorAddition = 11211;
        
        public const int OperatorSubtraction = 11212;
        
        public const int OperatorFloatingPointDivision = 11213;
        
        public const int OperatorIntegerDivision = 11214;
        
        public const int OperatorExponentiation = 11215;
        
        public const int OperatorLessThan = 11216;
        
        public const int OperatorEquality = 11217;
        
        public const int OperatorGreaterThan = 11218;
        
        public const int OperatorLessThanOrEqual = 11219;
        
        public const int OperatorGreaterThanOrEqual = 11220;
        
        public const int OperatorInequality = 11221;
        
        public const int OperatorLeftShift = 11222;
        
        public const int OperatorRightShift = 11223;
        
        public const int OperatorStringConcatenationAssignment = 11224;
        
        public const int OperatorMultiplicationAssignment = 11225;
        
        public const int OperatorAdditionAssignment = 11226;
        
        public const int OperatorSubtractionAssignment = 11227;
        
        public const int OperatorFloatingPointDivisionAssignment = 11228;
        
        public const int OperatorIntegerDivisionAssignment = 11229;
        
        public const int OperatorExponentiationAssignment = 11230;
        
        public const int OperatorLeftShiftAssignment = 11231;
        
        public const int OperatorRightShiftAssignment = 11232;
        
        [Description("#Const")]
		public const int PreprocessorDirectiveKeywordConst = 11233;
        
        [Description("#If")]
		public const int PreprocessorDirectiveKeywordIf = 11234;
        
        [Description("#ElseIf")]
		public const int PreprocessorDirectiveKeywordElseIf = 11235;
        
        [Description("#Else")]
		public const int PreprocessorDirectiveKeywordElse = 11236;
        
        [Description("#End If")]
		public const int PreprocessorDirectiveKeywordEndIf = 11237;
        
        [Description("#ExternalSource")]
		public const int PreprocessorDirectiveKeywordExternalSource = 11238;
        
        [Description("#End ExternalSource")]
		public const int PreprocessorDirectiveKeywordEndExternalSource = 11239;
        
        [Description("#Region")]
		public const int PreprocessorDirectiveKeywordRegion = 11240;
        
        [Description("#End Region")]
		public const int PreprocessorDirectiveKeywordEndRegion = 11241;
        
        [Description("#ExternalChecksum")]
		public const int PreprocessorDirectiveKeywordExternalChecksum = 11242;
        
        public const int PreprocessorDirectiveText = 11243;
        #endregion
        
        #region Properties
        
        /// <summary>
        /// Gets the minimum numeric ID value of a token classification type.
        /// </summary>
        public override int MinId {
            get {
                return Whitespace;
            }
        }
        
        /// <summary>
        /// Gets the maximum numeric ID value of a token classification type.
        /// </summary>
        public override int MaxId {
            get {
                return PreprocessorDirectiveText;
            }
        }
        #endregion
        
        #region Methods
        
        /// <summary>
        /// Returns a value indicating if the specified ID is a token classification type ID
        /// for the token ID provider.
        /// </summary>
        /// <param name="id">The numeric ID to test.</param>
        /// <returns><see langword="true"/> if the the specified ID is a token classification type
        /// for the token ID provider; otherwise, <see langword="false"/>.</returns>
        public override bool ContainsId(int id) {
            return ((id >= this.MinId) 
                        && (id <= this.MaxId));
        }
        
        /// <summary>
        /// Gets the description of a token classification type.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns>The description of the specified token classification type.</returns>
        public override string GetDescription(int id) {
            System.Type type = typeof(VBTokenId);
            System.Reflection.FieldInfo[] fields = type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            foreach (System.Reflection.FieldInfo field in fields) {
                if (id.Equals(field.GetValue(null))) {
                    object[] descriptionAttributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (((descriptionAttributes != null) 
                                && (descriptionAttributes.Length > 0))) {
                        return ((DescriptionAttribute)(descriptionAttributes[0])).Description;
                    }
                    else {
                        return field.Name;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Gets the key of a token classification type.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns>The key of the specified token classification type.</returns>
        public override string GetKey(int id) {
            System.Type type = typeof(VBTokenId);
            System.Reflection.FieldInfo[] fields = type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            for (int index = 0; (index < fields.Length); index = (index + 1)) {
                System.Reflection.FieldInfo field = fields[index];
                if (id.Equals(field.GetValue(null))) {
                    return field.Name;
                }
            }
            return null;
        }
        #endregion
        
        #region Static Methods
        
        /// <summary>
        /// Returns a value indicating if a token classification type is comment-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is comment-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsCommentClassificationType(int id) {
            return ((id >= CommentSingleLine) 
                        && (id <= CommentRem));
        }
        
        /// <summary>
        /// Returns a value indicating if a token classification type is identifier-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is identifier-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsIdentifierClassificationType(int id) {
            return (id == Identifier);
        }
        
        /// <summary>
        /// Returns a value indicating if a token classification type is keyword-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is keyword-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsKeywordClassificationType(int id) {
            return ((id >= ContextualKeywordAggregate) 
                        && (id <= KeywordXor));
        }
        
        /// <summary>
        /// Returns a value indicating if a token classification type is number-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is number-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsNumberClassificationType(int id) {
            return ((id >= LiteralDecimalInteger) 
                        && (id <= LiteralFloatingPoint));
        }
        
        /// <summary>
        /// Returns a value indicating if a token classification type is operator-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is operator-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsOperatorClassificationType(int id) {
            return ((id >= OperatorStringConcatenation) 
                        && (id <= OperatorRightShiftAssignment));
        }
        
        /// <summary>
        /// Returns a value indicating if a token classification type is preprocessor keyword-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is preprocessor keyword-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsPreprocessorKeywordClassificationType(int id) {
            return ((id >= PreprocessorDirectiveKeywordConst) 
                        && (id <= PreprocessorDirectiveKeywordExternalChecksum));
        }
        
        /// <summary>
        /// Returns a value indicating if a token classification type is string-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is string-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsStringClassificationType(int id) {
            return ((id >= LiteralCharacter) 
                        && (id <= LiteralString));
        }
        
        /// <summary>
        /// Returns a value indicating if a token classification type is VB Xml literal-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is VB Xml literal-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsVBXmlLiteralClassificationType(int id) {
            return (id == LiteralXml);
        }
        
        /// <summary>
        /// Returns a value indicating if a token classification type is Xml documentation comment-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is Xml documentation comment-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsXmlDocumentationCommentClassificationType(int id) {
            return (id == DocumentationCommentText);
        }
        
        /// <summary>
        /// Returns a value indicating if a token classification type is Xml documentation tag-related.
        /// </summary>
        /// <param name="id">The numeric ID of a token classification type.</param>
        /// <returns><see langword="true"/> if the token classification type is Xml documentation tag-related; otherwise, <see langword="false"/>.</returns>
        public static bool IsXmlDocumentationTagClassificationType(int id) {
            return ((id >= DocumentationCommentDelimiter) 
                        && (id <= DocumentationCommentTag));
        }
        #endregion
    }
}
