namespace NcConfig
{
	/// <summary>
	/// 控制器类别
	/// </summary>
	public enum ControllerCategory
	{
		/// <summary>
		/// No member is 0, so a default ControllerCategory matches no named category.
		/// </summary>
		CONTROLLER = 1,
		BOARDCARD =2,
		PANEL = 3,
		PS2PANEL = 4
	}

	/// <summary>
	/// 端口类型
	/// </summary>
	public enum PortType
	{
		Invalid,
		Input,
		Output,
		InputAnalog,
		OutputAnalog,
	}

	/// <summary>
	/// 逻辑端口接口, IO与IOGroup共有的部分
	/// </summary>
	public interface ILogicalPortNode
	{
		MappingPort MappingPort { get; }
		string LogicalPort { get; }
		string Desc { get; }
		string DisplayName { get; }
		NcConfig.PortType PortType{ get;}
		string Pinyin { get;}
		string SortDescription { get; }
		bool IsExpanded { get;set;}
		bool IsSystemPort { get;}
	}

	/// <summary>
	/// 总线的类型
	/// </summary>
	public enum BusType
	{
		NonBus,
		Bus,
	}


	/// <summary>
	/// 总线连接
	/// </summary>
	public enum BusLink
	{
	    /// <summary>
	    /// 未连接
	    /// </summary>
	    None = 0,
	    /// <summary>
	    /// 总线0
	    /// </summary>
	    Bus0 = 1,
	    /// <summary>
	    /// 总线1
	    /// </summary>
	    Bus1 = 2,
	}
    
    /// <summary>
    /// 操作类型 ， 枚举型，add , rep,remove
    /// </summary>
    [System.Flags]
    public enum OperatorType
    {
    	/// <summary>
    	/// Invalid is 0, so an unset OperatorType reads as Invalid and HasFlag(Invalid) is true for
    	/// every value.
    	/// </summary>
    	Invalid = 0,
        Add = 1,
        Remove = 2,
        Replace = 3,
        /// <summary>
        /// Move has the same value as Replace, so the two cannot be told apart once stored, and
        /// both equal Add | Remove under Flags.
        /// </summary>
        Move = 3
    }
    
    /// <summary>
    /// 保护类型
    /// </summary>
    public enum ProtectionType
    {
    	/// <summary>
    	/// None is -1, so an unset ProtectionType defaults to Hold, not None.
    	/// </summary>
    	None = -1,
    	Hold = 0,
    	Open = 1,
    	Close = 2,
    	Follow = 3,
    	RFollow = 4
    }
    
    /// <summary>
    /// 映射关系变更类型
    /// </summary>
    public enum MappingChangedType
    {
    	/// <summary>
    	/// 逻辑端口变更
    	/// </summary>
    	LogicPortChanged,
    	/// <summary>
    	/// 物理端口变更
    	/// </summary>
    	PhysicalPortChanged,
    	/// <summary>
    	/// 删除端口映射
    	/// </summary>
    	DeletePortMapping,
    	/// <summary>
    	/// 增加端口映射
    	/// </summary>
    	AddPortMapping
    }
}
