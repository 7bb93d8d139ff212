/*
 * Converts a requested speed, pressure and flow into integer servo parameter writes for the
 * booster's oil pump, choosing the sequence by pump type and speed-control mode. Type 0 pumps get
 * either a scaled speed or a pressure and flow pair. Type 1 pumps are switched on, polled for
 * readiness, then given speed or flow and pressure, or have both values zeroed and are switched
 * off. All writes go through Param.
 */
using System;
using System.ComponentModel;
using WaterJetControls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.MotionControl.BusServo;

namespace BoosterPump
{
    public partial class BoosterPumpViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// 设置压力和流量值
        /// 使柱塞泵在调试准备时调压调流
        /// </summary>
        /// <param name="open"></param>
        /// <param name="speed"></param>
        /// <param name="pressure"></param>
        /// <param name="flow"></param>
        private void SetPressureAndFlow(bool open, double speed, double pressure, double flow)
        {
            if (this.Param == null) return;//如果模拟的情况下，直接退出


            if (Phoenix.G.BoosterPump.OilPumpType == 0)
            {
                if (Phoenix.G.BoosterPump.SpeedCtrlP == true)
                {
                    this.Param.SetParamValueById(ParamServoID.逆变单元_伺服Y03_速率控制选择_270370_BIN, 8);//SpeedCtrlP
                    //第一步  设置旋转速度 参数0x42202  
                    //设置电机压力对应的速度值
                    var motor_speed1 = (speed * 10000)/ Phoenix.G.BoosterPump.MaxSpindleSpeed;
                    // The speed is written in ten-thousandths of MaxSpindleSpeed and truncated by
                    // the cast: speed 1500 against a maximum of 3000 writes 5000.
                    this.Param.SetParamValueById(139298, (int)motor_speed1);

                }
                else
                    {
                    int _SpeedCtrlP = -1;
                    // The rate-control selection is read first and written to 0 only when it
                    // differs.
                    this.Param.GetParamValueById((int)ParamServoID.逆变单元_伺服Y03_速率控制选择_270370_BIN, ref _SpeedCtrlP, true);
                    if(_SpeedCtrlP!=0)
                    {
                        this.Param.SetParamValueById(ParamServoID.逆变单元_伺服Y03_速率控制选择_270370_BIN, 0);
                    }

                    var tt = pressure / Phoenix.G.BoosterPump.PlungerRatio;
                    // The plunger ratio turns the water pressure into oil pressure, then it is
                    // scaled to ten-thousandths of MaxOilPressure: pressure 2000 with ratio 20
                    // gives 100, and against a maximum of 200 writes 5000.
                    int a = (int)(tt / Phoenix.G.BoosterPump.MaxOilPressure * 10000);
                    this.Param.SetParamValueById(73762, a);
                    // The multiply applies before the cast, rounded by the +0.5: flow 2.3 gives 230.
                    int flow_param = (int)(flow * 100 + 0.5);//流量适当扩大
                    // In this mode, parameter 139298 carries flow rather than speed.
                    this.Param.SetParamValueById(139298, flow_param);
                }
            }
            else if (Phoenix.G.BoosterPump.OilPumpType == 1)
            {
                //开机
                if (open)
                {
                    if (Phoenix.G.BoosterPump.SpeedCtrlP == true)
                    {
                        //PUMP3_OILIN1
                        this.Param.SetParamValueById(10372, 1);
                        this.Param.SetParamValueById(11072, 1);


                        //等待油泵就绪
                        int readystatus = 0;
                        int timeout = 1000;
                        int i = 0;
                        // Reads 11136 at most 1000 times until it turns positive; if it never
                        // does, the writes below still run.
                        while (readystatus <= 0 && i < timeout)
                        {
                            i++;
                            this.Param.GetParamValueById(11136, ref readystatus, true);
                        }

                        // Speed is rounded to per-mille of MaxSpindleSpeed: 1500 against 3000
                        // writes 500.
                        var value1 = (int)(speed * 1000 / Phoenix.G.BoosterPump.MaxSpindleSpeed + 0.5);
                        this.Param.SetParamValueById(10572, value1);


                    }
                    else
                    {
                        //PUMP3_OILIN1
                        this.Param.SetParamValueById(10372, 0);
                        this.Param.SetParamValueById(11072, 1);

                        int readystatus = 0;
                        int timeout = 1000;
                        int i = 0;
                        while (readystatus <= 0 && i < timeout)
                        {
                            i++;
                            this.Param.GetParamValueById(11136, ref readystatus, true);
                        }


                        //流量的单位是 L/min     压力的单位bar
                        this.Param.SetParamValueById(10572, (int)(flow * 10));//流量放大，防止采集点丢失
                        // Flow is truncated after scaling by 10, so 2.35 writes 23; pressure is
                        // multiplied by 5 in effect, so 300 writes 1500.
                        this.Param.SetParamValueById(10571, (int)(pressure * 100 / 20));//压力暂时直接赋值给它 
                    }
                }
                else
                {
                    // When switching off, pressure and flow are zeroed before 11072 is cleared.
                    this.Param.SetParamValueById(10571, 0); //压力清零
                    this.Param.SetParamValueById(10572, 0); //流量清零
                    this.Param.SetParamValueById(11072, 0);
                }
            }


        }
    }
}
