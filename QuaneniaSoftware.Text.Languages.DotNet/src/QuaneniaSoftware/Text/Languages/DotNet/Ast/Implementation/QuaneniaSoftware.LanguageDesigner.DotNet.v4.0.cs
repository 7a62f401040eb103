namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	
	
	/// <summary>
	/// Represents a Type Declaration.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public abstract class TypeDeclaration : global::QuaneniaSoftware.Text.Parsing.Implementation.AstNodeBase, global::QuaneniaSoftware.Text.Parsing.IAstNode, IDecoratedMember {
		
		private global::System.Collections.Generic.IList<AttributeSection> attributeSections;
		private DocumentationComment documentationComment;
		private Modifiers modifiers;
		private SimpleName name;
		
		/// <summary>
		/// Gets the ID of this type of Ast node.
		/// </summary>
		public override int Id {
			get {
				// Every concrete type declaration shares this one ID, 10115. The Kind property is
				// what tells a class, structure, interface and so on apart. Code that switches on
				// Id alone cannot tell the kinds apart.
				return DotNetAstNodeId.TypeDeclaration;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="TypeDeclarationKind"/> that represents the type declaration's kind.
		/// </summary>
		public abstract TypeDeclarationKind Kind { get; }
		
		/// <summary>
		/// Gets the node's attribute sections.
		/// </summary>
		public global::System.Collections.Generic.IList<AttributeSection> AttributeSections {
			get {
				// The list is created on first access, so reading AttributeSections on a node that
				// has none allocates an empty list. Code that only needs to know whether
				// attributes exist should use HasAttributeSections, which never allocates. Once
				// created, the same list instance is returned on every later call, so callers add
				// sections by changing it directly.
				if (this.attributeSections == null) this.attributeSections = new global::System.Collections.Generic.List<AttributeSection>();
				return this.attributeSections;
			}
		}
		
		/// <summary>
		/// Gets whether the node has attribute sections.
		/// </summary>
		public bool HasAttributeSections {
			get {
				// This reads the field, not the property, so asking the question never creates the
				// list. It is false both when the list was never created and when it was created
				// but left empty. For example, a node whose AttributeSections getter was read once
				// but never filled still reports false.
				if ((this.attributeSections != null) && (attributeSections.Count > 0)) return true;
				return false;
			}
		}
		
		/// <summary>
		/// Gets or sets the node's documentation comment.
		/// </summary>
		public DocumentationComment DocumentationComment {
			get {
				// May be null when the declaration has no documentation comment. This node is not
				// yielded by GetChildrenEnumerator here.
				return this.documentationComment;
			}
			set {
				this.documentationComment = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the node's modifiers.
		/// </summary>
		public Modifiers Modifiers {
			get {
				// Modifiers is stored as given. No value is checked or combined on set.
				return this.modifiers;
			}
			set {
				this.modifiers = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the node's name.
		/// </summary>
		public SimpleName Name {
			get {
				// May be null until the parser assigns it. It is not yielded by
				// GetChildrenEnumerator here.
				return this.name;
			}
			set {
				this.name = value;
			}
		}
		
		/// <summary>
		/// Gets the enumerator for the children of the node.
		/// </summary>
		/// <returns>
		/// An object used to enumerate the children of the <see
		/// cref="IAstNode"/>.
		/// </returns>
		protected override global::System.Collections.Generic.IEnumerator<global::QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
			// This iterator runs lazily, so nothing below happens until the caller's first
			// MoveNext. The base enumerator is also fetched only then, not when this method is
			// called.
			QuaneniaSoftware.Text.Parsing.IAstNode childNode;
			// The base children are obtained through a private helper instead of calling
			// base.GetChildrenEnumerator() here. A base call placed directly inside an iterator
			// body would run from a separate generated class, where access to the base
			// implementation is flagged as unverifiable. The helper keeps the base call in an
			// ordinary method.
			global::System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> baseEnumerator = this.GetChildrenEnumeratorBase();
			global::System.Collections.Generic.IEnumerator<AttributeSection> attributeSectionEnumerator = null;
			
			// Attribute sections are always yielded before every child from the base class. Code
			// that walks the tree in document order, or picks a child by position, depends on this
			// order. If the two blocks were swapped, attributes would come after the body and the
			// name.
			if ((this.attributeSections != null) && (this.attributeSections.Count > 0)) {
				attributeSectionEnumerator = this.AttributeSections.GetEnumerator();
				while (attributeSectionEnumerator.MoveNext()) {
					// Only entries that also implement IAstNode are yielded; any other entry is
					// skipped without an error. A null entry in the list is skipped the same way,
					// because "as" gives null for it.
					childNode = attributeSectionEnumerator.Current as QuaneniaSoftware.Text.Parsing.IAstNode;
					if (childNode != null) yield return childNode;
				}
				// Dispose runs only when every attribute section has been enumerated. If the
				// caller stops early, the iterator is left before this line.
				attributeSectionEnumerator.Dispose();
			}
			
			// The null check lets enumeration finish with the attribute sections alone when the
			// base provides no enumerator.
			if (baseEnumerator != null) {
				while (baseEnumerator.MoveNext()) {
					yield return baseEnumerator.Current;
				}
			}
		}
		
		/// <summary>
		/// This exists only so the iterator above can reach the base implementation. Keep it
		/// private and free of logic, so the order of children is decided in GetChildrenEnumerator
		/// alone.
		/// </summary>
		private global::System.Collections.Generic.IEnumerator<global::QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumeratorBase() {
			return base.GetChildrenEnumerator();
		}
	}
	
	/// <summary>
	/// Represents a Ast Node Id Provider.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class DotNetAstNodeId : global::QuaneniaSoftware.Text.Parsing.Implementation.AstNodeIdProviderBase {
		
		/// <summary>
		/// Accessor body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Accessor body")]
		public const int AccessorBody = 10000;
		
		/// <summary>
		/// Accessor declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Accessor declaration")]
		public const int AccessorDeclaration = 10001;
		
		/// <summary>
		/// Address of expression (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Address of expression (VB only)")]
		public const int AddressOfExpression = 10002;
		
		/// <summary>
		/// Aggregate query operator (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Aggregate query operator (VB only)")]
		public const int AggregateQueryOperator = 10003;
		
		/// <summary>
		/// Anonymous method expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Anonymous method expression")]
		public const int AnonymousMethodExpression = 10004;
		
		/// <summary>
		/// Argument.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Argument")]
		public const int Argument = 10005;
		
		/// <summary>
		/// Array erase statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Array erase statement")]
		public const int ArrayEraseStatement = 10006;
		
		/// <summary>
		/// Array reallocate clause.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Array reallocate clause")]
		public const int ArrayReallocateClause = 10007;
		
		/// <summary>
		/// Array reallocate statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Array reallocate statement")]
		public const int ArrayReallocateStatement = 10008;
		
		/// <summary>
		/// Assignment expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Assignment expression")]
		public const int AssignmentExpression = 10009;
		
		/// <summary>
		/// Attribute.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Attribute")]
		public const int Attribute = 10010;
		
		/// <summary>
		/// Attribute argument.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Attribute argument")]
		public const int AttributeArgument = 10011;
		
		/// <summary>
		/// Attribute section.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Attribute section")]
		public const int AttributeSection = 10012;
		
		/// <summary>
		/// Await expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Await expression")]
		public const int AwaitExpression = 10013;
		
		/// <summary>
		/// Binary operator expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Binary operator expression")]
		public const int BinaryOperatorExpression = 10014;
		
		/// <summary>
		/// Block statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Block statement")]
		public const int BlockStatement = 10015;
		
		/// <summary>
		/// Break statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Break statement")]
		public const int BreakStatement = 10016;
		
		/// <summary>
		/// Cast expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Cast expression")]
		public const int CastExpression = 10017;
		
		/// <summary>
		/// Catch clause.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Catch clause")]
		public const int CatchClause = 10018;
		
		/// <summary>
		/// Checked expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Checked expression")]
		public const int CheckedExpression = 10019;
		
		/// <summary>
		/// Checked statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Checked statement")]
		public const int CheckedStatement = 10020;
		
		/// <summary>
		/// Class body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Class body")]
		public const int ClassBody = 10021;
		
		/// <summary>
		/// Class declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Class declaration")]
		public const int ClassDeclaration = 10022;
		
		/// <summary>
		/// Compilation unit.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Compilation unit")]
		public const int CompilationUnit = 10023;
		
		/// <summary>
		/// Compilation unit option.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Compilation unit option")]
		public const int CompilationUnitOption = 10024;
		
		/// <summary>
		/// Conditional expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Conditional expression")]
		public const int ConditionalExpression = 10025;
		
		/// <summary>
		/// Constructor body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Constructor body")]
		public const int ConstructorBody = 10026;
		
		/// <summary>
		/// Constructor declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Constructor declaration")]
		public const int ConstructorDeclaration = 10027;
		
		/// <summary>
		/// Continue statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Continue statement")]
		public const int ContinueStatement = 10028;
		
		/// <summary>
		/// Default value expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Default value expression")]
		public const int DefaultValueExpression = 10029;
		
		/// <summary>
		/// Delegate declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Delegate declaration")]
		public const int DelegateDeclaration = 10030;
		
		/// <summary>
		/// Distinct query operator (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Distinct query operator (VB only)")]
		public const int DistinctQueryOperator = 10031;
		
		/// <summary>
		/// Documentation comment.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Documentation comment")]
		public const int DocumentationComment = 10032;
		
		/// <summary>
		/// Do statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Do statement")]
		public const int DoStatement = 10033;
		
		/// <summary>
		/// Else if section (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Else if section (VB only)")]
		public const int ElseIfSection = 10034;
		
		/// <summary>
		/// End statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("End statement")]
		public const int EndStatement = 10035;
		
		/// <summary>
		/// Enumeration body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Enumeration body")]
		public const int EnumerationBody = 10036;
		
		/// <summary>
		/// Enumeration declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Enumeration declaration")]
		public const int EnumerationDeclaration = 10037;
		
		/// <summary>
		/// Enumeration member declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Enumeration member declaration")]
		public const int EnumerationMemberDeclaration = 10038;
		
		/// <summary>
		/// Event body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Event body")]
		public const int EventBody = 10039;
		
		/// <summary>
		/// Event declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Event declaration")]
		public const int EventDeclaration = 10040;
		
		/// <summary>
		/// Exit statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Exit statement")]
		public const int ExitStatement = 10041;
		
		/// <summary>
		/// Expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Expression")]
		public const int Expression = 10042;
		
		/// <summary>
		/// Expression statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Expression statement")]
		public const int ExpressionStatement = 10043;
		
		/// <summary>
		/// External alias directive.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("External alias directive")]
		public const int ExternalAliasDirective = 10044;
		
		/// <summary>
		/// External alias directive section.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("External alias directive section")]
		public const int ExternalAliasDirectiveSection = 10045;
		
		/// <summary>
		/// Field declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Field declaration")]
		public const int FieldDeclaration = 10046;
		
		/// <summary>
		/// Fixed size buffer declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Fixed size buffer declaration")]
		public const int FixedSizeBufferDeclaration = 10047;
		
		/// <summary>
		/// Fixed size buffer declarator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Fixed size buffer declarator")]
		public const int FixedSizeBufferDeclarator = 10048;
		
		/// <summary>
		/// Fixed statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Fixed statement")]
		public const int FixedStatement = 10049;
		
		/// <summary>
		/// For each statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("For each statement")]
		public const int ForEachStatement = 10050;
		
		/// <summary>
		/// For statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("For statement")]
		public const int ForStatement = 10051;
		
		/// <summary>
		/// From query operator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("From query operator")]
		public const int FromQueryOperator = 10052;
		
		/// <summary>
		/// Go to statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Go to statement")]
		public const int GoToStatement = 10053;
		
		/// <summary>
		/// Group query operator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Group query operator")]
		public const int GroupQueryOperator = 10054;
		
		/// <summary>
		/// If statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("If statement")]
		public const int IfStatement = 10055;
		
		/// <summary>
		/// Initializer expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Initializer expression")]
		public const int InitializerExpression = 10056;
		
		/// <summary>
		/// Instance expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Instance expression")]
		public const int InstanceExpression = 10057;
		
		/// <summary>
		/// Interface accessor declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Interface accessor declaration")]
		public const int InterfaceAccessorDeclaration = 10058;
		
		/// <summary>
		/// Interface body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Interface body")]
		public const int InterfaceBody = 10059;
		
		/// <summary>
		/// Interface declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Interface declaration")]
		public const int InterfaceDeclaration = 10060;
		
		/// <summary>
		/// Interface event declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Interface event declaration")]
		public const int InterfaceEventDeclaration = 10061;
		
		/// <summary>
		/// Interface member declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Interface member declaration")]
		public const int InterfaceMemberDeclaration = 10062;
		
		/// <summary>
		/// Interface method declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Interface method declaration")]
		public const int InterfaceMethodDeclaration = 10063;
		
		/// <summary>
		/// Interface property declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Interface property declaration")]
		public const int InterfacePropertyDeclaration = 10064;
		
		/// <summary>
		/// Invocation expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Invocation expression")]
		public const int InvocationExpression = 10065;
		
		/// <summary>
		/// Is type of expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Is type of expression")]
		public const int IsTypeOfExpression = 10066;
		
		/// <summary>
		/// Join query operator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Join query operator")]
		public const int JoinQueryOperator = 10067;
		
		/// <summary>
		/// Labeled statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Labeled statement")]
		public const int LabeledStatement = 10068;
		
		/// <summary>
		/// Lambda expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Lambda expression")]
		public const int LambdaExpression = 10069;
		
		/// <summary>
		/// Let query operator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Let query operator")]
		public const int LetQueryOperator = 10070;
		
		/// <summary>
		/// Literal expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Literal expression")]
		public const int LiteralExpression = 10071;
		
		/// <summary>
		/// Local variable declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Local variable declaration")]
		public const int LocalVariableDeclaration = 10072;
		
		/// <summary>
		/// Lock statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Lock statement")]
		public const int LockStatement = 10073;
		
		/// <summary>
		/// Member access.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Member access")]
		public const int MemberAccess = 10074;
		
		/// <summary>
		/// Method body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Method body")]
		public const int MethodBody = 10075;
		
		/// <summary>
		/// Method declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Method declaration")]
		public const int MethodDeclaration = 10076;
		
		/// <summary>
		/// Namespace body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Namespace body")]
		public const int NamespaceBody = 10077;
		
		/// <summary>
		/// Namespace declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Namespace declaration")]
		public const int NamespaceDeclaration = 10078;
		
		/// <summary>
		/// Object creation expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Object creation expression")]
		public const int ObjectCreationExpression = 10079;
		
		/// <summary>
		/// Operator body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Operator body")]
		public const int OperatorBody = 10080;
		
		/// <summary>
		/// Operator declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Operator declaration")]
		public const int OperatorDeclaration = 10081;
		
		/// <summary>
		/// Order by query operator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Order by query operator")]
		public const int OrderByQueryOperator = 10082;
		
		/// <summary>
		/// Ordering.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Ordering")]
		public const int Ordering = 10083;
		
		/// <summary>
		/// Parameter declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Parameter declaration")]
		public const int ParameterDeclaration = 10084;
		
		/// <summary>
		/// Parenthesized expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Parenthesized expression")]
		public const int ParenthesizedExpression = 10085;
		
		/// <summary>
		/// Preprocessor directive.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Preprocessor directive")]
		public const int PreprocessorDirective = 10086;
		
		/// <summary>
		/// Property body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Property body")]
		public const int PropertyBody = 10087;
		
		/// <summary>
		/// Property declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Property declaration")]
		public const int PropertyDeclaration = 10088;
		
		/// <summary>
		/// Qualified name.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Qualified name")]
		public const int QualifiedName = 10089;
		
		/// <summary>
		/// Query expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Query expression")]
		public const int QueryExpression = 10090;
		
		/// <summary>
		/// Query operator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Query operator")]
		public const int QueryOperator = 10091;
		
		/// <summary>
		/// Range variable declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Range variable declaration")]
		public const int RangeVariableDeclaration = 10092;
		
		/// <summary>
		/// Range variable declarator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Range variable declarator")]
		public const int RangeVariableDeclarator = 10093;
		
		/// <summary>
		/// Region preprocessor directive.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Region preprocessor directive")]
		public const int RegionPreprocessorDirective = 10094;
		
		/// <summary>
		/// Return statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Return statement")]
		public const int ReturnStatement = 10095;
		
		/// <summary>
		/// Return type declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Return type declaration")]
		public const int ReturnTypeDeclaration = 10096;
		
		/// <summary>
		/// Return type expression (used by resolver).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Return type expression (used by resolver)")]
		public const int ReturnTypeExpression = 10097;
		
		/// <summary>
		/// Select query operator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Select query operator")]
		public const int SelectQueryOperator = 10098;
		
		/// <summary>
		/// Simple name.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Simple name")]
		public const int SimpleName = 10099;
		
		/// <summary>
		/// Size of expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Size of expression")]
		public const int SizeOfExpression = 10100;
		
		/// <summary>
		/// Skip query operator (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Skip query operator (VB only)")]
		public const int SkipQueryOperator = 10101;
		
		/// <summary>
		/// Skip while query operator (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Skip while query operator (VB only)")]
		public const int SkipWhileQueryOperator = 10102;
		
		/// <summary>
		/// Stack allocation initializer.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Stack allocation initializer")]
		public const int StackAllocationInitializer = 10103;
		
		/// <summary>
		/// Statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Statement")]
		public const int Statement = 10104;
		
		/// <summary>
		/// Stop statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Stop statement")]
		public const int StopStatement = 10105;
		
		/// <summary>
		/// Structure body.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Structure body")]
		public const int StructureBody = 10106;
		
		/// <summary>
		/// Structure declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Structure declaration")]
		public const int StructureDeclaration = 10107;
		
		/// <summary>
		/// Switch section.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Switch section")]
		public const int SwitchSection = 10108;
		
		/// <summary>
		/// Switch statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Switch statement")]
		public const int SwitchStatement = 10109;
		
		/// <summary>
		/// Take query operator (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Take query operator (VB only)")]
		public const int TakeQueryOperator = 10110;
		
		/// <summary>
		/// Take while query operator (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Take while query operator (VB only)")]
		public const int TakeWhileQueryOperator = 10111;
		
		/// <summary>
		/// Throw statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Throw statement")]
		public const int ThrowStatement = 10112;
		
		/// <summary>
		/// Try cast expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Try cast expression")]
		public const int TryCastExpression = 10113;
		
		/// <summary>
		/// Try statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Try statement")]
		public const int TryStatement = 10114;
		
		/// <summary>
		/// Type declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Type declaration")]
		public const int TypeDeclaration = 10115;
		
		/// <summary>
		/// Type member declaration.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Type member declaration")]
		public const int TypeMemberDeclaration = 10116;
		
		/// <summary>
		/// Type of expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Type of expression")]
		public const int TypeOfExpression = 10117;
		
		/// <summary>
		/// Type parameter.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Type parameter")]
		public const int TypeParameter = 10118;
		
		/// <summary>
		/// Unary operator expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Unary operator expression")]
		public const int UnaryOperatorExpression = 10119;
		
		/// <summary>
		/// Unchecked expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Unchecked expression")]
		public const int UncheckedExpression = 10120;
		
		/// <summary>
		/// Unchecked statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Unchecked statement")]
		public const int UncheckedStatement = 10121;
		
		/// <summary>
		/// Unsafe statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Unsafe statement")]
		public const int UnsafeStatement = 10122;
		
		/// <summary>
		/// Unstructured error handler statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Unstructured error handler statement")]
		public const int UnstructuredErrorHandlerStatement = 10123;
		
		/// <summary>
		/// Unstructured error resume statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Unstructured error resume statement")]
		public const int UnstructuredErrorResumeStatement = 10124;
		
		/// <summary>
		/// Unstructured error throw statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Unstructured error throw statement")]
		public const int UnstructuredErrorThrowStatement = 10125;
		
		/// <summary>
		/// Using directive.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Using directive")]
		public const int UsingDirective = 10126;
		
		/// <summary>
		/// Using directive section.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Using directive section")]
		public const int UsingDirectiveSection = 10127;
		
		/// <summary>
		/// Using statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Using statement")]
		public const int UsingStatement = 10128;
		
		/// <summary>
		/// Variable declaration expression.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Variable declaration expression")]
		public const int VariableDeclarationExpression = 10129;
		
		/// <summary>
		/// Variable declarator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Variable declarator")]
		public const int VariableDeclarator = 10130;
		
		/// <summary>
		/// Where query operator.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Where query operator")]
		public const int WhereQueryOperator = 10131;
		
		/// <summary>
		/// While statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("While statement")]
		public const int WhileStatement = 10132;
		
		/// <summary>
		/// With statement (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("With statement (VB only)")]
		public const int WithStatement = 10133;
		
		/// <summary>
		/// With target expression (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("With target expression (VB only)")]
		public const int WithTargetExpression = 10134;
		
		/// <summary>
		/// Xml namespace expression (VB only).
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Xml namespace expression (VB only)")]
		public const int XmlNamespaceExpression = 10135;
		
		/// <summary>
		/// Yield statement.
		/// </summary>
		[global::System.ComponentModel.DescriptionAttribute("Yield statement")]
		public const int YieldStatement = 10136;
		
		/// <summary>
		/// Gets the minimum numeric value for an AST node id.
		/// </summary>
		public override int MinId {
			get {
				// The IDs run without gaps from AccessorBody, 10000, to YieldStatement, 10136,
				// which is 137 values. MinId and MaxId name the first and last constant directly,
				// so the range follows those two fields, not the count.
				return DotNetAstNodeId.AccessorBody;
			}
		}
		
		/// <summary>
		/// Gets the maximum numeric value for an AST node id.
		/// </summary>
		public override int MaxId {
			get {
				// If a new ID is added after YieldStatement, this must point to it. Otherwise
				// ContainsId rejects the new value, even though GetDescription and GetKey would
				// still find it through reflection.
				return DotNetAstNodeId.YieldStatement;
			}
		}
		
		/// <summary>
		/// Determines whether the provider contains the specified ID.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		/// <returns>True if the provider contains the specified ID; otherwise, false.</returns>
		public override bool ContainsId(int id) {
			// Both bounds are inclusive. For example, 10000 and 10136 return true, while 9999 and
			// 10137 return false. Only the range is checked, not whether a field exists, so the
			// range must stay free of gaps for this answer to match GetKey.
			return ((id >= this.MinId) && (id <= this.MaxId));
		}
		
		/// <summary>
		/// Gets the description of the specified ID.
		/// </summary>
		public override string GetDescription(int id) {
			// The fields are read by reflection on every call, with nothing cached. Each lookup is
			// a linear scan over all public static fields, about 137 here. Callers in hot paths
			// such as per-token painting pay this cost each time.
			global::System.Reflection.FieldInfo[] fields = typeof(DotNetAstNodeId).GetFields((global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.Public));
			for (int i = 0; i < fields.Length; i++) {
				global::System.Reflection.FieldInfo fieldInfo = fields[i];
				// GetValue(null) reads the static value. Constants come back as boxed ints.
				object value = fieldInfo.GetValue(null);
				// id.Equals(value) is true only when the boxed value is an int with the same
				// number. A public static field of any other type never matches, even if its
				// numeric value is the same. Adding a non-int public static field therefore adds
				// scan cost but cannot produce a false match.
				if (id.Equals(value)) {
					// Only the DescriptionAttribute declared directly on the field is read. For
					// example, 10115 gives "Type declaration", and 10097 gives "Return type
					// expression (used by resolver)".
					object[] attributes = fieldInfo.GetCustomAttributes(typeof(global::System.ComponentModel.DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0)) return ((global::System.ComponentModel.DescriptionAttribute)(attributes[0])).Description;
					// If a field has no DescriptionAttribute, the field name is returned instead,
					// so a new constant added without the attribute still gets readable text. For
					// example, it would show as "TypeDeclaration" rather than null.
					return fieldInfo.Name;
				}
			}
			// Null means no public static int field holds this value. For example, both 9999 and
			// 10137 return null. Callers must handle null rather than an empty string.
			return null;
		}
		
		/// <summary>
		/// Gets the key of the specified ID.
		/// </summary>
		public override string GetKey(int id) {
			// This is the same reflection scan as GetDescription, but it returns the field name
			// itself. For example, 10115 gives "TypeDeclaration", and 10002 gives
			// "AddressOfExpression".
			global::System.Reflection.FieldInfo[] fields = typeof(DotNetAstNodeId).GetFields((global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.Public));
			for (int i = 0; i < fields.Length; i++) {
				global::System.Reflection.FieldInfo fieldInfo = fields[i];
				object value = fieldInfo.GetValue(null);
				// Matching uses the same boxed-int comparison as GetDescription. If two fields
				// ever shared a value, whichever GetFields returned first would win, and
				// reflection does not promise any particular field order. Keeping every value
				// unique keeps GetKey and GetDescription stable.
				if (id.Equals(value)) return fieldInfo.Name;
			}
			// Null is returned for any value outside the defined constants. A renamed field
			// changes the key returned here, so anything that stores these keys will see different
			// text after a rename.
			return null;
		}
	}
}
