using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("dorbevo.Modelling.ClassDiagrams.DslPackage.10")]
