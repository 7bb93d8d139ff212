using System.Runtime.CompilerServices;

// The mpr translator builds on this part's panel model, technologies and helpers.
[assembly: InternalsVisibleTo("MidaRel.MprTranslator")]
