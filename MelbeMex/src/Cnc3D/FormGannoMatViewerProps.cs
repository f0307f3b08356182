/*
 * Holds a single settable Path string and has no other behavior.
 */
using System.Windows.Forms;

using Cnc3D.Properties;

namespace Cnc3D
{
    public class FormGannoMatViewerProps
    {
        public string Path { get; set; }
    }
}
