using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.TextTemplating;

namespace dratenix.Dsl
{
	/// <summary>
	/// Directive processor that gives a text template the PersistentObjectModel of a .dratenix file.
	/// </summary>
	public class DorbevoPersistentObjectDiagramDirectiveProcessorBase : RequiresProvidesDirectiveProcessor
	{
		public const string DorbevoPersistentObjectDiagramDirectiveProcessorName = "DorbevoPersistentObjectDiagramDirectiveProcessor";

		private const string requiresFileParameter = "FileName";
		private const string requiresValidationParameter = "Validation";
		private const string providesModelParameter = "PersistentObjectModel";
		private const string supportedDirectiveName = "DorbevoPersistentObjectDiagram";

		protected override string FriendlyName
		{
			get { return DorbevoPersistentObjectDiagramDirectiveProcessorName; }
		}

		public override bool IsDirectiveSupported(string directiveName)
		{
			// Directive names match case-insensitively, so "dorbevoPersistentObjectDiagram" is
			// accepted too.
			return StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
		}

		protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
		{
			if (IsDirectiveSupported(directiveName))
			{
				// A null value marks FileName as one the directive must supply. Validation
				// defaults to empty, which skips the validation call in
				// GeneratePostInitializationCode.
				if (!requiresDictionary.ContainsKey(requiresFileParameter)) requiresDictionary[requiresFileParameter] = null;
				if (!requiresDictionary.ContainsKey(requiresValidationParameter)) requiresDictionary[requiresValidationParameter] = "";
			}
		}

		protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
		{
			// The model property is named PersistentObjectModel by default. A provides argument
			// renames it, along with every name derived from it.
			if (IsDirectiveSupported(directiveName) && !providesDictionary.ContainsKey(providesModelParameter))
				providesDictionary[providesModelParameter] = providesModelParameter;
		}

		private static void Generate(StringBuilder codeBuffer, CodeDomProvider languageProvider, Action<StringWriter, CodeGeneratorOptions> generate)
		{
			// The StringWriter appends to codeBuffer, so each call adds to what earlier steps
			// wrote.
			CodeGeneratorOptions options = new CodeGeneratorOptions { BlankLinesBetweenMembers = true, IndentString = "\t", VerbatimOrder = true, BracingStyle = "C" };
			using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
				generate(writer, options);
		}

		protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (!IsDirectiveSupported(directiveName) || languageProvider == null)
				return;
			// The field name is the lower-cased property name plus a suffix: PersistentObjectModel
			// gives persistentobjectmodelPrivateGeneratedLazy. GeneratePostInitializationCode
			// builds the same name, so both must change together.
			CodeMemberField backField = new CodeMemberField(typeof(PersistentObjectModel), providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "PrivateGeneratedLazy");
			CodeMemberProperty getter = new CodeMemberProperty { Name = providesArguments[providesModelParameter], Type = new CodeTypeReference(typeof(PersistentObjectModel)), Attributes = MemberAttributes.Private, HasGet = true };
			getter.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), backField.Name)));
			Generate(codeBuffer, languageProvider, (writer, options) =>
			{
				languageProvider.GenerateCodeFromMember(backField, writer, options);
				languageProvider.GenerateCodeFromMember(getter, writer, options);
			});
		}

		protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (!IsDirectiveSupported(directiveName) || languageProvider == null)
				return;
			// Each assembly is registered by its location on this machine, written into the
			// template as a string literal.
			string[] requiredAssemblies = { typeof(Diagram).Assembly.Location, typeof(Store).Assembly.Location, typeof(dratenixDomainModel).Assembly.Location };
			Generate(codeBuffer, languageProvider, (writer, options) =>
			{
				foreach (string assembly in requiredAssemblies)
					languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "RegisterAssembly", new CodePrimitiveExpression(assembly))), writer, null);
			});
		}

		protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (!IsDirectiveSupported(directiveName) || languageProvider == null)
				return;
			string model = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture);
			string transactionVariableName = model + "Transaction";
			string serializationResultVariableName = model + "SerializationResult";
			CodeExpression store = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store");
			// The file name passed is the one PostProcessArguments resolved, written as a literal.
			CodeExpression load = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodePropertyReferenceExpression(new CodeTypeReferenceExpression(typeof(dratenixSerializationHelper)), "Instance"), "LoadModel"),
				new CodeVariableReferenceExpression(serializationResultVariableName), store, new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
				new CodePrimitiveExpression(null), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null));
			// The generated order is: new result, begin a transaction, load, throw if the result
			// failed, commit. The true argument marks the transaction as serializing. A failure
			// skips the commit, and the finally disposes the uncommitted transaction, which rolls
			// the load back.
			CodeStatement[] tryStatements =
			{
				new CodeVariableDeclarationStatement(typeof(SerializationResult), serializationResultVariableName, new CodeObjectCreateExpression(typeof(SerializationResult))),
				new CodeAssignStatement(new CodeVariableReferenceExpression(transactionVariableName), new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(store, "TransactionManager"), "BeginTransaction", new CodePrimitiveExpression("Load model"), new CodePrimitiveExpression(true))),
				new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), model + "PrivateGeneratedLazy"), load),
				new CodeConditionStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(serializationResultVariableName), "Failed"),
					new CodeThrowExceptionStatement(new CodeObjectCreateExpression(typeof(SerializationException), new CodeVariableReferenceExpression(serializationResultVariableName)))),
				new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionVariableName), "Commit")),
			};
			// The variable is still null when BeginTransaction itself threw, so Dispose is called
			// only on a transaction that exists.
			CodeStatement dispose = new CodeConditionStatement(
				new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression(transactionVariableName), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)),
				new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionVariableName), "Dispose")));
			string requiresValidation = requiresArguments[requiresValidationParameter];
			Generate(codeBuffer, languageProvider, (writer, options) =>
			{
				// Declared before the try so the finally can see it.
				languageProvider.GenerateCodeFromStatement(new CodeVariableDeclarationStatement(typeof(Transaction), transactionVariableName, new CodePrimitiveExpression(null)), writer, options);
				languageProvider.GenerateCodeFromStatement(new CodeTryCatchFinallyStatement(tryStatements, new CodeCatchClause[0], new[] { dispose }), writer, options);
				// This call is emitted after the try, so only a model that loaded and committed is
				// validated.
				if (!string.IsNullOrEmpty(requiresValidation))
					languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ValidateLoadedModel", new CodePrimitiveExpression(requiresValidation), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Host"))), writer, options);
			});
		}

		protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (IsDirectiveSupported(directiveName))
			{
				// Strips a leading '=' and then the surrounding quotes, so "='Model.dratenix'"
				// becomes Model.dratenix. The host then resolves the path relative to the
				// template.
				requiresArguments[requiresFileParameter] = Host.ResolvePath(requiresArguments[requiresFileParameter].TrimStart('=').Trim('\''));
				requiresArguments[requiresValidationParameter] = requiresArguments[requiresValidationParameter].TrimStart('=').Trim('\'');
				providesArguments[providesModelParameter] = providesArguments[providesModelParameter].TrimStart('=').Trim('\'');
			}
		}

		public override string[] GetImportsForProcessingRun()
		{
			// The base may return null, which counts as no imports.
			List<string> imports = new List<string>(base.GetImportsForProcessingRun() ?? new string[0]);
			imports.Add(typeof(Path).Namespace);
			imports.Add(typeof(dratenixSerializationHelper).Namespace);
			imports.Add("System.Collections.Generic");
			return imports.ToArray();
		}

		public override string[] GetReferencesForProcessingRun()
		{
			List<string> references = new List<string>(base.GetReferencesForProcessingRun() ?? new string[0]);
			// GetType() gives the assembly of the concrete processor, which may differ from this
			// base class's.
			references.Add(GetType().Assembly.Location);
			references.Add(typeof(Diagram).Assembly.Location);
			references.Add(typeof(Store).Assembly.Location);
			return references.ToArray();
		}
	}

	/// <summary>
	/// The concrete type. It adds nothing to the base.
	/// </summary>
	public sealed class DorbevoPersistentObjectDiagramDirectiveProcessor : DorbevoPersistentObjectDiagramDirectiveProcessorBase
	{
	}
}
