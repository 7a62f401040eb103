using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.TextTemplating;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Directive processor giving text templates access to an activity model:
	/// &lt;#@ DorbevoActivityDiagram processor="DorbevoActivityDiagramDirectiveProcessor" requires="fileName='x.taact'" #&gt;
	/// provides a property FlowGraph (the model root, loaded on first use).
	/// </summary>
	public sealed class DorbevoActivityDiagramDirectiveProcessor : RequiresProvidesDirectiveProcessor
	{
		public const string DorbevoActivityDiagramDirectiveProcessorName = "DorbevoActivityDiagramDirectiveProcessor";
		private const string supportedDirectiveName = "DorbevoActivityDiagram";
		private const string requiresFileParameter = "FileName";
		private const string providesModelParameter = "FlowGraph";

		protected override string FriendlyName
		{
			get { return DorbevoActivityDiagramDirectiveProcessorName; }
		}

		public override bool IsDirectiveSupported(string directiveName)
		{
			// Matched case-insensitively, so any casing of DorbevoActivityDiagram is handled.
			return StringComparer.OrdinalIgnoreCase.Equals(directiveName, supportedDirectiveName);
		}

		protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
		{
			// The engine may have filled the dictionary from the directive's arguments already.
			if (!requiresDictionary.ContainsKey(requiresFileParameter))
				requiresDictionary[requiresFileParameter] = null;
		}

		protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
		{
			// By default the property is named FlowGraph, unless the directive's provides argument
			// names another.
			if (!providesDictionary.ContainsKey(providesModelParameter))
				providesDictionary[providesModelParameter] = providesModelParameter;
		}

		protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			// The value is written FileName='x.taact'; the engine may hand it on with the '=' and the quotes.
			requiresArguments[requiresFileParameter] = this.Host.ResolvePath(requiresArguments[requiresFileParameter].TrimStart('=').Trim('\''));
			providesArguments[providesModelParameter] = providesArguments[providesModelParameter].TrimStart('=').Trim('\'');
		}

		protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			string name = providesArguments[providesModelParameter];
			// The field is the lower-cased property name plus Value. Example: FlowGraph gives
			// flowgraphValue.
			string field = name.ToLower(CultureInfo.InvariantCulture) + "Value";
			// Braces are doubled for AppendFormat. The path goes into a verbatim string, so only
			// its double quotes need doubling. Each template instance loads the model in its own
			// store on first read, and a failed load throws with the path as the message.
			codeBuffer.AppendFormat(CultureInfo.InvariantCulture, @"
private global::dorbevo.Modelling.ActivityDiagram.FlowGraph {0};
private global::dorbevo.Modelling.ActivityDiagram.FlowGraph {1}
{{
	get
	{{
		if ({0} == null)
		{{
			global::Microsoft.VisualStudio.Modeling.Store store = new global::Microsoft.VisualStudio.Modeling.Store(typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel), typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel));
			global::Microsoft.VisualStudio.Modeling.SerializationResult result = new global::Microsoft.VisualStudio.Modeling.SerializationResult();
			using (global::Microsoft.VisualStudio.Modeling.Transaction t = store.TransactionManager.BeginTransaction(""Load model"", true))
			{{
				{0} = global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationHelper.Instance.LoadModel(result, store, @""{2}"", null, null, null);
				if (result.Failed) throw new global::System.InvalidOperationException(@""{2}"");
				t.Commit();
			}}
		}}
		return {0};
	}}
}}
", field, name, requiresArguments[requiresFileParameter].Replace("\"", "\"\""));
		}

		protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
		}

		protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
		}

		public override string[] GetReferencesForProcessingRun()
		{
			// The template is compiled against the domain model's assembly and the modeling
			// store's assembly.
			return new[] { typeof(ActivityDomainModel).Assembly.Location, typeof(Store).Assembly.Location };
		}
	}
}
