namespace Diagnosis
{
	/// <summary>
	/// 分析完成状态
	/// </summary>
	public enum AnalysisStatus
	{
		/// <summary>
		/// 任务正在等待
		/// </summary>
		Waiting = 0,
		/// <summary>
		/// 任务正在运行
		/// </summary>
		Ongoing,
		/// <summary>
		/// 任务已经结束
		/// </summary>
		Completed
	}
}
