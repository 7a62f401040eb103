namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq.Expressions;
	using QuaneniaSoftware.Products.Text.LLParser;
	using QuaneniaSoftware.Text.Utility;
	using TreeConstruction;
	
    /// <summary>
    /// Represents a grammar for use by a parser.
    /// </summary>
    public class Grammar : IKeyedObject
    {
		/// <summary>
		/// Null until the first successful compile; IsCompiled, NonTerminals and Terminals all test
		/// this field, so assign it only with a finished context.
		/// </summary>
		private CompilationContext compiledData;
		/// <summary>
		/// Assigned through the Root setter; until then RootTerm and Root stay null, and Validate
		/// rejects the grammar in that state.
		/// </summary>
		private EbnfNonTerminal rootTerm;
		
        /// <summary>
        /// One lock guards both Compile and EnsureCompiled, so the check-then-assign of
        /// compiledData never runs twice at once for the same grammar.
        /// </summary>
        private object syncObject = new object();

		/// <summary>
        /// Initializes a new instance of the <see cref="Grammar"/> class.
        /// </summary>
        /// <param name="key">The key of the grammar.</param>
        /// <exception cref="ArgumentNullException"><paramref name="key" /> is <see langword="null" />.</exception>
        public Grammar(string key)
        {
            // An empty key is rejected as well as null, yet both cases raise
            // ArgumentNullException.
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException("key");

			this.Key = key;
        }

		/// <summary>
		/// Gets the <see cref="CompilationContext"/> instance containing all data for the compiled grammar.
		/// </summary>
		/// <value>The <see cref="CompilationContext"/> instance containing all data for the compiled grammar.</value>
		internal CompilationContext CompiledData
		{
			get { return this.compiledData; }
		}

        /// <summary>
        /// Builds the grammar data from the root non-terminal without storing it.
        /// </summary>
        internal CompilationContext BuildCompiledData()
        {
			// A fresh collector walks the tree on every call and the result is never cached, so
			// repeated calls repeat the whole walk.
			var collector = new GrammarDataCollector(this);
			collector.CollectNodeMappings(this.rootTerm);
			return collector.Data;
        }
		
		/// <summary>
		/// Ensures the grammar has been compiled with debugging enabled.
		/// </summary>
		internal void EnsureCompiled()
		{
			lock (this.syncObject)
			{
				this.Compile();
				// Compile runs first so compiledData is non-null here; a plain compile is then
				// replaced by a debugging one, while a grammar already compiled with debugging is
				// kept as it is.
				if (!this.compiledData.Code.IsDebuggingEnabled) this.compiledData = GrammarCompiler2.CompileWithDebugging(this);
			}
		}

		/// <summary>
		/// Gets the root <see cref="EbnfNonTerminal"/> of the grammar.
		/// </summary>
		/// <value>The root <see cref="EbnfNonTerminal"/> of the grammar.</value>
		internal EbnfNonTerminal RootTerm
		{
			get { return this.rootTerm; }
		}
		
		#region Ast

        /// <summary>
        /// Returns a tree construction node that is constructed by the factory associated with the non-terminal containing the ASTConstruct.
        /// </summary>
        /// <param name="value">The search value of the node.</param>
        /// <param name="childNodes">A param array of tree construct node objects.</param>
        /// <returns>
        /// A tree construction node.
        /// </returns>
        public static ITreeConstructionNode Ast(string value, params ITreeConstructionNode[] childNodes)
        {
            // The same value-and-children shape as AstConditional, but built as a sequence node
            // rather than a fixed-value node.
            return new SequenceTreeNode(value, childNodes);
        }

        /// <summary>
        /// Returns a tree construction node that is constructed by an AST node factory.
        /// </summary>
        /// <typeparam name="TAstNode">Typed tree node.</typeparam>
        /// <returns>
        /// A tree construction node.
        /// </returns>
        public static ITypedTreeConstructionNode<TAstNode> Ast<TAstNode>() where TAstNode : class, IAstNode, new()
        {
			return new TypedNodeDefinition<TAstNode>();
        }

        /// <summary>
        /// Uses a direct reference to a previously created AST node to build the node tree.
        /// </summary>
        /// <param name="label">An grammar label that will be resolved during parsing.</param>
        /// <returns>A tree construct object.</returns>
        public static ITreeConstructionNode AstChildFrom(string label)
        {
            return new LabelSelectorNode(label);
        }

        /// <summary>
        /// Uses a direct reference to a previously created AST node to build the node tree.
        /// </summary>
        /// <param name="label">An grammar label that will be resolved during parsing.</param>
        /// <returns>A tree construct object.</returns>
        public static ITreeConstructionNode AstChildrenFrom(string label)
        {
            // A nesting level of zero picks the plain labeled list node in the overload below.
            return AstChildrenFrom(label, 0);
        }

        /// <summary>
        /// Uses a direct reference to a previously created AST node to build the node tree.
        /// </summary>
        /// <param name="label">An grammar label that will be resolved during parsing.</param>
        /// <param name="nestingLevel">The number of collections between the matched term and the target term collection.</param>
        /// <returns>A tree construct object.</returns>
        public static ITreeConstructionNode AstChildrenFrom(string label, int nestingLevel)
        {
            // Zero and any negative level give the same labeled list node; only a level of one or
            // more keeps the count, so AstChildrenFrom("x", 2) gives a NamedListNode with level 2.
            if (nestingLevel <= 0) return new LabeledListTreeNode(label);
            return new NamedListNode(label, nestingLevel);
        }
		
        /// <summary>
        /// Returns a tree construction node that is built only if the search value matches the current input (token).
        /// </summary>
        /// <param name="value">The search value of the node.</param>
        /// <param name="childNodes">A param array of tree construct node objects.</param>
        /// <returns>
        /// A tree construction node.
        /// </returns>
        public static ITreeConstructionNode AstConditional(string value, params ITreeConstructionNode[] childNodes)
        {
            return new FixedValueNode(value, childNodes);
        }
		
        /// <summary>
        /// Returns a typed tree construction node that is built only if <typeparamref name="TAstNode" /> can be created by the <paramref name="childNodes" /> and the AST node type creation path received by the caller.
        /// </summary>
        /// <typeparam name="TAstNode">Typed tree node.</typeparam>
        /// <param name="childNodes">A param array of tree construct node objects.</param>
        /// <returns>
        /// A tree construction node.
        /// </returns>
        public static ITypedTreeConstructionNode<TAstNode> AstConditional<TAstNode>(params ITreeConstructionNode[] childNodes)
			where TAstNode : class, IAstNode, new()
        {
			return new ChildListNode<TAstNode>(childNodes);
        }

        /// <summary>
        /// Returns a tree construction node that is built only if the search value matches the current input (token).
        /// </summary>
        /// <param name="value">The search value of the node.</param>
        /// <param name="label">A label that indicates the source AST node to use for construction.</param>
        /// <returns>
        /// A tree construction node.
        /// </returns>
        public static ITreeConstructionNode AstConditionalFrom(string value, string label)
        {
            return new LabelledTreeConstructor(value, label);
        }

		/// <summary>
        /// Returns a tree construction node that is used for counting the AST node tree construction invocation.
        /// </summary>
        /// <param name="countNodes">A param array of tree construct node objects.</param>
        /// <returns>
        /// A tree construction node.
        /// </returns>
        public static ITreeConstructionNode AstCount(params ITreeConstructionNode[] countNodes)
        {
            return new SequenceNode(countNodes);
        }

        /// <summary>
        /// Uses the specified AST node as a value provider to build the node tree.
        /// </summary>
        /// <param name="label">An grammar label that will be resolved during parsing.</param>
        /// <returns>A tree construct object.</returns>
        public static ITreeConstructionNode AstFrom(string label)
        {
            return new LabeledTreeNode(label);
        }

		/// <summary>
        /// Uses the specified AST node as a typed parameterless value provider to build the node tree.
        /// </summary>
        /// <typeparam name="TAstNode">Typed tree node.</typeparam>
        /// <param name="label">An grammar label that will be resolved during parsing.</param>
        /// <returns>A tree construct object.</returns>
        public static ITypedTreeConstructionNode<TAstNode> AstFrom<TAstNode>(string label)
            where TAstNode : class, IAstNode
        {
            return new PropertyGroupNode<TAstNode>(label);
        }

        /// <summary>
        /// Defines a tree construct for left associative expressions.
        /// </summary>
        /// <typeparam name="TAstNode">AST node type.</typeparam>
        /// <typeparam name="TDerivedAstNode">Derived AST node type.</typeparam>
        /// <param name="childNode">The tree construct node to use for lift construction.</param>
        /// <param name="leftPropExpression">A property expression resolving the left operand of the AST node.</param>
        /// <param name="rightPropExpression">A property expression resolving the right operand of the AST node.</param>
        /// <param name="condition">A condition that is checked before an AST node lift is performed.</param>
        /// <returns>A <see cref="ITypedTreeConstructionNode{T}" /> lift construct.</returns>
        public static ITypedTreeConstructionNode<TAstNode> AstLeftAssociativity<TAstNode, TDerivedAstNode>(
			ITreeConstructionNode childNode,
			Expression<Func<TDerivedAstNode, TAstNode>> leftPropExpression,
			Expression<Func<TDerivedAstNode, TAstNode>> rightPropExpression,
			Func<TDerivedAstNode, TDerivedAstNode, bool> condition)
			where TAstNode : class, IAstNode
			where TDerivedAstNode : class, TAstNode
		{
			// The condition receives two derived nodes and is checked before each lift, as the
			// parameter description states.
			return new PropertyBindingNode<TAstNode, TDerivedAstNode>(
				childNode, 
				leftPropExpression, 
				rightPropExpression, 
				condition);
		}

        /// <summary>
        /// Returns a tree construction node that is constructed by a value-of node.
        /// </summary>
        /// <param name="valueOfNode">The node that will provide the value for the root node.</param>
        /// <param name="childNodes">A param array of tree construct node objects.</param>
        /// <returns>
        /// A tree construction node.
        /// </returns>
        public static ITreeConstructionNode AstValueOf(ITreeConstructionNode valueOfNode, params ITreeConstructionNode[] childNodes)
        {
            return new SequenceConstructionNode(valueOfNode, childNodes);
        }

        /// <summary>
        /// Returns a tree construction node that is constructed by a value-of node if and only if the child nodes can be constructed.
        /// </summary>
        /// <param name="valueOfNode">The node that will provide the value for the root node.</param>
        /// <param name="childNodes">A param array of tree construct node objects.</param>
        /// <returns>
        /// A tree construction node.
        /// </returns>
        public static ITreeConstructionNode AstValueOfConditional(ITreeConstructionNode valueOfNode, params ITreeConstructionNode[] childNodes)
        {
            return new ValueWithChildrenNode(valueOfNode, childNodes);
        }

		#endregion

		/// <summary>
		/// Indicates whether a state can always match.
		/// </summary>
		/// <param name="state">The current <see cref="IParserState"/>.</param>
		/// <returns>A boolean value indicating whether the current state can always match.</returns>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "state")]
		public static bool CanAlwaysMatch(IParserState state)
		{
			// The state is ignored, which is why the unused-parameter warning is suppressed; every
			// state is reported as able to match.
			return true;
		}

        /// <summary>
        /// Compiles the grammar.
        /// </summary>
		public void Compile()
		{
			lock (this.syncObject)
			{
				// Only the first call compiles; later calls leave the stored result untouched,
				// including one replaced by EnsureCompiled with debugging.
				if (this.compiledData == null) this.compiledData = GrammarCompiler2.Compile(this);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the grammar is compiled.
		/// </summary>
		/// <value>A value indicating whether the grammar is compiled.</value>
		public bool IsCompiled
		{
			get { return this.compiledData != null; }
		}

		/// <summary>
        /// Gets the <see cref="string" /> key used to identify the object.
        /// </summary>
		public string Key { get; private set; }

        /// <summary>
        /// Gets the dictionary of non-terminals.
        /// </summary>
		public IDictionary<string, NonTerminal> NonTerminals
		{
			get 
			{
				// Once compiled, the stored dictionary is returned, so repeated reads give the
				// same instance.
				if (this.IsCompiled) return this.compiledData.NonTerminalDictionary;

				// Before compiling, every read rebuilds the data from the root, so two reads give
				// separate dictionaries and changes to one are not kept.
				return this.BuildCompiledData().NonTerminalDictionary;
			}
		}

        /// <summary>
        /// Gets the root <see cref="NonTerminal" />.
        /// </summary>
        /// <value>The root <see cref="NonTerminal" />.</value>
		public NonTerminal Root
        {
            get
            {
				// Guards the gap before a root is assigned, so callers get null here instead of an
				// exception.
				if (this.rootTerm == null) return null;
                return this.rootTerm.NonTerminal;
            }
            protected set
            {
                this.rootTerm = (value != null ? new EbnfNonTerminal(value) : null);
            }
        }

        /// <summary>
        /// Gets the dictionary of terminals.
        /// </summary>
		public IDictionary<string, Terminal> Terminals
		{
			get 
			{
				// Same rule as NonTerminals: the shared stored dictionary after compiling, a newly
				// built one on every read before that.
				if (this.IsCompiled) return this.compiledData.TerminalDictionary;

				return this.BuildCompiledData().TerminalDictionary;
			}
		}

        /// <summary>
        /// Returns a string that represents the current EBNF grammar.
        /// </summary>
        /// <returns>
        /// A string that represents the current EBNF grammar.
        /// </returns>
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ebnf")]
        public string ToEbnfString()
        {
			var builder = new EbnfTextMap(this);
			return builder.ToString();
        }
        
		/// <summary>
		/// Validates the grammar.
		/// </summary>
		public void Validate()
		{
			// A grammar without a root cannot be walked, so this is reported as an invalid grammar
			// rather than left to fail inside the walker.
			if (this.rootTerm == null)
            {
                var resourceKey = SRName.GrammarRootNonTerminalNotDefined;
                var message = SR.GetString(resourceKey);
				throw new InvalidGrammarException(message);
            }

			var validateVisitor = new EbnfScopeWalker();
			// The walker is used only for its checks; whatever it collects is thrown away and
			// compiledData is not touched.
			validateVisitor.CollectNodeMappings(this.rootTerm);
		}

    }
}
