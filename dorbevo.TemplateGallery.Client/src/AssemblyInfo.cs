#region Using Directives

using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;

#endregion

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
#if !DEBUG
[assembly : AssemblyTitle( "dorbevo Template Gallery" )]
[assembly : AssemblyDescription( "dorbevo Template Gallery" )]
[assembly : AssemblyConfiguration( "" )]
[assembly : AssemblyCompany( "dorbevo software solutions" )]
[assembly : AssemblyProduct( "dorbevo Template Gallery" )]
[assembly : AssemblyCopyright( "dorbevo software solutions" )]
[assembly : AssemblyTrademark( "dorbevo software solutions" )]
[assembly : AssemblyCulture( "" )]

[assembly : ObfuscateAssembly( false )]
#else

[assembly : AssemblyTitle( "dorbevo Template Gallery (Debug)" )]
[assembly : AssemblyDescription( "dorbevo Template Gallery (Debug)" )]
[assembly : AssemblyConfiguration( "" )]
[assembly : AssemblyCompany( "dorbevo software solutions" )]
[assembly : AssemblyProduct( "dorbevo Template Gallery (Debug)" )]
[assembly : AssemblyCopyright( "dorbevo software solutions" )]
[assembly : AssemblyTrademark( "" )]
[assembly : AssemblyCulture( "" )]

[assembly : ObfuscateAssembly( true )]
#endif

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly : ComVisible( false )]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly : AssemblyVersion( "1.0.0.0" )]

[assembly : CLSCompliant( true )]
