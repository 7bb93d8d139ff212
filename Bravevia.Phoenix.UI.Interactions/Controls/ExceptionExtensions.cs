using System;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    public static class ExceptionExtensions
    {
        /// <summary>Throws ArgumentNullException when o is null.</summary>
        public static void ThrowIfNull(this object o)
        {
            if (o == null) throw new ArgumentNullException();
        }
    }
}
