using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("VELVENEX.Editor.SpellCheck")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("Sample Vendor Inc.")]
[assembly: AssemblyProduct("VELVENEX.Editor.SpellCheck")]
[assembly: AssemblyCopyright("Copyright © Sample Vendor Inc. 2011")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("1a376c3f-bd0c-4de0-a93f-793cd9bed578")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("2.1.0.22")]
[assembly: AssemblyFileVersion("2.1.0.22")]
