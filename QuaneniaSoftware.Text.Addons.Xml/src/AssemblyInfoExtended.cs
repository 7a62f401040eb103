[assembly: System.CLSCompliant(false)]
[assembly: System.Resources.NeutralResourcesLanguage("en-US")]
