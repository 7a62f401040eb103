using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.TextTemplating;

namespace dorbevo.Modelling.UseCases
{
  /// <summary>
  /// A custom directive processor.
  /// </summary>
  public class DorbevoUseCaseDiagramDirectiveProcessorBase : RequiresProvidesDirectiveProcessor
  {
    /// <summary>
    /// A friendly name (such as "This processor's name").
    /// </summary>
    public const string DorbevoUseCaseDiagramDirectiveProcessorName = "DorbevoUseCaseDiagramDirectiveProcessor";

    /// <summary>
    /// The name of the 'file' parameter.
    /// </summary>
    private const string requiresFileParameter = "FileName";
    /// <summary>
    /// Optional argument; an empty value means no validation call is emitted into the generated
    /// template.
    /// </summary>
    private const string requiresValidationParameter = "Validation";

    /// <summary>
    /// The name of the 'model' parameter
    /// </summary>
    private const string providesModelParameter = "UseCaseModel";
    /// <summary>
    /// Used only when the template does not rename the provided model property; the name chosen
    /// there also prefixes the generated field, transaction and result variable names.
    /// </summary>
    private const string defaultProvidesModelParameter = "UseCaseModel";
    /// <summary>
    /// The name of the directive that's supported.
    /// </summary>
    private const string supportedDirectiveName = "DorbevoUseCaseDiagram";

    /// <summary>
    /// A 'seen this' flag used along with the Generate[...] methods.
    /// </summary>
    private bool oneTimeCodeGenerated;

    /// <summary>
    /// Initialises an instance of the class.
    /// </summary>
    public DorbevoUseCaseDiagramDirectiveProcessorBase()
    {
    }

    /// <summary>
    /// A friendly name for the processor.
    /// </summary>
    protected override string FriendlyName => DorbevoUseCaseDiagramDirectiveProcessorName;

    /// <summary>
    /// Has the processor been triggered for the specified directive?
    /// </summary>
    public override bool IsDirectiveSupported(string directiveName)
    {
      // Directive names match case-insensitively, so "dorbevousecasediagram" is handled the same
      // as "DorbevoUseCaseDiagram".
      return StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
    }

    /// <summary>
    /// Sets default values for the specified directive's arguments (if necessary).
    /// </summary>
    protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
    {
      if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
      {
        // A null default marks FileName as required, so the host reports a template that omits it
        // instead of calling this processor.
        if (!requiresDictionary.ContainsKey(requiresFileParameter)) requiresDictionary[requiresFileParameter] = null;
        // An empty default makes Validation optional; GeneratePostInitializationCode treats empty
        // as "do not validate".
        if (!requiresDictionary.ContainsKey(requiresValidationParameter)) requiresDictionary[requiresValidationParameter] = "";
      }
    }

    /// <summary>
    /// Sets default values for the specified directive's arguments (if necessary).
    /// </summary>
    protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
    {
      if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
      {
        // With the default, the template gets a property named UseCaseModel backed by the field
        // "usecasemodelPrivateGeneratedLazy".
        if (!providesDictionary.ContainsKey(providesModelParameter)) providesDictionary[providesModelParameter] = defaultProvidesModelParameter;
      }
    }

    /// <summary>
    /// Generate any output that goes in the transform method - which is the body of the generated method used
    /// to execute the template. For example, this could create methods and properties on the template class.
    /// </summary>
    protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
    {
      if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
      {
        if (languageProvider != null)
        {
          CodeMemberField backField = new CodeMemberField();
          // Lower-casing the provided name keeps the field distinct from the property;
          // "UseCaseModel" gives "usecasemodelPrivateGeneratedLazy".
          // GeneratePostInitializationCode builds the same name to assign this field, so both must
          // change together.
          backField.Name = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "PrivateGeneratedLazy";
          backField.Type = new CodeTypeReference(typeof(UseCaseModel));
          backField.Attributes = MemberAttributes.Private;

          CodeMemberProperty getter = new CodeMemberProperty();
          getter.Name = providesArguments[providesModelParameter];
          getter.Type = new CodeTypeReference(typeof(UseCaseModel));
          getter.Attributes = MemberAttributes.Private;
          getter.HasSet = false;
          getter.HasGet = true;
          // The getter only returns the field; the field is filled by the statements emitted in
          // GeneratePostInitializationCode.
          getter.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), backField.Name)));

