/*
 * Registers a handset action whose Do ignores the button value: it calls no UI function and leaves
 * LastValue unchanged.
 */
using Bravevia.Phoenix.UI.Interactions;
using System.Windows;
using Bravevia.Phoenix.Framework;
using System.ServiceModel;
using System.IO.Ports;
using System.Windows.Threading;
using Bravevia.Phoenix.Log;

namespace Handset
{
    public class ActionRotateClear : HandSetAction
    {

        public ActionRotateClear(Handset owner)
            : base(owner)
        {

        }
        public override void Do(ButtonValue buttonValue)
        {
        }
    }
}
