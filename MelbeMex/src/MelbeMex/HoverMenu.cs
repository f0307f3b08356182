/*
 * Handler shape for hover events: sender plus a HoverEventArgs value.
 */
using DevExpress.Utils;

namespace MelbeMex
{
    public delegate void HoverEventHandler(object sender, HoverEventArgs e);
}
