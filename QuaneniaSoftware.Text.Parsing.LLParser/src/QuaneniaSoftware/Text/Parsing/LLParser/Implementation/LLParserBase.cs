namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {
    using System;
    using QuaneniaSoftware.Products.Text.LLParser;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.LLParser;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    using Localization;
    using TreeConstruction;
    
    /// <summary>
    /// Represents the base class for LL(k) parser implementations.
    /// </summary>
    public abstract class LLParserBase : ParserBase, ILLParser {
        
        private Grammar grammar;
        
        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="ITokenReader"/> for a specified <see cref="ITextBufferReader"/>.
        /// </summary>
        /// <param name="reader">The <see cref="ITextBufferReader"/> to which the reader will be attached.</param>
        /// <returns>A new <see cref="ITokenReader"/> for the specified <see cref="ITextBufferReader"/>.</returns>
        public abstract ITokenReader CreateTokenReader(ITextBufferReader reader);
        
        /// <summary>
        /// Initializes a new instance of the LLParserBase class.
        /// </summary>
        /// <param name="grammar">The grammar used by the parser.</param>
        protected LLParserBase(Grammar grammar) : base(grammar != null ? grammar.Key : ResourceStore.LoadString(2850)) {
            // The base constructor has already run with a fallback key when grammar is null, so
            // this check still rejects it afterwards.
            if (grammar == null) {
                throw new ArgumentNullException(ResourceStore.LoadString(2112));
            }
            // Compiles on demand so Parse can always rely on Grammar.CompiledData being present.
            if (!grammar.IsCompiled) {
                grammar.Compile();
            }
            this.Grammar = grammar;
        }
        
        // Helper method that sets the parent nodes of all children nodes
        private static void FixChildNodeParents(IAstNode parentNode) {
            // Recursively sets Parent on every non-null descendant, so the returned tree can be
            // walked upward from any node; null children are skipped.
            if (parentNode.HasChildren) {
                foreach (IAstNode childNode in parentNode.Children) {
                    if (childNode != null) {
                        childNode.Parent = parentNode;
                        FixChildNodeParents(childNode);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new parse data instance.
        /// </summary>
        /// <param name="request">The source parse request.</param>
        /// <param name="state">The source parser state.</param>
        /// <returns>A new parse data instance.</returns>
        protected virtual IParseData CreateParseData(IParseRequest request, IParserState state) {
            // CreateParseData ignores the request and builds its result from the parser state
            // alone.
            LLParseData result = new LLParseData();
            this.InitializeParseData(result, state);
            return result;
        }
        
        /// <summary>
        /// Gets the grammar associated with this parser.
        /// </summary>
        /// <value>An <see cref="Grammar"/>.</value>
        public Grammar Grammar {
            get {
                return this.grammar;
            }
            private set {
                this.grammar = value;
            }
        }
        
        /// <summary>
        /// Initializes the specified parse data instance from the specified parser state.
        /// </summary>
        /// <param name="parseData">The parse data instance to be initialized.</param>
        /// <param name="state">The source parse state.</param>
        protected virtual void InitializeParseData(LLParseData parseData, IParserState state) {
            if (parseData == null) {
                throw new ArgumentNullException("parseData");
            }
            if (state == null) {
                throw new ArgumentNullException("state");
            }
            // With no AST builder or no root node, Ast is set to null while errors and snapshot
            // are still copied.
            IAstNode rootNode = ((state.AstNodeBuilder != null) ? state.AstNodeBuilder.RootNode : null);
            if (rootNode != null) {
                // Parents are repaired before the tree is stored, so consumers never see nodes
                // with stale Parent links.
                FixChildNodeParents(rootNode);
            }
            parseData.Ast = rootNode;
            parseData.Errors = state.ParseErrors;
            parseData.Snapshot = state.Snapshot;
        }
        
        /// <summary>
        /// Initializes the specified <see cref="IParserState"/> instance that is to be passed to the code during compiled parsing.
        /// </summary>
        /// <param name="state">The <see cref="IParserState"/> to be initialized.</param>
        /// <param name="request">The source parse request.</param>
        protected virtual void InitializeParserState(IParserState state, IParseRequest request) {
        }
        
        /// <summary>
        /// Parses the specified <see cref="IParseRequest"/>.
        /// </summary>
        /// <param name="request">The <see cref="IParseRequest"/> to be processed by the parser.</param>
        /// <returns>Data about the parsing process that occurred.</returns>
        public override IParseData Parse(IParseRequest request) {
            if (request == null) {
                throw new ArgumentNullException("request");
            }
            // With no text to read there is nothing to parse, so null is returned instead of parse
            // data.
            if (request.TextBufferReader == null) {
                return null;
            }
            // Initialize the parser state
            ITokenReader tokenReader = this.CreateTokenReader(request.TextBufferReader);
            // A derived class that returns no token reader is a setup error and fails here, before
            // any parsing state is built.
            if (tokenReader == null) {
                throw new InvalidOperationException(SR.GetString(SRName.ExILLParserNoTokenReader));
            }
            // The reader must be initialized before LookAheadToken is read, because the tree
            // builder is anchored at that first token's start offset.
            tokenReader.Initialize();
            AstTreeBuilder parsingOffset = new AstTreeBuilder(tokenReader.LookAheadToken.StartOffset);
            IParserState result = new ParserState(this, tokenReader, parsingOffset, request.Snapshot);
            // Lets derived classes add their own state after the default state is built and before
            // the compiled grammar runs.
            InitializeParserState(result, request);
            
            // Do the parse
            this.Grammar.CompiledData.Code.Parse(result, parsingOffset);
            
            // Create the parse data container
            IParseData parseData = CreateParseData(request, result);
            // Parse returns whatever CreateParseData builds, so overrides can substitute their own
            // parse data type.
            return parseData;
        }
    }
}
