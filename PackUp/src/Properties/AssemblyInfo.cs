using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("PackUp")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Bravevia.Tests")]
