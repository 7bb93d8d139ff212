/*
 * Keeps two uint counters, OpTime and HpTime, persisted through the framework's serialization and
 * also mirrored in SpruceStore slots (OpTime at address 5 and HpTime at address 0, four bytes
 * each). The bool properties with only a setter act as commands: setting one to true runs an
 * action, and false is ignored. Load fills the counters from persisted data and then from the
 * store. ReadSync and WriteSync copy the counters between the properties and the store. Restore
 * and BackUpAndRestore act on each slot's "old data" copy and then call Save. Instance lazily
 * builds one shared object.
 */
using System;
using System.Dynamic;
using Bravevia.Phoenix.Framework;
using System.ComponentModel;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Waterjet.DeviceManager
{
    public class DeviceUserData : DynamicObject, IComponent, IDisposable, ISerializableObject
    {
        #region 静态全局变量

        /// <summary>
        /// Shared object built on first use by Instance and guarded by lockObject.
        /// </summary>
        private static DeviceUserData _instance;

        #endregion

        #region 静态全局常量

        static object lockObject = new object();

        /// <summary>
        /// Each counter slot is described by an address and a byte length, and every store call for
        /// that counter passes this pair.
        /// </summary>
        private const byte OpTimeAddr = 5;
        private const byte OpTimeLength = 4;
        private const byte HpTimeAddr = 0;
        private const byte HpTimeLenght = 4;

        #endregion

        #region 构造函数
        public DeviceUserData()
        {
            // Every new instance loads its persisted state at once, so Instance returns an object
            // that is already populated.
            Load = true;
        }
        #endregion

        #region 外部接口

        /// <summary>
        /// 子系统对外唯一的接口
        /// </summary>
        public static DeviceUserData Instance
        {
            get
            {
                // Double-checked locking: the outer test avoids taking the lock once the object
                // exists, and the inner test stops two threads that both waited on the lock from
                // each creating one.
                if (_instance == null)
                {
                    lock (lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new DeviceUserData();
                        }
                    }
                }
                return _instance;
            }
        }

        string AppVersion
        {
            get
            {
                object obj = G.GetObject("Phoenix.G.AppInfo.Version");
                if (obj == null)
                    return string.Empty;
                return obj.ToString();
            }
        }

        #endregion

        #region 恢复
        [Param("Control")]
        public bool RestoreState { get; set; }

        /// <summary>
        /// 外部恢复
        /// </summary>
        public bool Restore
        {
            set
            {
                // The restore runs only while RestoreState is false. RestoreState is then set to
                // true even if either slot fails, so later sets do nothing until RestoreState is
                // cleared.
                if (value && !RestoreState)
                {
                    if (!RestoreSpruce(OpTimeAddr, OpTimeLength))
                    {
                        Log.Warning(Localizer.LS("Csharp.DeviceManager.RestoreOpTimeFail", "油泵时间恢复失败"), null);
                    }
                    if (!RestoreSpruce(HpTimeAddr, HpTimeLenght))
                    {
                        Log.Warning(Localizer.LS("Csharp.DeviceManager.RestoreHpTimeFail", "高压时间恢复失败"), null);
                    }
                    // Pulls the store's current values into the properties, so the Save below
                    // persists the restored counters.
                    ReadSync = true;
                    RestoreState = true;
                    if (RestoreState)
                        Save = true;
                }
            }
        }

        /// <summary>
        /// 恢复的主要逻辑
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="lenght"></param>
        /// <returns></returns>
        bool RestoreSpruce(byte addr, byte lenght)
        {
            byte[] oldData;
            // A failed read of the old copy reports failure. An old value of zero means there is
            // nothing to restore, and the method returns true.
            if (SpruceStore.ReadOldData(addr, lenght, out oldData))
            {
                if (oldData.ToUInt32() > 0)
                {
                    uint data = 0;
                    byte[] newData;
                    if (SpruceStore.ReadData(addr, lenght, out newData))
                    {
                        data = newData.ToUInt32();
                    }
                    else
                    {
                        return false;
                    }
                    // Old data fills the current slot only when the slot reads zero. With old=120
                    // and current=0, the slot becomes 120. With old=120 and current=50, it stays
                    // 50.
                    if (data == 0)
                    {
                        if (!SpruceStore.WriteData(addr, oldData))
                        {
                            return false;
                        }
                    }
                    // Zeroes the old copy with a buffer of the slot's length, so a second restore
                    // finds nothing to apply.
                    if (!SpruceStore.WriteOldData(addr, new byte[lenght]))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 操作时间

        /// <summary>
        /// 操作时间
        /// </summary>
        [Param("Control")]
        public uint OpTime { get; set; }

        /// <summary>
        /// 高压时间
        /// </summary>
        [Param("Control")]
        public uint HpTime { get; set; }

        /// <summary>
        /// 读取
        /// </summary>
        public bool ReadSync
        {
            set
            {
                if (value)
                {
                    byte[] newData;
                    // Each counter is updated only when its read succeeds; a failed read leaves
                    // the previous property value.
                    if (SpruceStore.ReadData(OpTimeAddr, OpTimeLength, out newData))
                    {
                        OpTime = newData.ToUInt32();
                    }
                    if (SpruceStore.ReadData(HpTimeAddr, HpTimeLenght, out newData))
                    {
                        HpTime = newData.ToUInt32();
                    }

                }
            }
        }

        /// <summary>
        /// 写
        /// </summary>
        public bool WriteSync
        {
            set
            {
                if (value)
                {
                    // The write results are not checked, so this setter gives no sign of a failed
                    // write.
                    SpruceStore.WriteData(OpTimeAddr, OpTime.ToByte());
                    SpruceStore.WriteData(HpTimeAddr, HpTime.ToByte());
                }
            }
        }

        //备份操作时间
        public uint BackUpOpTime { get; set; }

        //备份高压时间
        public uint BackUpHpTime { get; set; }

        /// <summary>
        /// 外部备份
        /// </summary>
        public bool BackUpAndRestore
        {
            set
            {
                if (value)
                {
                    byte[] newData;
                    // A failed read leaves the backup field's earlier value, and that value still
                    // decides below whether the old slot is cleared.
                    if (SpruceStore.ReadOldData(OpTimeAddr, OpTimeLength, out newData))
                    {
                        BackUpOpTime = newData.ToUInt32();
                    }
                    if (SpruceStore.ReadOldData(HpTimeAddr, HpTimeLenght, out newData))
                    {
                        BackUpHpTime = newData.ToUInt32();
                    }
                    // Only a non-zero backup clears its old-data slot, by writing zeros of the
                    // slot length; the captured value is kept in the BackUp properties.
                    if (BackUpOpTime > 0)
                        SpruceStore.WriteOldData(OpTimeAddr, new byte[OpTimeLength]);
                    if (BackUpHpTime > 0)
                        SpruceStore.WriteOldData(HpTimeAddr, new byte[HpTimeLenght]);
                    // Persists the object, including the backup values just captured.
                    Save = true;
                }
            }
        }

        #endregion

        #region 序列化

        /// <summary>
        /// 支持序列化
        /// </summary>
        public virtual bool Load
        {
            set
            {
                if (!value)
                    return;
                try
                {
                    // If deserialization or the store reads throw, the empty catch swallows the
                    // exception and the counters keep whatever they held at that point.
                    SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
                    #region 恢复从Spruce中读取操作时间或者高压时间
                    byte[] newData;
                    // The store is used only as a fallback: a counter that deserialized to zero is
                    // read from its slot, and a non-zero persisted value wins.
                    if (OpTime == 0 && SpruceStore.ReadData(OpTimeAddr, OpTimeLength, out newData))
                    {
                        OpTime = newData.ToUInt32();
                    }
                    if (HpTime == 0 && SpruceStore.ReadData(HpTimeAddr, HpTimeLenght, out newData))
                    {
                        HpTime = newData.ToUInt32();
                    }
                    #endregion
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 支持序列化
        /// </summary>
        public virtual bool Save
        {
            set
            {
                if (!value)
                    return;
                try
                {
                    // Serializes the object's current state and hands it to the persistence
                    // service; any failure is swallowed, so callers such as Restore never see it.
                    SerializationContext context = SerializationContext.GetContext(this);
                    PresistenceService.Save(this, context.Serialize());
                }
                catch
                {
                }
            }

        }

        #endregion

        #region 消亡接口
        /// <summary>
        /// 释放组件
        /// </summary>
        /// <remarks>
        /// 在删除相关编辑对象时 调用
        /// </remarks>
        public event EventHandler Disposed;
        #endregion

        #region IComponent 成员

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return "DeviceUserData"; }
        }

        /// <summary>
        /// 挂载站点
        /// </summary>
        public ISite Site { get; set; }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 杀掉自己
        /// </summary>
        public void Dispose()
        {
            // Raises Disposed with this object as the sender and releases nothing itself; with no
            // subscribers it does nothing.
            if (Disposed != null)
                Disposed(this, new EventArgs());
        }

        #endregion
    }
}
