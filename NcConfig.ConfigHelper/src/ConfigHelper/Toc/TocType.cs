namespace NcConfig.ConfigHelper.Toc
{
	/// <summary>
	/// Where a toc (configuration package) comes from and what may be done with it. TocService sets
	/// the layer kinds (Boot, Default, OEMModify, OEMNew); the tree commands test the package kinds
	/// (machine, function, custom and user packages, the user's records).
	/// </summary>
	public enum TocType
	{
		/// <summary>In the Tocs folder beside the boot folder.</summary>
		Boot,
		/// <summary>In the factory default configuration.</summary>
		Default,
		/// <summary>An OEM copy of a Boot or Default package.</summary>
		OEMModify,
		/// <summary>A package that only the OEM layer has.</summary>
		OEMNew,
		MachineToc,
		FunctionToc,
		CustomToc,
		Usertoc,
		User,
		MyRecord
	}
}
