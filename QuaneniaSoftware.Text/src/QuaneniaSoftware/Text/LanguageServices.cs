using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text {

	public interface IClassificationType : IKeyedObject {
		string Description { get; }
	}

	public interface IParseData {
	}

	public interface IParseErrorProvider {
		IEnumerable<IParseError> Errors { get; }
		ITextSnapshot Snapshot { get; }
	}

	public interface IExampleTextProvider {
		string ExampleText { get; }
	}

	/// <summary>
	/// Services are reached either by type or by an arbitrary key object.
	/// </summary>
	public interface ISyntaxLanguage : IKeyedObject, IServiceLocator {
		object GetService(Type serviceType);
		IEnumerable<T> GetServices<T>();
		void RegisterService<T>(T service);
		void RegisterService(object serviceKey, object service);
		void UnregisterService<T>();
		void UnregisterService(object serviceKey);
	}

	public enum IndentMode { None, Block, Smart }

	public interface IIndentProvider {
		IndentMode Mode { get; }
		int GetIndentAmount(TextSnapshotOffset snapshotOffset, int defaultAmount);
	}

	public interface ITextFormatter {
		void Format(TextSnapshotRange snapshotRange);
	}

	public interface ILineCommenter {
	}

	public interface IStructureMatcher {
	}

	/// <summary>
	/// Provides the registration helpers of the common language services.
	/// </summary>
	public static partial class SyntaxLanguageExtensions {
		/// <summary>
		/// These helpers pass the interface as the type argument, so a service registered with one
		/// of them is found by the matching getter whatever its concrete type.
		/// </summary>
		public static ILexer GetLexer(this ISyntaxLanguage language) { return language.GetService<ILexer>(); }
		public static void RegisterLexer(this ISyntaxLanguage language, ILexer value) { language.RegisterService<ILexer>(value); }
		public static IParser GetParser(this ISyntaxLanguage language) { return language.GetService<IParser>(); }
		public static void RegisterParser(this ISyntaxLanguage language, IParser value) { language.RegisterService<IParser>(value); }
		public static IIndentProvider GetIndentProvider(this ISyntaxLanguage language) { return language.GetService<IIndentProvider>(); }
		public static void RegisterIndentProvider(this ISyntaxLanguage language, IIndentProvider value) { language.RegisterService<IIndentProvider>(value); }
		public static void RegisterCodeBlockFinder(this ISyntaxLanguage language, ICodeBlockFinder value) { language.RegisterService<ICodeBlockFinder>(value); }
		public static void RegisterTextFormatter(this ISyntaxLanguage language, ITextFormatter value) { language.RegisterService<ITextFormatter>(value); }
		public static void RegisterStructureMatcher(this ISyntaxLanguage language, IStructureMatcher value) { language.RegisterService<IStructureMatcher>(value); }
		public static void RegisterAutoCorrector(this ISyntaxLanguage language, IAutoCorrector value) { language.RegisterService<IAutoCorrector>(value); }
	}
}

namespace QuaneniaSoftware.Text.Analysis {
	public interface ICodeBlockFinder {
		TextSnapshotRange FindContaining(TextSnapshotRange snapshotRange);
	}

	public interface IAutoCorrector {
	}
}

namespace QuaneniaSoftware.Text.Analysis.Implementation {
	/// <summary>
	/// Represents an auto-corrector that gives tokens the casing the language defines.
	/// </summary>
	public abstract class AutoCaseCorrector : IAutoCorrector {
		protected abstract string GetCaseCorrectText(ITextSnapshot snapshot, Lexing.IToken token);
	}
}
