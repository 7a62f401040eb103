using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Implementation;
using Support;

namespace QuaneniaSoftware.Text.Languages.PowerShell
{
	/// <summary>Represents a <see cref="ISyntaxLanguage">ISyntaxLanguage</see> implementation for PowerShell.</summary>
	/// <preliminary />
	[global::System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class PowerShellSyntaxLanguage : SyntaxLanguage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PowerShellSyntaxLanguage"/> class.
		/// </summary>
		public PowerShellSyntaxLanguage() : base(StringResolver.ResolveString(911))
		{
			// Types are registered before the lexer and tagger are built, so both receive a
			// provider whose classification types already exist in the registry.
			var classificationTypeProvider = new PowerShellClassificationTypeProvider();
			classificationTypeProvider.RegisterAll();
			
			// Register services
			this.RegisterService<ILexer>(new PowerShellLexer(classificationTypeProvider));
			// The tagger provider is registered under its concrete type rather than an interface
			// key, so it is looked up by that exact type.
			this.RegisterService<PowerShellTokenTaggerProvider>(new PowerShellTokenTaggerProvider(classificationTypeProvider));
			this.RegisterService<IExampleTextProvider>(new PowerShellExampleTextProvider());
		}
	}
}
