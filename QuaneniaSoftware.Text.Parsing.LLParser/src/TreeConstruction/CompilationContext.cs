/*
 * Holds the node lists and the grammar for one compilation of a grammar. A collector fills
 * AllNodes, NonTerminals and Terminals. The compiler then reads the nodes, stores the generated
 * interpreter in Code and empties AllNodes. The two key dictionaries are built from the lists on
 * first read and kept from then on.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Localization;

namespace TreeConstruction
{
	internal class CompilationContext {
		#region Fields

		/// <summary>
		/// Every collected node in entry order. Compile empties it once code generation has
		/// consumed it, so it is empty afterwards.
		/// </summary>
		private List<IGrammarNode> m_AllNodes = new List<IGrammarNode>();
		private Dictionary<string, NonTerminal> m_CachedNonTerminalDictionary;
		private List<NonTerminal> m_NonTerminals = new List<NonTerminal>();
		private Dictionary<string, Terminal> m_CachedTerminalDictionary;
		private List<Terminal> m_Terminals = new List<Terminal>();

		#endregion

		/// <summary>
		/// Set by the compile methods from the generator's result. It is null until then.
		/// </summary>
		private ParserInterpreter m_Interpreter;

		/// <summary>
		/// Gets or sets the compiled code of the grammar.
		/// </summary>
		public ParserInterpreter Code {
			get { return this.m_Interpreter; }
			set { this.m_Interpreter = value; }
		}
        
		#region def Grammar Property

		private Grammar m_Grammar;
		public Grammar Grammar {
			get { return this.m_Grammar; }

			private set { this.m_Grammar = value; }
		}
		#endregion

		#region Constructor

		public CompilationContext(Grammar grammar) {
			// The same null check as in the compile entry point and the collector, so a context
			// never exists without a grammar.
			if (grammar == null) {
				throw new ArgumentNullException(ResourceStore.LoadString(2112));
			}
			this.Grammar = grammar;
		}
		#endregion

		#region AllNodes

		internal IList<IGrammarNode> AllNodes {
			get { return m_AllNodes; }
		}
		#endregion

		#region NonTerminals

		public List<NonTerminal> NonTerminals {
			get { return m_NonTerminals; }
		}
		#endregion

		#region Terminals

		public List<Terminal> Terminals {
			get { return m_Terminals; }
		}
		#endregion

		#region NonTerminalDictionary

		public IDictionary<String, NonTerminal> NonTerminalDictionary {
			get {
				// The dictionary is built only once. Items added to NonTerminals after the first
				// read do not show up in it.
				if (m_CachedNonTerminalDictionary == null) {
					m_CachedNonTerminalDictionary = new Dictionary<String, NonTerminal>();

					foreach (NonTerminal nt in m_NonTerminals) {
						// Null entries and entries with a null or empty Key are skipped. When two
						// entries share a key, the later one in list order wins.
						if ((nt != null) && !String.IsNullOrEmpty(nt.Key)) {
							m_CachedNonTerminalDictionary[nt.Key] = nt;
						}
					}
				}
				return m_CachedNonTerminalDictionary;
			}
		}
		#endregion

		#region TerminalDictionary

		public IDictionary<String, Terminal> TerminalDictionary {
			get {
				// The same lazy, one-time build as NonTerminalDictionary. It skips null or empty
				// keys, the last duplicate wins, and later list additions are not picked up.
				if (m_CachedTerminalDictionary == null) {
					m_CachedTerminalDictionary = new Dictionary<String, Terminal>();

					foreach (Terminal t in m_Terminals) {
						if ((t != null) && (!String.IsNullOrEmpty(t.Key))) {
							m_CachedTerminalDictionary[t.Key] = t;
						}
					}
				}
				return m_CachedTerminalDictionary;
			}
		}
		#endregion
	}
}
