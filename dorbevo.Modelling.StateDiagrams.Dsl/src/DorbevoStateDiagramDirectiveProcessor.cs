namespace dorbevo.Modelling.StateDiagrams
{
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

	/// <summary>
	/// Directive processor giving a text template the StateGraph of a state diagram file, loaded with its diagram.
	/// </summary>
	public sealed class DorbevoStateDiagramDirectiveProcessor : DorbevoStateDiagramDirectiveProcessorBase
	{
		/// <summary>
		/// This processor also loads the diagram file; the base loads the model only.
		/// </summary>
		protected override bool LoadDiagramData
		{
			get { return true; }
		}
	}

	/// <summary>
	/// Handles the directive DorbevoStateDiagram(FileName, Validation) providing StateGraph.
	/// </summary>
	public class DorbevoStateDiagramDirectiveProcessorBase : RequiresProvidesDirectiveProcessor
	{
		public const string DorbevoStateDiagramDirectiveProcessorName = "DorbevoStateDiagramDirectiveProcessor";
		private const string requiresFileParameter = "FileName";
		private const string requiresValidationParameter = "Validation";
		private const string providesModelParameter = "StateGraph";
		private const string supportedDirectiveName = "DorbevoStateDiagram";

		protected override string FriendlyName
		{
			get { return DorbevoStateDiagramDirectiveProcessorName; }
		}

		protected virtual bool LoadDiagramData
		{
			get { return false; }
		}

		private static bool IsSupported(string directiveName)
		{
			// Matching ignores case, so "dorbevostatediagram" is accepted too.
			return StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
		}

		public override bool IsDirectiveSupported(string directiveName)
		{
			return IsSupported(directiveName);
		}

		protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
		{
			if (IsSupported(directiveName))
			{
				// FileName defaults to null, which marks it as required. Validation defaults to
				// "", and an empty value means no validation is run.
				if (!requiresDictionary.ContainsKey(requiresFileParameter)) requiresDictionary[requiresFileParameter] = null;
				if (!requiresDictionary.ContainsKey(requiresValidationParameter)) requiresDictionary[requiresValidationParameter] = "";
			}
		}

		protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
		{
			if (IsSupported(directiveName))
			{
				// The provided name defaults to "StateGraph"; a template may choose another, which
				// names the generated property.
				if (!providesDictionary.ContainsKey(providesModelParameter)) providesDictionary[providesModelParameter] = providesModelParameter;
			}
		}

		protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (IsSupported(directiveName))
			{
				// Strips a leading '=' and then surrounding single quotes, so "='a.sd'" becomes
				// "a.sd". The path is then resolved by the host.
				requiresArguments[requiresFileParameter] = this.Host.ResolvePath(requiresArguments[requiresFileParameter].TrimStart('=').Trim('\''));
				requiresArguments[requiresValidationParameter] = requiresArguments[requiresValidationParameter].TrimStart('=').Trim('\'');
				providesArguments[providesModelParameter] = providesArguments[providesModelParameter].TrimStart('=').Trim('\'');
			}
		}

		private static void Generate(CodeDomProvider languageProvider, StringBuilder codeBuffer, params object[] code)
		{
			// VerbatimOrder keeps the field before the property, in the order they are passed.
			CodeGeneratorOptions options = new CodeGeneratorOptions { BlankLinesBetweenMembers = true, IndentString = "\t", VerbatimOrder = true, BracingStyle = "C" };
			using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
			{
				foreach (object item in code)
				{
					if (item is CodeTypeMember)
						languageProvider.GenerateCodeFromMember((CodeTypeMember)item, writer, options);
					else
						languageProvider.GenerateCodeFromStatement((CodeStatement)item, writer, options);
				}
			}
		}

		/// <summary>
		/// The template gets a field and a read-only property named by the provided model parameter.
		/// </summary>
		protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (IsSupported(directiveName) && languageProvider != null)
			{
				string name = providesArguments[providesModelParameter];
				// The field name is the lowercased provided name plus a suffix: "StateGraph" gives
				// "stategraphPrivateGeneratedLazy". GeneratePostInitializationCode assigns this
				// same name, so both places must lowercase alike.
				CodeMemberField field = new CodeMemberField(typeof(StateGraph), name.ToLower(CultureInfo.InvariantCulture) + "PrivateGeneratedLazy");
				CodeMemberProperty property = new CodeMemberProperty { Name = name, Type = new CodeTypeReference(typeof(StateGraph)), Attributes = MemberAttributes.Private, HasGet = true };
				property.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), field.Name)));
				Generate(languageProvider, codeBuffer, field, property);
			}
		}

		/// <summary>
		/// The template's store gets the domain models of the runtime's and this designer's assemblies.
		/// </summary>
		protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (IsSupported(directiveName) && languageProvider != null)
			{
				// The template's store must register the domain models of these assemblies before
				// the file can be loaded.
				foreach (Type type in new Type[] { typeof(Diagram), typeof(Store), typeof(StateDiagramsDomainModel) })
				{
					Generate(languageProvider, codeBuffer, new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "RegisterAssembly", new CodePrimitiveExpression(type.Assembly.Location))));
				}
			}
		}

		/// <summary>
		/// Loads the model file (and its diagram) into the template's store inside a transaction, then validates it if asked.
		/// </summary>
		protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (!IsSupported(directiveName) || languageProvider == null)
			{
				return;
			}
			string fileName = requiresArguments[requiresFileParameter];
			// Must match the field name built in GenerateTransformCode.
			string prefix = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture);
			CodeExpression helper = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(StateDiagramsSerializationHelper)), "Instance");
			CodeExpression store = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store");
			CodeExpression result = new CodeVariableReferenceExpression(prefix + "SerializationResult");
			CodeExpression transaction = new CodeVariableReferenceExpression(prefix + "Transaction");
			CodeExpression nothing = new CodePrimitiveExpression(null);
			// The diagram file is assumed to be the model file plus ".diagram", so "a.sd" pairs
			// with "a.sd.diagram".
			CodeExpression load = LoadDiagramData
				? new CodeMethodInvokeExpression(helper, "LoadModelAndDiagram", result, store, new CodePrimitiveExpression(fileName), new CodePrimitiveExpression(fileName + ".diagram"), nothing, nothing, nothing)
				: new CodeMethodInvokeExpression(helper, "LoadModel", result, store, new CodePrimitiveExpression(fileName), nothing, nothing, nothing);
			// The second argument to BeginTransaction marks it as a serializing transaction. On a
			// failed result the code throws before Commit, so the finally block disposes an
			// uncommitted transaction.
			CodeStatement[] tryStatements = new CodeStatement[]
			{
				new CodeVariableDeclarationStatement(typeof(SerializationResult), prefix + "SerializationResult", new CodeObjectCreateExpression(typeof(SerializationResult))),
				new CodeAssignStatement(transaction, new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(store, "TransactionManager"), "BeginTransaction", new CodePrimitiveExpression("Load model"), new CodePrimitiveExpression(true))),
				new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), prefix + "PrivateGeneratedLazy"), load),
				new CodeConditionStatement(new CodePropertyReferenceExpression(result, "Failed"), new CodeThrowExceptionStatement(new CodeObjectCreateExpression(typeof(SerializationException), result))),
				new CodeExpressionStatement(new CodeMethodInvokeExpression(transaction, "Commit")),
			};
			// The transaction is still null if BeginTransaction itself threw, hence the check
			// before Dispose.
			CodeStatement dispose = new CodeConditionStatement(new CodeBinaryOperatorExpression(transaction, CodeBinaryOperatorType.IdentityInequality, nothing), new CodeExpressionStatement(new CodeMethodInvokeExpression(transaction, "Dispose")));
			List<object> code = new List<object>
			{
				new CodeVariableDeclarationStatement(typeof(Transaction), prefix + "Transaction", nothing),
				new CodeTryCatchFinallyStatement(tryStatements, new CodeCatchClause[0], new CodeStatement[] { dispose }),
			};
			string validation = requiresArguments[requiresValidationParameter];
			// Validation runs only after the load transaction has been closed, and only when a
			// category string was given.
			if (!string.IsNullOrEmpty(validation))
			{
				code.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ValidateLoadedModel", new CodePrimitiveExpression(validation), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Host"))));
			}
			Generate(languageProvider, codeBuffer, code.ToArray());
		}

		public override string[] GetImportsForProcessingRun()
		{
			// The base may return null, which is treated as no imports; the same holds for
			// references below.
			List<string> imports = new List<string>(base.GetImportsForProcessingRun() ?? new string[0]);
			imports.Add(typeof(StateGraph).Namespace);
			imports.Add("System.Collections.Generic");
			return imports.ToArray();
		}

		public override string[] GetReferencesForProcessingRun()
		{
			List<string> references = new List<string>(base.GetReferencesForProcessingRun() ?? new string[0]);
			// Generated code is compiled against this assembly and the modeling runtime assemblies
			// it registers.
			references.Add(this.GetType().Assembly.Location);
			references.Add(typeof(Diagram).Assembly.Location);
			references.Add(typeof(Store).Assembly.Location);
			return references.ToArray();
		}
	}
}
