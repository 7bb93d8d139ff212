using System.Windows.Controls;

namespace Diagnosis
{
    /// <summary>
    /// A diagnosis page: Enter/Leave when its page is opened or closed, Show/UnShow when it is
    /// brought to the front or hidden.
    /// </summary>
    public class CustomControl : UserControl
    {
        public virtual void Show()
        {
        }

        public virtual void UnShow()
        {
        }

        public virtual void Enter()
        {
        }

        public virtual void Leave()
        {
        }
    }
}
