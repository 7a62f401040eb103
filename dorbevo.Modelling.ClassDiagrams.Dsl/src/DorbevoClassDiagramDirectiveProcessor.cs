using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.TextTemplating;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// The directive processor of class models: the directive
	/// &lt;#@ DorbevoClassDiagram processor="DorbevoClassDiagramDirectiveProcessor" requires="FileName='x.tacls'" #&gt;
	/// gives a template the property ModelRoot (or the name given by provides="ModelRoot=...") holding the
	/// model loaded from the file.
	/// </summary>
	public class DorbevoClassDiagramDirectiveProcessor : RequiresProvidesDirectiveProcessor
	{
		public const string DorbevoClassDiagramDirectiveProcessorName = "DorbevoClassDiagramDirectiveProcessor";
		private const string supportedDirectiveName = "DorbevoClassDiagram";
		private const string requiresFileParameter = "FileName";
		private const string requiresValidationParameter = "Validation";
		private const string providesModelParameter = "ModelRoot";

		protected override string FriendlyName { get { return DorbevoClassDiagramDirectiveProcessorName; } }

		public override bool IsDirectiveSupported(string directiveName)
		{
			// Directive names match without regard to case.
			return StringComparer.OrdinalIgnoreCase.Equals(directiveName, supportedDirectiveName);
		}

		protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
		{
			if (!IsDirectiveSupported(directiveName)) return;
			// FileName defaults to null, which the base processor treats as a parameter the
			// directive must supply. Validation defaults to empty, meaning no validation.
			if (!requiresDictionary.ContainsKey(requiresFileParameter)) requiresDictionary[requiresFileParameter] = null;
			if (!requiresDictionary.ContainsKey(requiresValidationParameter)) requiresDictionary[requiresValidationParameter] = string.Empty;
		}

		protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
		{
			// Without provides="ModelRoot=...", the property is named ModelRoot.
			if (IsDirectiveSupported(directiveName) && !providesDictionary.ContainsKey(providesModelParameter)) providesDictionary[providesModelParameter] = providesModelParameter;
		}

		protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (IsDirectiveSupported(directiveName))
			{
				// Arguments may still carry a leading '=' and single quotes, so "='x.tacls'"
				// becomes "x.tacls". The path is then resolved by the host, relative to the
				// template.
				requiresArguments[requiresFileParameter] = Host.ResolvePath(requiresArguments[requiresFileParameter].TrimStart('=').Trim('\''));
				requiresArguments[requiresValidationParameter] = requiresArguments[requiresValidationParameter].TrimStart('=').Trim('\'');
				// This value becomes the property name and, lowercased, the prefix of the
				// generated field and locals.
				providesArguments[providesModelParameter] = providesArguments[providesModelParameter].TrimStart('=').Trim('\'');
			}
		}

		/// <summary>
		/// For example, "ModelRoot" gives "modelrootValue". The transform code and the
		/// post-initialization code must both use this name.
		/// </summary>
		private static string FieldName(IDictionary<string, string> providesArguments)
		{
			return providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value";
		}

		/// <summary>
		/// Each member must be a CodeTypeMember or a CodeStatement; anything else fails the cast.
		/// Output is appended to codeBuffer.
		/// </summary>
		private static void Generate(CodeDomProvider languageProvider, StringBuilder codeBuffer, params object[] members)
		{
			CodeGeneratorOptions options = new CodeGeneratorOptions { BlankLinesBetweenMembers = true, IndentString = "\t", BracingStyle = "C" };
			using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
				foreach (object member in members)
				{
					if (member is CodeTypeMember) languageProvider.GenerateCodeFromMember((CodeTypeMember)member, writer, options);
					else languageProvider.GenerateCodeFromStatement((CodeStatement)member, writer, options);
				}
		}

		/// <summary>The template's field and read-only property that hold the model.</summary>
		protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			// With no language provider nothing is emitted.
			if (!IsDirectiveSupported(directiveName) || languageProvider == null) return;
			CodeMemberField field = new CodeMemberField(typeof(ModelRoot), FieldName(providesArguments)) { Attributes = MemberAttributes.Private };
			CodeMemberProperty property = new CodeMemberProperty { Name = providesArguments[providesModelParameter], Type = new CodeTypeReference(typeof(ModelRoot)), Attributes = MemberAttributes.Private | MemberAttributes.Final, HasGet = true };
			property.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), field.Name)));
			Generate(languageProvider, codeBuffer, field, property);
		}

		/// <summary>Registers the designer's assembly, whose domain model the template's store loads.</summary>
		protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (!IsDirectiveSupported(directiveName) || languageProvider == null) return;
			// The location of this assembly is written into the template as a literal at
			// processing time.
			Generate(languageProvider, codeBuffer, new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "RegisterAssembly", new CodePrimitiveExpression(typeof(ClassDiagramsDomainModel).Assembly.Location))));
		}

		/// <summary>Loads the model in a transaction, throws when loading fails, and validates it when asked.</summary>
		protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (!IsDirectiveSupported(directiveName) || languageProvider == null) return;
			// Locals are named per provides name, for example "modelrootTransaction", so two
			// directives with different names do not clash.
			string prefix = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture);
			CodeVariableReferenceExpression transaction = new CodeVariableReferenceExpression(prefix + "Transaction");
			CodeVariableReferenceExpression result = new CodeVariableReferenceExpression(prefix + "SerializationResult");
			CodePropertyReferenceExpression store = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store");
			CodePrimitiveExpression none = new CodePrimitiveExpression(null);
			// The Failed check throws before Commit, so a failed load is never committed. The true
			// argument opens the transaction for serialization.
			CodeStatement[] tryStatements =
			{
				new CodeVariableDeclarationStatement(typeof(SerializationResult), result.VariableName, new CodeObjectCreateExpression(typeof(SerializationResult))),
				new CodeAssignStatement(transaction, new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(store, "TransactionManager"), "BeginTransaction", new CodePrimitiveExpression("Load model"), new CodePrimitiveExpression(true))),
				new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), FieldName(providesArguments)),
					new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(ClassDiagramsSerializationHelper)), "Instance"), "LoadModel",
						result, new CodePropertyReferenceExpression(store, "DefaultPartition"), new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), none, none, none)),
				new CodeConditionStatement(new CodePropertyReferenceExpression(result, "Failed"), new CodeThrowExceptionStatement(new CodeObjectCreateExpression(typeof(SerializationException), result))),
				new CodeExpressionStatement(new CodeMethodInvokeExpression(transaction, "Commit")),
			};
			// The transaction is declared as null outside the try block, so that the finally block
			// disposes it only if BeginTransaction was reached. Disposing without Commit rolls
			// back.
			List<object> statements = new List<object>
			{
				new CodeVariableDeclarationStatement(typeof(Transaction), transaction.VariableName, none),
				new CodeTryCatchFinallyStatement(tryStatements, new CodeCatchClause[0], new CodeStatement[]
				{
					new CodeConditionStatement(new CodeBinaryOperatorExpression(transaction, CodeBinaryOperatorType.IdentityInequality, none), new CodeExpressionStatement(new CodeMethodInvokeExpression(transaction, "Dispose"))),
				}),
			};
			// Validation is emitted only when a Validation value was given, and runs after the
			// load transaction is disposed.
			if (!string.IsNullOrEmpty(requiresArguments[requiresValidationParameter]))
				statements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ValidateLoadedModel", new CodePrimitiveExpression(requiresArguments[requiresValidationParameter]), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Host"))));
			Generate(languageProvider, codeBuffer, statements.ToArray());
		}

		public override string[] GetReferencesForProcessingRun()
		{
			// The base may return null, which is treated as no references.
			List<string> references = new List<string>(base.GetReferencesForProcessingRun() ?? new string[0]);
			// The generated template code uses types from this assembly and from the modeling
			// Store assembly.
			references.Add(GetType().Assembly.Location);
			references.Add(typeof(Store).Assembly.Location);
			return references.ToArray();
		}

		public override string[] GetImportsForProcessingRun()
		{
			List<string> imports = new List<string>(base.GetImportsForProcessingRun() ?? new string[0]);
			imports.Add(typeof(ModelRoot).Namespace);
			imports.Add(typeof(Store).Namespace);
			return imports.ToArray();
		}
	}
}
