using System.Windows;
using System.Windows.Interactivity;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    /// <summary>
    /// Binds a control to a value of the runtime's object tree named by a path ("Phoenix.G.X",
    /// "G.X" or "#Ch0.X"); a value that the Lua side holds.
    /// </summary>
    public class DynamicBindingForLuaBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// The value at one path: reading gives null when the path leads nowhere.
        /// </summary>
        public class UISource
        {
            public UISource(string path)
            {
                Path = path;
            }

            public string Path { get; private set; }

            public object Value
            {
                get
                {
                    object value;
                    return Framework.Phoenix.TryGetObject(Path, out value) ? value : null;
                }
                set { Framework.Phoenix.SetObject(Path, value); }
            }
        }
    }

    /// <summary>
    /// Binds a control to a value of the runtime's object tree that the UI side holds; the path
    /// is read and written the same way as for the Lua side.
    /// </summary>
    public class DynamicBindingForUIBehavior : Behavior<FrameworkElement>
    {
        public class UISource : DynamicBindingForLuaBehavior.UISource
        {
            public UISource(string path)
                : base(path)
            {
            }
        }
    }
}
