/*
 * Picks stored speed, pressure and flow values for a pump head and hands them to
 * SetPressureAndFlow. Values 0 and 1 read the high-pressure settings, and 2 and 3 read the
 * low-pressure ones. Even values send all three values with the check flag set. Odd values send
 * only the speed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;

namespace BoosterPump {
    public partial class BoosterPumpViewModel : INotifyPropertyChanged, IDisposable {

        public int SendPressureAndFlowCommand {
            set {
                bool isCheck = false;
                double speed = 0;
                double press = 0;
                double flow = 0;

                // HeadMode is read as dynamic, so the comparisons with 0 below are resolved at run
                // time. Mode 0 reads the settings at index 1, and any other mode reads index 0.
                dynamic boosterPump = Phoenix.G.BoosterPump.DoubleHead.HeadMode;
                switch(value) {
                    case 0:
                        if(boosterPump == 0) {
                            isCheck = true;

                            speed = Phoenix.G.BoosterPump[1].HPSpeed;
                            press = Phoenix.G.BoosterPump[1].HP;
                            flow = Phoenix.G.BoosterPump[1].HPFlow;
                        } else {
                            isCheck = true;

                            speed = Phoenix.G.BoosterPump[0].HPSpeed;
                            press = Phoenix.G.BoosterPump[0].HP;
                            flow = Phoenix.G.BoosterPump[0].HPFlow;
                        }

                        break;
                    // Pressure and flow stay 0 and isCheck stays false, so only the speed is
                    // meaningful to the callee.
                    case 1:
                        if(boosterPump == 0) speed = (double)Phoenix.G.BoosterPump[1].HPSpeed;
                        else speed = (double)Phoenix.G.BoosterPump[0].HPSpeed;
                        break;
                    case 2:
                        if(boosterPump == 0) {
                            isCheck = true;

                            speed = Phoenix.G.BoosterPump[1].LPSpeed;
                            press = Phoenix.G.BoosterPump[1].LP;
                            flow = Phoenix.G.BoosterPump[1].LPFlow;
                        } else {
                            isCheck = true;

                            speed = Phoenix.G.BoosterPump[0].LPSpeed;
                            press = Phoenix.G.BoosterPump[0].LP;
                            flow = Phoenix.G.BoosterPump[0].LPFlow;
                        }
                        break;
                    case 3:
                        if(boosterPump == 0) speed = (double)Phoenix.G.BoosterPump[1].LPSpeed;
                        else speed = (double)Phoenix.G.BoosterPump[0].LPSpeed;
                        break;
                }

                // A value outside 0–3 matches no case, so the call still runs with false and three
                // zeros.
                SetPressureAndFlow(isCheck, speed, press, flow);
            }
        }
    }
}