          // Stays null when the helper was already emitted or the template file is absent, and
          // then only the field and property are written.
          CodeMemberMethod m = null;
          // If the template file exists, we want to generate a helper method once
          if (!oneTimeCodeGenerated && File.Exists(this.Host.TemplateFile))
          {
            // Emitted at most once per processor instance, because a template using the directive
            // several times would otherwise declare GrabModelFromFile twice and fail to compile.
            m = new CodeMemberMethod();
            m.Name = "GrabModelFromFile";
            m.ReturnType = new CodeTypeReference(typeof(string));
            m.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "requestedFileRelativeToTemplate"));
            m.Attributes = MemberAttributes.Public;

            // Requested file to load
            CodeVariableDeclarationStatement requestedFileStatement = new CodeVariableDeclarationStatement(typeof(string), "requestedFile", new CodePrimitiveExpression(requiresArguments[requiresFileParameter]));
            m.Statements.Add(requestedFileStatement);
            // Template file to load
            CodeVariableDeclarationStatement templateFileStatement = new CodeVariableDeclarationStatement(typeof(string), "templateFile", new CodePrimitiveExpression(this.Host.TemplateFile));
            m.Statements.Add(templateFileStatement);

            // Helper method - merge
            CodeMethodInvokeExpression mergeMethodInvocation =
              new CodeMethodInvokeExpression(
                new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(typeof(Path).FullName), "Combine"),
                new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(typeof(Path).FullName), "GetDirectoryName"), new CodeVariableReferenceExpression("templateFile")),
                new CodeVariableReferenceExpression("requestedFileRelativeToTemplate"));

            CodeMethodReturnStatement returnStatement = new CodeMethodReturnStatement(mergeMethodInvocation);
            m.Statements.Add(returnStatement);
          }

          CodeGeneratorOptions options = new CodeGeneratorOptions();
          options.BlankLinesBetweenMembers = true;
          options.IndentString = "\t";
          // VerbatimOrder keeps members in the order they are written, so the field precedes the
          // property that reads it.
          options.VerbatimOrder = true;
          options.BracingStyle = "C";
          // Generate the methods from their CodeDOM 
          using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
          {
            languageProvider.GenerateCodeFromMember(backField, writer, options);
            languageProvider.GenerateCodeFromMember(getter, writer, options);
            if (m != null)
            {
              languageProvider.GenerateCodeFromMember(m, writer, options);
            }
          }

          // Set even when no helper was emitted, so a later directive in the same run will not
          // emit it either.
          oneTimeCodeGenerated = true;
        }
      }
    }

    /// <summary>
    /// Generate any initialisation code to be put in the constructor.
    /// </summary>
    protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
    {
      if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
      {
        if (languageProvider != null)
        {
          // Each assembly location is emitted as a string passed to RegisterAssembly in
          // the template's constructor code.
          string[] requiredAssemblies = new string[] { typeof(Microsoft.VisualStudio.Modeling.Diagrams.Diagram).Assembly.Location, typeof(Microsoft.VisualStudio.Modeling.Store).Assembly.Location, typeof(UseCasesDomainModel).Assembly.Location };
          using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
          {
            foreach (string assembly in requiredAssemblies)
            {
              CodeExpressionStatement expressionStatement = new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeThisReferenceExpression(), "RegisterAssembly"), new CodePrimitiveExpression(assembly)));
              languageProvider.GenerateCodeFromStatement(expressionStatement, writer, null);
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether or not we should try to load all the diagram data.
    /// </summary>
    /// <value>
    /// <see langword="false"/> if we don't want to automatically load all the diagram data; otherwise <see langword="true"/>.
    /// </value>
    virtual protected bool LoadDiagramData
    {
      // The base class loads the model file alone; DorbevoUseCaseDiagramDirectiveProcessor
      // overrides this to load the diagram as well.
      get { return false; }
    }

    /// <summary>
    /// Load the model file.
    /// </summary>
    protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
    {
      if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
      {
        string fileName = requiresArguments[requiresFileParameter];

        // We can't apply the encoding properly when we cannot read the file,
        // so we skip it if that happens because an exception can be thrown when generating code otherwise.
        if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
        {
          // The generated output takes the encoding of the model file; File.Exists is checked
          // first because EncodingHelper needs a readable file.
          this.Host.SetOutputEncoding(EncodingHelper.GetEncoding(fileName), false);
        }

        if (languageProvider != null)
        {
          string tempStoreVariableName;

          CodeMethodInvokeExpression modificationExpression;

          // Transaction used while loading the model
          string transactionVariableName = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Transaction";
          // Declared outside the try block and initialised to null, so the finally clause can test
          // and dispose it even when BeginTransaction itself throws.
          CodeVariableDeclarationStatement transactionVariableStatement = new CodeVariableDeclarationStatement(new CodeTypeReference(typeof(Transaction)), transactionVariableName, new CodePrimitiveExpression(null));
          CodeStatement disposeTransactionStatement = new CodeConditionStatement(
            new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression(transactionVariableName), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)),
            new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionVariableName), "Dispose")));

          // Result of model loading
          string serializationResultVariableName = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "SerializationResult";
          CodeVariableDeclarationStatement serializationResultStatement = (new CodeVariableDeclarationStatement(
            new CodeTypeReference(typeof(SerializationResult)),
            serializationResultVariableName,
            new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationResult)))));

          // Load diagram data
          CodeMethodInvokeExpression loadDiagramDataExpression = null;
          CodeVariableDeclarationStatement loadDiagramDataLocationVariable = null;
          CodeAssignStatement loadDiagramDataLocationAssign = null;
          if (LoadDiagramData)
          {
            // Local name for the diagram file path; "UseCaseModel" gives "usecasemodelTempStore".
            tempStoreVariableName = (providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "TempStore");

            // Load diagram data
            loadDiagramDataExpression = (new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(typeof(PresentationDomainModelSerializer)), "LoadModel"), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store")));
            loadDiagramDataLocationVariable = (new CodeVariableDeclarationStatement(new CodeTypeReference(typeof(string)), tempStoreVariableName));
            loadDiagramDataLocationAssign = (new CodeAssignStatement(
            new CodeVariableReferenceExpression(tempStoreVariableName),
            new CodeBinaryOperatorExpression(
            new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
            CodeBinaryOperatorType.Add,
            new CodePrimitiveExpression("Diagram"))
            ));
            // The diagram path is the model path with "Diagram" appended, for example "model.uc"
            // becomes "model.ucDiagram".
            modificationExpression = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(UseCasesSerializationHelper)), "Instance"), "LoadModelAndDiagram"), new CodeVariableReferenceExpression(serializationResultVariableName), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), new CodeVariableReferenceExpression(tempStoreVariableName), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null));
          }
          else
          {
            // Without diagram data only the model is read into the template's Store.
            modificationExpression = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(UseCasesSerializationHelper)), "Instance"), "LoadModel"), new CodeVariableReferenceExpression(serializationResultVariableName), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null));
          }

          // Assign the model field here
          CodeAssignStatement assignStatement = new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "PrivateGeneratedLazy"), modificationExpression);

          string transactionName = "Load model";
          CodeAssignStatement beginTransactionStatement = new CodeAssignStatement(
            new CodeVariableReferenceExpression(transactionVariableName),
            new CodeMethodInvokeExpression(
              new CodePropertyReferenceExpression(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), "TransactionManager"),
              "BeginTransaction",
              new CodePrimitiveExpression(transactionName),
              new CodePrimitiveExpression(true)));
          // Order matters: the result object exists before loading, the transaction opens before
          // the model is read, and Commit runs only after the Failed check, so a failed load
          // throws and the transaction is disposed without committing.
          List<CodeStatement> tryStatements = new List<CodeStatement>();
          tryStatements.Add(serializationResultStatement);
          tryStatements.Add(beginTransactionStatement);
          tryStatements.Add(assignStatement);
          CodeConditionStatement checkSerializationResultCondition = new CodeConditionStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(serializationResultVariableName), "Failed"), new CodeThrowExceptionStatement(new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationException)), new CodeVariableReferenceExpression(serializationResultVariableName))));
          tryStatements.Add(checkSerializationResultCondition);
          tryStatements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionVariableName), "Commit")));
          // Statement to start the transaction and surround the load in a try/finally
          CodeTryCatchFinallyStatement modelLoadingStatement = new CodeTryCatchFinallyStatement(tryStatements.ToArray(), new CodeCatchClause[] { },
                                                                                                 new CodeStatement[] 
                                                                                                                { 
                                                                                                                  disposeTransactionStatement
                                                                                                                }
                                                                                                 );

          // If we have a 'validation' requirement, then we need to invoke a validation of the modelfile
          string requiresValidation = requiresArguments[requiresValidationParameter];
          CodeMethodInvokeExpression modelValidation = null;
          // Validation runs after the try/finally, so it only sees a model whose load completed
          // and committed.
          if (!string.IsNullOrEmpty(requiresValidation))
          {
            modelValidation = new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ValidateLoadedModel", new CodePrimitiveExpression(requiresValidation), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Host"));
          }

          // The statements in this method will be placed in the "Initialize()" method.
          CodeGeneratorOptions options = new CodeGeneratorOptions();
          options.BlankLinesBetweenMembers = true;
          options.IndentString = "\t";
          options.VerbatimOrder = true;
          options.BracingStyle = "C";
          // Generate the methods from their CodeDOM 
          using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
          {
            // PresentationDomainModelSerializer.LoadModel runs on the Store before anything else
            // in the generated initialisation code.
            if (loadDiagramDataExpression != null)
            {
              languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(loadDiagramDataExpression), writer, options);
            }
            if (loadDiagramDataLocationVariable != null)
            {
              languageProvider.GenerateCodeFromStatement(loadDiagramDataLocationVariable, writer, options);
              languageProvider.GenerateCodeFromStatement(loadDiagramDataLocationAssign, writer, options);
            }
            languageProvider.GenerateCodeFromStatement(transactionVariableStatement, writer, options);
            languageProvider.GenerateCodeFromStatement(modelLoadingStatement, writer, options);
            if (modelValidation != null)
            {
              languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(modelValidation), writer, options);
            }
          }
        }
      }
    }

    /// <summary>
    /// This gives the processor a chance to make some arguments more usable, 
    /// such as an argument which may be a file but can be relative so is better resolved by the host.
    /// </summary>
    protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
    {
      if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
      {
        // The file argument is resolved by the host here, so the later code generation steps
        // receive the resolved path, such as a path relative to the template.
        requiresArguments[requiresFileParameter] = Host.ResolvePath(requiresArguments[requiresFileParameter].TrimStart('=').Trim('\''));
        requiresArguments[requiresValidationParameter] = requiresArguments[requiresValidationParameter].TrimStart('=').Trim('\'');
        providesArguments[providesModelParameter] = providesArguments[providesModelParameter].TrimStart('=').Trim('\'');
      }
    }

    /// <summary>
    /// Provides a list of fully qualified import names for the generated class.
    /// The imports must be the same across the whole class.
    /// </summary>
    /// <returns>A string array containing the fully qualified import names for the class.</returns>
    public override string[] GetImportsForProcessingRun()
    {
      // Get the list of imports for this run (none at the processor level).
      string[] baseImports = base.GetImportsForProcessingRun() ?? new string[0];

      // Add the namespaces we need for the template class to use.
      List<string> imports = new List<string>(baseImports);
      imports.Add(typeof(Path).Namespace);
      imports.Add(typeof(UseCasesSerializationHelper).Namespace);
      // Added as a literal because no type from System.Collections.Generic is used here to take
      // the namespace from.
      imports.Add("System.Collections.Generic");
      return imports.ToArray();
    }

    /// <summary>
    /// Provides a list of fully qualified assembly references required for the generated class.
    /// This is processor wide, so assumes all templates will require them.
    /// </summary>
    /// <returns>A string array containing the fully qualified assembly locations.</returns>
    public override string[] GetReferencesForProcessingRun()
    {
      // Get the list of assembly references for this run (none at the processor level).
      string[] baseReferences = base.GetReferencesForProcessingRun() ?? new string[0];

      // Provide the assembly references required by the processor/templates.
      List<string> references = new List<string>(baseReferences);
      // This assembly provides UseCaseModel and UseCasesSerializationHelper, both named in the
      // generated code, so the template must reference it.
      references.Add(this.GetType().Assembly.Location);
      references.Add(typeof(Diagram).Assembly.Location);
      references.Add(typeof(Store).Assembly.Location);
      return references.ToArray();
    }
  }
}
