/*
 * Configures the servo and Phoenix communication cycles on the controller and records the error
 * codes the controller sends back. Each Config method validates the cycle and sets its error code
 * to Timeout. It then runs a callback on the app thread that writes a 5-byte package, and spins
 * until that code changes or 3000 ms pass. The code changes when Dispatch handles a reply or when
 * the callback's write fails. Without a physical device the wait is skipped and NoError is
 * returned. The obsolete Set path writes the same servo package but reports only whether the write
 * succeeded.
 */
using System;
using System.Threading;

namespace Bravevia.MotionControl
{
    public class CommunicationCycle : IControllerApp
  {
    /// <summary>
    /// Upper bound in milliseconds for SpinWait.SpinUntil while a Config method waits for a reply.
    /// </summary>
    private const int TIME_OUT = 3000;
    #region 数据域
    private Controller owner;

    /// <summary>
    /// 总线伺服的周期的 PNN 
    /// </summary>
    private const UInt16 PNN_SERVO_CYLCE = 0x3001;

    /// <summary>
    /// Phoenix的周期的 PNN 
    /// </summary>
    private const UInt16 PNN_PHOENIX_CYCLE = 0x45;

    #endregion

    #region 构造函数
    public CommunicationCycle(Controller owner)
    {
      this.owner = owner;
      // Stays -1 until the first servo cycle reply reaches Dispatch.
      this.ErrorCode = -1;
      AppName = "CommunicationCycle";
    }
    #endregion

    #region IControllerApp
    public void Update()
    {
    }
    public unsafe bool Dispatch(byte[] package)
    {
      fixed (byte* p = package)
      {
        // Bytes 1-2 hold the package ID; byte 3 is read as a signed byte, so 0xFF becomes -1
        // before the enum cast.
        switch (*(UInt16*)(p + 1))
        {
          case PNN_PHOENIX_CYCLE:
            this.PhoenixErrorCode = (PhoenixCycleErrorCode)(*(sbyte*)(p + 3));
            break;
          case PNN_SERVO_CYLCE:
            this.ServoErrorCode = (ServoCycleErrorCode)(*(sbyte*)(p + 3));
            // Bytes 3-4 are taken here as one unsigned 16-bit value, so a code byte 0xFF with a
            // zero byte 4 gives 255 here but -1 in ServoErrorCode.
            this.ErrorCode = *(UInt16*)(p + 3); ;
            break;
        }
      }
      // Returns true for any package, including IDs that match neither case.
      return true;
    }

    [Obsolete("过期接口，请在 Core.toc.init 中配置伺服周期和 Phoenix 周期")]
    public Boolean Set(UInt16 cycle)
    {
      // The parameter is a UInt16, so only 0 fails this check; the working limits are applied in
      // SetCallback.
      if (cycle < 1 || cycle > 65535) throw new ArgumentException("周期配置错误");

      CommunicatonCyclePara param = new CommunicatonCyclePara();
      param.Cycle = cycle;
      param.Result = false;
      owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, param);
      return param.Result;

    }

    private unsafe void SetCallback(object obj)
    {
      CommunicatonCyclePara param = (CommunicatonCyclePara)obj;
      byte[] package = new byte[5];
      // Accepted values are the multiples of 1000 from 2000 to 20000, since Cycle/4 must be
      // 500..5000 and a multiple of 250. For example, 3000 gives 750 and passes, while 1000 gives
      // 250 and fails.
      if ((param.Cycle % 4) != 0)
      {
        param.Result = false;
        return;
      }
      UInt16 cycle = (UInt16)(param.Cycle / 4);
      if (cycle < 500 || cycle > 5000 || cycle % 250 != 0)
      {
        param.Result = false;
        return;
      }
      fixed (byte* p = package)
      {
        p[0] = (byte)package.Length;
        *(UInt16*)(p + 1) = PNN_SERVO_CYLCE;
        *(UInt16*)(p + 1 + 2) = param.Cycle;
      }
      // Bytes 3-4 carry the unscaled param.Cycle, not the quotient checked above.
      param.Result = owner.WriteAppInfo(package, 6);
    }
    public ServoCycleErrorCode ConfigServoCycle(UInt16 cycle)
    {
      // Servo周期的取值范围：[1000us, 4000us]，并且必须是 500us 的整数倍。
      if (cycle < 1000 || cycle > 4000 || cycle % 500 != 0)
      {
        throw new ArgumentException("Servo周期配置错误！Servo周期的取值范围：[1000us, 4000us]，并且必须是 500us 的整数倍");
      }

      CommunicatonCyclePara param = new CommunicatonCyclePara();
      // The servo cycle is sent multiplied by 4; for example, 1500 goes out as 6000, and the
      // largest, 4000, gives 16000, which still fits a UInt16.
      param.Cycle = (UInt16)(cycle * 4);
      param.Result = false;
      // Set before the write, so the spin below ends only when Dispatch stores a reply or a failed
      // write stores SendPackage.
      this.ServoErrorCode = ServoCycleErrorCode.Timeout;
      owner.Owner.Owner.appThread.appSynchronizationContext.Send(ConfigServoCycleCallback, param);

      if (Device.Instance.IsPhysicalDevice)
      {
        SpinWait.SpinUntil(
            () =>
            {
              return this.ServoErrorCode != ServoCycleErrorCode.Timeout;
            },
            TIME_OUT);
      }
      else
      {
        this.ServoErrorCode = ServoCycleErrorCode.NoError;
      }
      // If no reply arrives within TIME_OUT, the caller gets Timeout.
      return this.ServoErrorCode;
    }

