using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction {
	
///<summary>
///Represents a match condition for a specific alternative path.
///</summary>
internal class MatchCondition :IMatchCondition {
    /// <summary>
    /// Stays null until a callback is added, which CallbackCount reports as zero.
    /// </summary>
    private HashSet<ParserCanMatchCallback> canMatchCallbacks = null;
    private HashSet<int> tokenIds = new HashSet<int>();
/// <summary>
/// A null array and null terminals are skipped, and so are terminals with no Id; the set also drops
/// duplicate Ids.
/// </summary>
public MatchCondition(params Terminal[] matchTerminals) {
    if (matchTerminals != null) {
        foreach (Terminal terminal in matchTerminals) {
            if (terminal != null) {
            {
                    if(terminal.Id.HasValue){
                        if (!this.tokenIds.Contains(terminal.Id.Value)) {
                            // Add the token type Id
                            this.tokenIds.Add(terminal.Id.Value);
                        }
                    }    
            }
            }
        }
    }
}
///<summary>
///Gets the number of callbacks for the alternative path.
///</summary>
    public int CallbackCount {
        get {
            if (this.canMatchCallbacks == null) {
                return 0;
            }
            
            return this.canMatchCallbacks.Count;
        }
    }

    ///Determines whether the grammar symbol can be matched.
    ///@param tokenReader An ITokenReader.
    ///@returns A bool.
    public bool CanMatch(ITokenReader tokenReader) {
        // At end of input there is no lookahead token, so the condition matches only if the set
        // holds -1, the Id checked here for end of input.
        if(tokenReader.IsAtEnd==false){
            return this.tokenIds.Contains(tokenReader.LookAheadToken.Id);
        }
        
        return this.tokenIds.Contains(-1);
    }

    ///<summary>
    ///Gets the first set of the match condition.
    ///</summary>
    ///@param grammar A Grammar.
    ///@returns An IEnumerable<Terminal>.
    public IEnumerable<Terminal> GetFirstSet(Grammar grammar) {
        
        // The message comes from a localized resource table, so the exception's text does not name
        // the parameter directly.
        if(grammar==null){
            string stringResource;
            stringResource=Localization.ResourceStore.LoadString(2112);
            
            ArgumentNullException nullException;
            nullException=new ArgumentNullException(stringResource);
            throw nullException;
        }
        
        // An uncompiled grammar gives null rather than an empty list, so callers must handle both.
        if(!grammar.IsCompiled){
            return null;
        }
        
        
        
        List<Terminal> firstSet;
        firstSet=new List<Terminal>();
        
        // Results follow the grammar's terminal order, not the order the condition was built in,
        // and only terminals with an Id held by this condition are included.
        foreach(Terminal terminal in grammar.CompiledData.Terminals){
            if(terminal.Id.HasValue){
                if (this.tokenIds.Contains(terminal.Id.Value)) {
                    // Add the terminal to the first set
                    firstSet.Add(terminal);
                
                }
                
            }
            
        }
        
        
        return firstSet;
    }


    ///<summary>
    ///Gets whether the condition holds callbacks, so it must be evaluated against the parser state.
    ///</summary>
    public bool HasCallbacks {
        get { return this.CallbackCount > 0; }
    }

    ///<summary>
    ///Returns whether the look-ahead token matches or any callback accepts the state.
    ///</summary>
    public bool Evaluate(IParserState state) {
        if (this.CanMatch(state.TokenReader))
            return true;
        if (this.canMatchCallbacks != null)
            foreach (ParserCanMatchCallback callback in this.canMatchCallbacks)
                if (callback(state))
                    return true;
        return false;
    }

    public bool IsMatch(IParserState state) {
        return this.Evaluate(state);
    }

    ///<summary>
    ///Returns the first token Id of the other condition that this condition already holds.
    ///</summary>
    internal int? FindSharedTokenId(MatchCondition other) {
        if (other != null)
            foreach (int id in other.tokenIds)
                if (this.tokenIds.Contains(id))
                    return id;
        return null;
    }

    ///<summary>
    ///Merges the token Ids and callbacks of the other condition into this one.
    ///</summary>
    internal void Merge(MatchCondition other) {
        if (other == null)
            return;
        this.tokenIds.UnionWith(other.tokenIds);
        if (other.canMatchCallbacks != null)
            foreach (ParserCanMatchCallback callback in other.canMatchCallbacks)
                this.AddCallback(callback);
    }

    ///<summary>
    ///Adds a can-match callback.
    ///</summary>
    internal void AddCallback(ParserCanMatchCallback callback) {
        if (this.canMatchCallbacks == null)
            this.canMatchCallbacks = new HashSet<ParserCanMatchCallback>();
        this.canMatchCallbacks.Add(callback);
    }
}
}
