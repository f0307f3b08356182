namespace Cnc3D
{
    /// <summary>
    /// Values of the 2D CNC dialog: the panel (outline, thickness, program name, oversizes) and
    /// the start point of a contour (tool, correction, depth, ...).
    /// </summary>
    public class FormCnc2DData
    {
        public Panel Panel { get; set; }

        public StartPoint StartPnt { get; set; }

        public FormCnc2DData()
        {
            Panel = new Panel();
            StartPnt = new StartPoint();
        }
    }
}
