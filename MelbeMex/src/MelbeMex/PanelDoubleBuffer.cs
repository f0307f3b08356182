/*
 * A Panel that passes itself to DoubleBuffer.SetDoubleBuffered when it is constructed.
 */
using System.Windows.Forms;

namespace MelbeMex
{
    public class PanelDoubleBuffer : Panel
    {
        public PanelDoubleBuffer()
        {
            DoubleBuffer.SetDoubleBuffered(this);
        }
    }
}
