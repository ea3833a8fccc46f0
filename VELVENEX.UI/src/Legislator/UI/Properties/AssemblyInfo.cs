using System.Reflection;
using System.Runtime.CompilerServices;

// The product name chooses the configuration (Legislator\Legislator.Data.conf) and names the program in its messages.
[assembly: AssemblyTitle("Legislator")]
[assembly: AssemblyProduct("Legislator")]
[assembly: InternalsVisibleTo("Tests")]
