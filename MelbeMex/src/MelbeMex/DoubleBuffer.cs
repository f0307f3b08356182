using System.Reflection;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Turns on double buffering of a control, whose DoubleBuffered property is protected.
    /// </summary>
    public static class DoubleBuffer
    {
        public static void SetDoubleBuffered(Control control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(control, true, null);
        }
    }
}
