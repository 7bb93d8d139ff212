using System.Runtime.CompilerServices;

// WaterJetControls (074) implements the internal ILaserElement that is built here.
[assembly: InternalsVisibleTo("WaterJetControls")]
