/*
 * Exposes a grammar match condition to a debugger, pairing it with the grammar needed to compute
 * its first set and forwarding the callback count unchanged.
 */
using global::System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace App.Lexing {

  internal class DebuggableMatchCondition : MarshalByRefObject, IDebuggableMatchCondition {
		private IMatchCondition _condition;
		/// <summary>
		/// Kept because GetFirstSet needs the grammar; the constructor rejects null for both
		/// fields.
		/// </summary>
		private Grammar _grammar;

		public DebuggableMatchCondition(Grammar grammar, IMatchCondition condition) {
			if (grammar == null) throw new ArgumentNullException("grammar");
			if (condition == null) throw new ArgumentNullException("condition");
			_grammar = grammar;
			_condition = condition;
		}

		public int CallbackCount {
			get {
				IMatchCondition condition = _condition;
				return condition.CallbackCount;
			}
		}

		public IEnumerable<IDebuggableTerminal> FirstSet {
			get {
				IMatchCondition condition = _condition;
				Grammar grammar = _grammar;
				IEnumerable<Terminal> terminals = condition.GetFirstSet(grammar);
				// The terminals are copied at once into a list of DebuggableTerminal wrappers, so
				// three terminals give a three-item list, an empty set gives an empty list, and a
				// null set stays null.
				if (terminals != null) {
					List<IDebuggableTerminal> result = new List<IDebuggableTerminal>();
					foreach (Terminal item in terminals) result.Add(new DebuggableTerminal(item));
					return result;
				}
				else {
					return null;
				}
			}
		}
	}
}
