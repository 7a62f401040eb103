/*
 * Extension methods that get, register and unregister two services on an ISyntaxLanguage, a
 * documentation comment auto-completer and a project assembly, each by passing straight to the
 * language's generic service methods keyed by the interface type. Each method rejects a null
 * language first. Defining CODE_ANALYSIS keeps the SuppressMessage attributes in the compiled
 * output, since that attribute is conditional on this symbol.
 */
#define CODE_ANALYSIS

using System;

namespace QuaneniaSoftware.Text.Languages.DotNet {
	// Represents extensions to the ISyntaxLanguage class
	public static class DotNetSyntaxLanguageExtensions {
		// DOCUMENTATION COMMENT AUTO-COMPLETER

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static IDocumentationCommentAutoCompleter GetDocumentationCommentAutoCompleter(this ISyntaxLanguage language) {
			// The check comes first so that a null receiver gives an ArgumentNullException naming
			// the parameter rather than a NullReferenceException from the service call.
			if (language == null) throw new System.ArgumentNullException("language");
			// The lookup is keyed by IDocumentationCommentAutoCompleter, so it returns whatever
			// was registered under that exact interface type.
			return language.GetService<IDocumentationCommentAutoCompleter>();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void RegisterDocumentationCommentAutoCompleter(this ISyntaxLanguage language, IDocumentationCommentAutoCompleter value) {
			if (language == null) throw new System.ArgumentNullException("language");
			// The value is passed on without checking, under the same type key that the getter
			// reads.
			language.RegisterService<IDocumentationCommentAutoCompleter>(value);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void UnregisterDocumentationCommentAutoCompleter(this ISyntaxLanguage language) {
			if (language == null) throw new System.ArgumentNullException("language");
			language.UnregisterService<IDocumentationCommentAutoCompleter>();
		}

		// PROJECT ASSEMBLY

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static Reflection.IProjectAssembly GetProjectAssembly(this ISyntaxLanguage language) {
			if (language == null) throw new System.ArgumentNullException("language");
			// Same pattern as the auto-completer, keyed by Reflection.IProjectAssembly instead.
			return language.GetService<Reflection.IProjectAssembly>();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void RegisterProjectAssembly(this ISyntaxLanguage language, Reflection.IProjectAssembly value) {
			if (language == null) throw new System.ArgumentNullException("language");
			language.RegisterService<Reflection.IProjectAssembly>(value);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void UnregisterProjectAssembly(this ISyntaxLanguage language) {
			if (language == null) throw new System.ArgumentNullException("language");
			language.UnregisterService<Reflection.IProjectAssembly>();
		}
	}
}
