namespace NcConfig.ConfigHelper.Toc
{
	/// <summary>
	/// The toc browser (registered with SD.AddService): RefreshSolution rescans the toc packages
	/// and rebuilds the tree after the files on disk changed.
	/// </summary>
	public interface ISolutionService
	{
		void RefreshSolution();
	}
}
