/*
 * Links one configured device to two accessors, a CNC-side accessor shared through the owner and a
 * Modbus TCP peripheral accessor, and keeps their values in sync. Start loads the device entry and
 * creates a single-thread scheduler, builds both key dictionaries and cuts them down to shared
 * keys, starts the CNC side and then the peripheral side, and only then subscribes to the owner's
 * cache-refresh tick. On each tick with no fault flags set, every cached item is queued at Low
 * priority; changed values are copied from the item's monitor source to the other side, with type
 * conversion. Keyed reads and writes, sync and async, run as scheduler tasks at RealTime or High
 * priority. Stop unsubscribes, stops both accessors, clears the shared state and cancels the
 * token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Bravevia.Phoenix.CommunicationDevice.CmtCore;

namespace Bravevia.Phoenix.CommunicationDevice
{


	/// <summary>
	/// CMT设备的通信实例 , 是面向每个设备的
	/// 1.会接收/使用一些全局时钟
	/// 2.具有工控设备的访问能力
	/// </summary>
	internal class CdmDeviceImp : IAccessByKey
	{
		/// <summary>
		/// 指定CdmConfig.cfg的文件夹为key,如果存在名字为key的文件夹，表示找到
		/// </summary>
		public readonly String CdmDictDirName = "CdmDictDir";

		public String Protocol { get; private set; }

		public String CncAddressAccessDll { get; private set; }

		#region 对象引用

		/// <summary>
		/// 引用包含引用当前CdmDeviceImp的上级对象
		/// </summary>
		public CdmDeviceManager Owner { get; internal set; }

		/// <summary>
		/// _cnc is taken from the owner and shared, while _peripheral is created per device in
		/// InitAccessInstance. Both stay null until Start and are set back to null by Stop.
		/// </summary>
		ICncInCmt _cnc;
		IPeripheralInCmt _peripheral;

		/// <summary>
		/// Holds the ErrorStatus seen at the previous tick, so a warning is logged only when the
		/// status changes and not on every tick.
		/// </summary>
		EnumDeviceError _prevErrorStatus;

		/// <summary>
		/// Set before any initialization runs, so later Start calls return true even if an earlier
		/// Start failed partway. Only Stop clears it.
		/// </summary>
		Boolean _Started = false;

		CdmDeviceConfigItem _devCfg = null;

		#endregion

		#region 数据属性
		/// <summary>
		/// 附加在CMT的设备的名称，通过_devCfg.Key对应
		/// </summary>
		public String Name { get; }

		/// <summary>
		/// After InitDictConfig, _cncDict and _peripheralDict hold the same key set. _cacheArr
		/// keeps the last synced source-side value for each monitored key.
		/// </summary>
		Dictionary<String, CncDictConfig.Item> _cncDict;
		Dictionary<String, IDictConfigItem> _peripheralDict;
		Dictionary<String, CncCachedItem> _cacheArr;

		#endregion

		/// <summary>
		/// 连接错误状态，根据访问CNC, 外设的情况，会变化
		/// </summary>
		public EnumDeviceError ErrorStatus { get; private set; }

		public String LastError { get; private set; }

		/// <summary>
		/// Refresh work and keyed access are queued here by priority. The token from _cts is handed
		/// to those tasks so Stop can cancel them.
		/// </summary>
		SchedulerUseOneThread _scheduler;
		CancellationTokenSource _cts;

		public CdmDeviceImp(CdmDeviceManager owner, String cmtDeviceName)
		{
			this.Owner = owner;
			this.Name = cmtDeviceName;
		}

		/// <summary>
		/// A new CancellationTokenSource is made on each Start, so a token cancelled by an earlier
		/// Stop is not reused.
		/// </summary>
		void InitConfig()
		{
			_cts = new CancellationTokenSource();

			// Single throws when no device entry, or more than one, has a Key equal to Name.
			_devCfg = this.Owner.Cfg.DeviceArr.Single(x => x.Key == this.Name);

			_scheduler = new SchedulerUseOneThread(_cts.Token, _devCfg.SchedulerLowTaskRate);
			_scheduler.EventErrorStatusChange += _scheduler_EventErrorStatusChange;
		}

		/// <summary>
		/// Only the SchedulerFault bit is toggled here, so CNC and peripheral fault bits are left
		/// as they are.
		/// </summary>
		private void _scheduler_EventErrorStatusChange(Boolean isSchedulerErr)
		{
			if (isSchedulerErr)
			{
				this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.SchedulerFault);
			}
			else
			{
				this.ErrorStatus = this.ErrorStatus.Unset(EnumDeviceError.SchedulerFault);
			}
		}


		/// <summary>
		/// 根据Cfg，初始化符合接口规范的工控访问工具实例
		/// </summary>
		void InitAccessInstance()
		{
			// The peripheral accessor is always a Modbus TCP master, whatever the device
			// configuration says.
			_peripheral = new ModbusTcpMaster.ModbusTcpMasterImp();
			_cnc = this.Owner.CncInCmt;
		}

		/// <summary>
		/// 数据状态有如下5种
		/// Cfg:配置文件中存储的配置信息
		/// CncKey:CNC-Key的清单
		/// Peripheral-Key:Peripher的Key的清单
		/// CmtInner:本体的对象 ,  一般用于递归组装子节点
		/// 本体协调:需要先初始化Cnc与Peripheral, 再投射到本体
		/// </summary>
		private void InitDictConfig()
		{
			// Dictionary file names from the configuration are resolved under
			// ConfigDir/CdmDictDir.
			String cmtDictDir = Path.Combine(this.Owner.ConfigDir, CdmDictDirName);

			// 加载并存储Peripheral的词典对象
			var peripheralDictPathArr = _devCfg.Peripheral.DictConfigArr.Select(x => Path.Combine(cmtDictDir, x)).ToList();
			var queryPeripheral = _peripheral.LoadDictConfig(peripheralDictPathArr);
			// ToDictionary throws if the peripheral loader returns two items with the same Key.
			_peripheralDict = queryPeripheral.ToDictionary(x => x.Key);

			// 加载并存储CNC侧词典对象
			_cncDict = new Dictionary<string, CncDictConfig.Item>();

			foreach (String fileName in _devCfg.CncDictConfigArr)
			{
				var cncCfgCdmParam = CmtCoreHelper.ReadConfig<CncDictConfig>(Path.Combine(cmtDictDir, fileName));

				foreach (var one in cncCfgCdmParam.ItemArr)
				{
					// Dictionary.Add throws on a key that appears twice, even when the two entries
					// come from different CNC dictionary files.
					_cncDict.Add(one.Key, one);
				}
			}

			// 加载交集，缓存双侧字典对象
			var commonKeys = _cncDict.Keys.Intersect(_peripheralDict.Keys).ToList();

			// Only keys known to both sides are kept. For example, CNC keys {A,B,C} and peripheral
			// keys {B,C,D} leave both dictionaries holding {B,C}. Later lookups index both
			// dictionaries with the same key and rely on this.
			_cncDict = _cncDict.Where(pair => commonKeys.Contains(pair.Key)).ToDictionary(pair => pair.Key, pair => pair.Value);
			_peripheralDict = _peripheralDict.Where(pair => commonKeys.Contains(pair.Key)).ToDictionary(pair => pair.Key, pair => pair.Value);

			// 缓存数组初始化
			_cacheArr = _cncDict.Values
				.Where(x => x.MonitorDataSource != EnumMonitorDataSource.None)
				.Where(x => !String.IsNullOrWhiteSpace(x.PhoenixAddress))
				.ToDictionary(x => x.Key, x =>
				{
					// Items are cached only if their MonitorDataSource is not None and their
					// PhoenixAddress is not blank. Each item stores the type info of both sides so
					// UpdateCache need not look it up again.
					var key = x.Key;
					var Cnc = DictItemDataTypeInfoHelper.GetDataTypeInfo(_cncDict[key]);
					var Per = DictItemDataTypeInfoHelper.GetDataTypeInfo(_peripheralDict[key]);

					var accessKeyInfo = new CncCachedItem(x, Cnc, Per);
					return accessKeyInfo;
				});

			CdmLogger.Inner(String.Format("{0}: _peripheralDict.Count:{1} _cncDict.Count:{2} _cacheArr.Count:{3}", this.Name, _peripheralDict.Count, _cncDict.Count, _cacheArr.Count));
		}

		/// <summary>
		/// 启动数据通道
		/// </summary>
		/// <returns></returns>
		public bool Start()
		{
			// A second call returns true without reinitializing anything.
			if (_Started) return true;

			CdmLogger.Inner("Start(" + this.Name + ")");

			// Start()执行标记 -> 中途退出情况下 -> 忽略Start()的再次/重复执行效果 
			// Stop()标记 -> （相对）可以中途退出执行 
			_Started = true;

			// Config 基本数据
			InitConfig();

			// 实例化
			InitAccessInstance();

			// 配置字典
			InitDictConfig();

			// 初始化
			try
			{
				// The CNC side is started first. If it fails, the peripheral is never started, the
				// tick is not subscribed, and the CncAccessFault flag records the cause.
				if (_cnc.Start(this, _devCfg.CncAccessAttachInfo))
				{
					this.ErrorStatus = this.ErrorStatus.Unset(EnumDeviceError.CncAccessFault);
				}
				else
				{
					this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.CncAccessFault);
					return false;
				}
			}
			catch (Exception ex)
			{
				this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.CncAccessFault);
				this.LastError = String.Format("{0}", ex);
				CdmLogger.Warning(string.Format("{0}:{1}, ErrorMsg:{2}", Name, ErrorStatus, ex), "CdmDevice");

				return false;
			}

			try
			{
				if (_peripheral.Start(this, _devCfg.Peripheral.AttachInfo))
				{
					this.ErrorStatus = this.ErrorStatus.Unset(EnumDeviceError.PeripheralAccessFault);
				}
				else
				{
					this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.PeripheralAccessFault);
					return false;
				}
			}
			catch (Exception ex)
			{
				this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.PeripheralAccessFault);
				this.LastError = String.Format("{0}", ex);
				CdmLogger.Warning(string.Format("{0}:{1}, ErrorMsg:{2}", Name, ErrorStatus, ex), "CdmDevice");

				return false;
			}

			// The tick is subscribed only after both sides start, so cache refresh never runs for
			// a device whose Start failed.
			this.Owner.Event_CacheFresh_Tick += Owner_Event_CacheFresh_Tick;

			return true;
		}

		/// <summary>
		/// 终止数据通道
		/// </summary>
		/// <returns></returns>
		public bool Stop()
		{
			CdmLogger.Inner("Stop(" + this.Name + ")");

			// The tick is removed first so no new refresh pass begins while the fields below are
			// cleared.
			this.Owner.Event_CacheFresh_Tick -= Owner_Event_CacheFresh_Tick;

			// The null-conditional calls let Stop run before Start or after a failed Start; a null
			// result counts as failure in the return value.
			var deviceResult = _peripheral?.Stop();
			var cncResult = _cnc?.Stop();

			_cacheArr = null;
			_cncDict = null;

			_cnc = null;
			_peripheral = null;
			_devCfg = null;

			_cts?.Cancel();

			if (_scheduler != null)
			{
				_scheduler.EventErrorStatusChange -= _scheduler_EventErrorStatusChange;
				_scheduler = null;
			}


			_Started = false;

			// Returns true only when both accessors existed and both Stop calls returned true.
			return (deviceResult == true && cncResult == true);
		}

		/// <summary>
		/// 定时时钟，根据DirectionType向_targetCtrler发起缓存刷新的调用
		/// </summary>
		/// <returns></returns>
		private void Owner_Event_CacheFresh_Tick(CdmDeviceManager cmtM)
		{
			// Logs once per change of status rather than on every tick.
			if (_prevErrorStatus != this.ErrorStatus)
			{
				CdmLogger.Warning($"{this.Name}:ErrorStatus is changed! {this.ErrorStatus.GetDescription()} ", "CdmDevice");
			}

			_prevErrorStatus = this.ErrorStatus;

			// The refresh runs only while no flag is set. Within this class, a failed access sets
			// a flag, and only Start or the scheduler event clears one, so refresh stays paused
			// until then.
			if (this.ErrorStatus == EnumDeviceError.Ok)
			{
				UpdateCache();
			}

			return;
		}

		void UpdateCache()
		{
			// Builds a new array of the same element type, so the cache does not share an array
			// with the value just read. Only bool, int, double and byte arrays are supported; any
			// other element type throws CdmNotSupportException.
			Func<Object, TypeCode, Object> funcCopyArr = (objInput, typeInput) =>
			{
				if (typeInput == TypeCode.Boolean)
				{
					return (objInput as bool[]).ToList().ToArray();
				}
				else if (typeInput == TypeCode.Int32)
				{
					return (objInput as int[]).ToList().ToArray();
				}
				else if (typeInput == TypeCode.Double)
				{
					return (objInput as double[]).ToList().ToArray();
				}
				else if (typeInput == TypeCode.Byte)
				{
					return (objInput as byte[]).ToList().ToArray();
				}

				throw new CdmNotSupportException($"数组队列复制时发现不支持的元素类型<{typeInput}>", "ARRAY_COPY_NOT_SUPPORT");
			};

			// 调用读写动作，
			// 若调用正常，有更新，返回true, 其它返回false
			Func<KeyValuePair<String, CncCachedItem>, Boolean> actUpdateCache = (item) =>
			{
				// The dictionary key addresses the peripheral side, while PhoenixAddress addresses
				// the CNC side.
				var cacheKey = item.Key;
				var cacheItem = item.Value;

				var accessKey = cacheItem.CfgItem.PhoenixAddress;

				// 主从模式-> 从-> 方向-> Cnc
				if (this._devCfg.IsMasterMode)
				{
					// With a CNC source, the CNC value is read and compared with the cache. If it
					// differs, it is converted from the CNC type to the peripheral type and
					// written to the peripheral. The unconverted CNC value is then cached, so the
					// next comparison is made in the source's own type.
					if (cacheItem.CfgItem.MonitorDataSource == EnumMonitorDataSource.Cnc)
					{
						Object valNow;
						try
						{
							valNow = this._cnc.ReadByKey<Object>(accessKey);
						}
						catch (Exception ex)
						{
							this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.CncAccessFault);
							this.LastError = String.Format("{0}", ex);
							CdmLogger.Information(String.Format("{0}:{1} in UpdateCache() _cnc.ReadByKey({2}), ErrorMsg:{3}", this.Name, this.ErrorStatus, accessKey, ex), "CdmDevice");

							return false;
						}


						if (!CmtCoreHelper.IsCacheValEqual(cacheItem, valNow))
						{
							Object valWrite = DataTypeConvert(valNow, cacheItem.CncSideType, cacheItem.PeripheralSideType);

							try
							{
								this._peripheral.WriteByKey(cacheKey, valWrite);
							}
							catch (Exception ex)
							{
								this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.PeripheralAccessFault);
								this.LastError = String.Format("{0}", ex);
								CdmLogger.Information(String.Format("{0}:{1} in UpdateCache() _peripheral.WriteByKey({2}), ErrorMsg:{3}", this.Name, this.ErrorStatus, cacheKey, ex), "CdmDevice");

								return false;
							}

							// 更新缓存
							if (cacheItem.CncSideType.IsArray == false)
							{
								cacheItem.Val = valNow;
							}
							else
							{
								cacheItem.Val = funcCopyArr.Invoke(valNow, cacheItem.CncSideType.ElementType);
							}
						}
					}
					else if (cacheItem.CfgItem.MonitorDataSource == EnumMonitorDataSource.Peripheral)
					{
						// 读取Peripheral侧数据
						Object valNow;
						try
						{
							// This mirrors the CNC branch: the peripheral value is read, converted
							// to the CNC type and written to the CNC, and the cache is updated
							// only after the write succeeds.
							valNow = this._peripheral.ReadByKey<Object>(cacheKey);
						}
						catch (Exception ex)
						{
							this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.PeripheralAccessFault);
							this.LastError = String.Format("{0}", ex);
							CdmLogger.Information(String.Format("{0}:{1} in UpdateCache() _peripheral.ReadByKey({2}), ErrorMsg:{3}", this.Name, this.ErrorStatus, cacheKey, ex), "CdmDevice");

							return false;
						}


						// 比较，如果不一致 写入目标侧
						if (!CmtCoreHelper.IsCacheValEqual(cacheItem, valNow))
						{
							Object valWrite = DataTypeConvert(valNow, cacheItem.PeripheralSideType, cacheItem.CncSideType);

							try
							{
								this._cnc.WriteByKey(accessKey, valWrite);
							}
							catch (Exception ex)
							{
								this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.CncAccessFault);
								this.LastError = String.Format("{0}", ex);
								CdmLogger.Information(String.Format("{0}:{1} in UpdateCache()  _cnc.WriteByKey({2}), ErrorMsg:{3}", this.Name, this.ErrorStatus, accessKey, ex), "CdmDevice");

								return false;
							}

							// 更新缓存
							if (cacheItem.PeripheralSideType.IsArray == false)
							{
								cacheItem.Val = valNow;
							}
							else
							{
								cacheItem.Val = funcCopyArr.Invoke(valNow, cacheItem.PeripheralSideType.ElementType);
							}
						}

					}
				}
				else
				{
					// 主从模式-> 从-> 方向-> Peripheral
					throw new NotImplementedException("TODO:Cache Slave Mode!");
				}

				// Also reached when the value is unchanged or the source is neither Cnc nor
				// Peripheral.
				return true;
			};

			// Each item becomes its own Low-priority task and the loop does not wait for any of
			// them. Once cancellation is requested, no more items are queued.
			foreach (var cacheItem in this._cacheArr)
			{
				if (this._cts == null || this._cts.IsCancellationRequested) return;
				// The continuation runs only when an exception escapes actUpdateCache, for example
				// from conversion or an unsupported array type. It always sets CncAccessFault,
				// whichever side failed. A task that returns false does not reach it.
				_scheduler.StartNewTask(EnumTaskPriority.Low, () => actUpdateCache(cacheItem), _cts.Token)
					.ContinueWith(t => { this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.CncAccessFault); this.LastError = String.Format("{0}", t.Exception); CdmLogger.Information(String.Format("{0}:{1} in UpdateCache()  _cnc.WriteByKey({2}), ErrorMsg:{3}", this.Name, this.ErrorStatus, cacheItem.Key, t.Exception), "CdmDevice"); return; }, TaskContinuationOptions.OnlyOnFaulted);

			}

			return;
		}

		#region 提供读写服务接口
		public T ReadByKey<T>(String accessKey)
		{
			// Blocks the caller until the scheduler runs the read. Task.Result wraps any thrown
			// exception in an AggregateException.
			return _scheduler.StartNewTask<T>(EnumTaskPriority.RealTime, () => ReadByKeyInner<T>(accessKey), _cts.Token).Result;
		}
		T ReadByKeyInner<T>(String accessKey)
		{
			// The key is checked first, so the dictionary lookups below do not fail on an unknown
			// key.
			if (IsKeyExists(accessKey) == false)
			{
				throw new CdmKeyException("Key<" + accessKey + "> is NOT Exists", "KEY_NOT_EXISTS");
			}

			// Cnc侧(Peripheral[CNC/CMT])配置文件中的数据类型，定义了Cnc侧外设侧不一定一样，需要进行转换
			// 即 Cnc侧的类型由Cnc侧的配置文件 , 转到 Peripheral侧 , Peripheral-> Cnc 转换即可看作 Peripheral的配置文件定义为准
			// 这里主要是LED，INT，FLOAT,DOUBLE,
			var accessKeyInfo = new AccessKeyInfo(accessKey);

			// Both dictionaries are indexed by DictKey, but the full accessKey is what gets passed
			// to the accessors.
			var typeCnc = DictItemDataTypeInfoHelper.GetDataTypeInfo(_cncDict[accessKeyInfo.DictKey]);
			var typePeripheral = DictItemDataTypeInfoHelper.GetDataTypeInfo(_peripheralDict[accessKeyInfo.DictKey]);

			// In master mode the value is read from the peripheral and converted to the CNC type;
			// otherwise it is read from the CNC and converted to the peripheral type. The cast to
			// T throws if the converted object is not a T.
			if (_devCfg.IsMasterMode == true) // 主从模式-> 主-> 方向-> Peripheral
			{
				Object data;

				try
				{
					data = this._peripheral.ReadByKey<Object>(accessKey);
				}
				catch (Exception ex)
				{
					this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.PeripheralAccessFault);
					this.LastError = String.Format("{0}", ex);
					CdmLogger.Warning(string.Format("{0}:{1}, ErrorMsg:{2}", Name, ErrorStatus, ex), "CdmDevice");

					// The bare throw rethrows the original exception, with its stack trace, after
					// the fault flag has been set.
					throw;
				}

				return (T)DataTypeConvert(data, typePeripheral, typeCnc);
			}

			// 主从模式-> 从-> 方向-> Cnc
			Object dataRead;
			try
			{
				dataRead = this._cnc.ReadByKey<Object>(accessKey);
			}
			catch (Exception ex)
			{
				this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.CncAccessFault);
				this.LastError = String.Format("{0}", ex);
				CdmLogger.Warning(string.Format("{0}:{1}, ErrorMsg:{2}", Name, ErrorStatus, ex), "CdmDevice");

				throw;
			}

			return (T)DataTypeConvert(dataRead, typeCnc, typePeripheral);
		}


		public bool WriteByKey<T>(String accessKey, T value)
		{
			// Blocks like ReadByKey; the bool comes from the accessor that did the write.
			return _scheduler.StartNewTask<bool>(EnumTaskPriority.RealTime, () => WriteByKeyInner(accessKey, value), _cts.Token).Result;
		}
		bool WriteByKeyInner<T>(String accessKey, T value)
		{
			if (IsKeyExists(accessKey) == false)
			{
				throw new CdmKeyException("Key<" + accessKey + "> is NOT Exists", "KEY_NOT_EXISTS");
			}

			var accessKeyInfo = new AccessKeyInfo(accessKey);

			var typeCnc = DictItemDataTypeInfoHelper.GetDataTypeInfo(_cncDict[accessKeyInfo.DictKey]);
			var typePeripheral = DictItemDataTypeInfoHelper.GetDataTypeInfo(_peripheralDict[accessKeyInfo.DictKey]);

			bool result;
			if (_devCfg.IsMasterMode == true) // 主从模式-> 主-> 方向-> Peripheral
			{
				// The caller's value is treated as CNC-typed and converted to the peripheral type
				// before writing. Non-master mode does the reverse.
				Object data = DataTypeConvert(value, typeCnc, typePeripheral);

				try
				{
					result = this._peripheral.WriteByKey<Object>(accessKey, data);
				}
				catch (Exception ex)
				{
					this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.PeripheralAccessFault);
					this.LastError = String.Format("{0}", ex);
					CdmLogger.Warning(string.Format("{0}:{1}, ErrorMsg:{2}", Name, ErrorStatus, ex), "CdmDevice");

					throw;
				}
			}
			else // 主从模式-> 从-> 方向-> Cnc 
			{
				Object data = DataTypeConvert(value, typePeripheral, typeCnc);

				try
				{
					result = this._cnc.WriteByKey<Object>(accessKey, data);
				}
				catch (Exception ex)
				{
					this.ErrorStatus = this.ErrorStatus.Set(EnumDeviceError.CncAccessFault);
					this.LastError = String.Format("{0}", ex);
					CdmLogger.Warning(string.Format("{0}:{1}, ErrorMsg:{2}", Name, ErrorStatus, ex), "CdmDevice");

					throw;
				}
			}

			return result;
		}

		public Boolean IsKeyExists(String accessKey)
		{
			var accessKeyInfo = new AccessKeyInfo(accessKey);

			// The CNC side is checked against _cncDict, while the peripheral side is asked through
			// its own accessor and not through _peripheralDict.
			if (!_cncDict.ContainsKey(accessKeyInfo.DictKey))
			{
				return false;
			}

			if (!_peripheral.IsKeyExists(accessKeyInfo.DictKey))
			{
				return false;
			}

			return true;
		}

		// 根据两侧的配置数据，转换接口处提供的与使用的对象
		List<IDataTypeConvert> _dataTypeConvertArr = new List<IDataTypeConvert>()
			{
				new ConvertStringAndBytes(),
				new ConvertInt32AndxInt16(),
				new ConvertFloatAndDouble(),
			};

		/// <summary>
		/// Converters are tried in list order, and the first one whose Convert returns true
		/// supplies the result.
		/// </summary>
		Object DataTypeConvert(Object data, DictItemDataTypeInfo typeFrom, DictItemDataTypeInfo typeTo)
		{
			// When both sides have equal type info, the same object is returned unchanged. A pair
			// that no converter handles throws NotImplementedException, naming both raw types.
			if (DictItemDataTypeInfo.IsEqual(typeFrom, typeTo))
			{
				return data;
			}

			foreach (IDataTypeConvert dataTypeConvert in _dataTypeConvertArr)
			{
				Object dataOut;
				if (dataTypeConvert.Convert(data, typeFrom, typeTo, out dataOut))
				{
					return dataOut;
				}
			}

			throw new NotImplementedException("暂不支持的数据转化 " + typeFrom.RawType + " 到 " + typeTo.RawType);
		}
		#endregion

		#region 提供异步读写服务

		/// <summary>
		/// 采用异步操作，将读取的调用封装在内部队列，并通过内部的任务调度，不使调用者卡在耗时操作中
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="accessKey"></param>
		/// <returns></returns>
		public async Task<T> ReadByKeyAsync<T>(String accessKey, Boolean IsHighPriority, CancellationToken cts = default(CancellationToken))
		{
			// A default token, including CancellationToken.None, is replaced with the device's own
			// token, so Stop also cancels pending requests.
			if (cts == default(CancellationToken))
			{
				cts = _cts.Token;
			}

			// Low priority is reserved for cache refresh; user requests run at High or RealTime.
			EnumTaskPriority priority = IsHighPriority ? EnumTaskPriority.RealTime : EnumTaskPriority.High;

			// Awaiting the task rethrows the inner exception directly rather than wrapping it in
			// an AggregateException.
			return await _scheduler.StartNewTask<T>(priority, () => ReadByKeyInner<T>(accessKey), cts);
		}

		/// <summary>
		/// 操作完成前 , 阻止调度刷新缓存 , 以确保新的Key的数据能被采用
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="accessKey"></param>
		/// <param name="value"></param>
		/// <param name="IsHighPriority">是否立即执行</param>
		/// <param name="cts"></param>
		/// <returns>true表示加入队列成功，false表示没成功</returns>
		public async Task<Boolean> WriteByKeyAsync<T>(String accessKey, T value, Boolean IsHighPriority, CancellationToken cts = default(CancellationToken))
		{
			if (cts == default(CancellationToken))
			{
				cts = _cts.Token;
			}

			// The priority mapping matches ReadByKeyAsync, and the result is the accessor's write
			// result once the queued task runs.
			EnumTaskPriority priority = IsHighPriority ? EnumTaskPriority.RealTime : EnumTaskPriority.High;

			return await _scheduler.StartNewTask<Boolean>(priority, () => WriteByKeyInner<T>(accessKey, value), cts);
		}

		#endregion
	}
}
