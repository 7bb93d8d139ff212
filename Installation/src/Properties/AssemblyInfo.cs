using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Installation")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Bravevia.Tests")]
