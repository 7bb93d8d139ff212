using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Bravevia.Tests")]