    private unsafe void ConfigServoCycleCallback(object obj)
    {
      CommunicatonCyclePara param = (CommunicatonCyclePara)obj;
      byte[] package = new byte[5];
      fixed (byte* p = package)
      {
        p[0] = (byte)package.Length;
        *(UInt16*)(p + 1) = PNN_SERVO_CYLCE;
        *(UInt16*)(p + 1 + 2) = param.Cycle;
      }

      param.Result = owner.WriteAppInfo(package, 6);
      if (!param.Result)
      {
        // Any value other than Timeout ends the spin in ConfigServoCycle at once.
        this.ServoErrorCode = ServoCycleErrorCode.SendPackage;
      }
    }

    public PhoenixCycleErrorCode ConfigPhoenixCycle(UInt16 cycle)
    {
      // This controller type gets success back without validation or any package being sent.
      if (owner.TypeName == "LD5E-04")
      {
        return PhoenixCycleErrorCode.NoError;
      }
      // Phenox周期的取值范围：[1000us, 4000us]，并且Phoenix周期必须是Servo周期的整数倍。
      if (cycle < 1000 || cycle > 4000 || cycle % 500 != 0)
      {
        throw new ArgumentException("Phenox周期配置错误！Phenox周期的取值范围：[1000us, 4000us]，并且Phoenix周期必须是Servo周期的整数倍");
      }

      CommunicatonCyclePara param = new CommunicatonCyclePara();
      // Accepts 1000..4000 in steps of 500 and, unlike the servo cycle, is sent without scaling.
      param.Cycle = cycle;
      param.Result = false;
      this.PhoenixErrorCode = PhoenixCycleErrorCode.Timeout;
      owner.Owner.Owner.appThread.appSynchronizationContext.Send(ConfigPhoenixCycleCallback, param);

      if (Device.Instance.IsPhysicalDevice)
      {
        SpinWait.SpinUntil(
            () =>
            {
              return this.PhoenixErrorCode != PhoenixCycleErrorCode.Timeout;
            },
            TIME_OUT);
      }
      else
      {
        this.PhoenixErrorCode = PhoenixCycleErrorCode.NoError;
      }
      return this.PhoenixErrorCode;
    }

    private unsafe void ConfigPhoenixCycleCallback(object obj)
    {
      CommunicatonCyclePara param = (CommunicatonCyclePara)obj;
      byte[] package = new byte[5];
      fixed (byte* p = package)
      {
        p[0] = (byte)package.Length;
        *(UInt16*)(p + 1) = PNN_PHOENIX_CYCLE;
        *(UInt16*)(p + 1 + 2) = param.Cycle;
      }
      param.Result = owner.WriteAppInfo(package, 6);
      if (!param.Result)
      {
        this.PhoenixErrorCode = PhoenixCycleErrorCode.SendPackage;
      }
    }

    [Obsolete]
    public int ErrorCode { get; private set; }

    private PhoenixCycleErrorCode PhoenixErrorCode { get; set; }

    private ServoCycleErrorCode ServoErrorCode { get; set; }

    public String AppName { get; private set; }
    #endregion
  }
}
