/*
 * Base class for handset button actions. Subclasses override Do and hand script calls to
 * CallUiFunction or CallMainFunction. Those methods post the work to the application through
 * PostMajor, and the work then runs through delegates set in the constructor. An axis-name lookup
 * is cached in a dictionary shared by all actions.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.UI.Interactions;
using Phoenix = Bravevia.Phoenix.Framework.Phoenix;
using WPFramwork = Bravevia.Phoenix.Framework;
using LogService = Bravevia.Phoenix.LogService;
using System.Linq;

namespace Handset
{
    public class HandSetAction
    {
        /// <summary>
        /// A cached name returns at once. Otherwise the axes are scanned, and a match is cached. A
        /// miss returns -1 and is not cached, so each later call scans again.
        /// </summary>
        public int GetAxesIndexByName(string axesName)
        {
            if (dicAxesName.Keys.Contains(axesName))
                return dicAxesName[axesName];

            int retIndex = -1;
            foreach (var axis in Phoenix.G.Ch0.Axes)
            {
                if (axis.Name == axesName)
                {
                    retIndex = axis.Index;
                    dicAxesName.Add(axesName, retIndex);
                    break;
                }
            }

            return retIndex;
        }

        /// <summary>
        /// This is static, so every action instance and every handset share one cache.
        /// </summary>
        public static Dictionary<string, int> dicAxesName = new Dictionary<string, int>();


        /// <summary>
        /// The delegates are assigned here, and the posted lambdas call through these fields rather
        /// than the methods directly.
        /// </summary>
        internal HandSetAction(Handset owner)
        {
            buttonValue = new ButtonValue();

            doCallUiFunctionAction = DoCallUiFunction;
            doCallMainFunctionAction = DoCallMainFunction;
            logWarningAction = LogService.Log.Warning;

            Owner = owner;
        }

        private ButtonValue buttonValue;
        private Action<string, object[]> doCallUiFunctionAction;
        private Action<string, object[]> doCallMainFunctionAction;
        private Action<string, string> logWarningAction;

        public Handset Owner { get; private set; }

        public virtual void Do(ButtonValue buttonValue)
        {
        }

        /// <summary>
        /// The call is queued with PostMajor and not waited for. Any failure happens later, inside
        /// the posted callback.
        /// </summary>
        internal void CallUiFunction(string func, object[] args)
        {
            WPFramwork.Runtime.Instance.Application.PostMajor(t =>
            {
                doCallUiFunctionAction(func, args);
            }, null);
        }

        internal void CallMainFunction(string func, object[] args)
        {
            WPFramwork.Runtime.Instance.Application.PostMajor(t =>
            {
                doCallMainFunctionAction(func, args);
            }, null);
        }

        internal void DoCallUiFunction(string func, object[] args)
        {
            // A name with no Lua function is skipped silently instead of being called.
            if (Scripts.Lua.GetFunction(func) == null)
                return;

            Scripts.Call(func, args);
        }

        internal void DoCallMainFunction(string func, object[] args)
        {
            Scripts.CallMain(func, args);
        }

        private void Warning(string msg)
        {
            // Uses SendMajor instead of the PostMajor that the two call methods use.
            WPFramwork.Runtime.Instance.Application.SendMajor(t =>
            {
                logWarningAction(msg, null);
            }, null);
        }
    }
}
