using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Fields a user has moved on a form keep their place: the positions are read from
    /// &lt;IniPath&gt;\CustomFieldPositions&lt;form&gt;.xml, one entry a control.
    /// </summary>
    public static class CustomFieldPositions
    {
        public class FieldPosition
        {
            public string Name { get; set; }
            public int Left { get; set; }
            public int Top { get; set; }
        }

        /// <summary>
        /// Moves each control named in the form's file to its stored place; without a file the
        /// form stays as designed.
        /// </summary>
        public static void SetPosition(Form form)
        {
            string file = Path.Combine(Global.Params.IniPath ?? string.Empty, "CustomFieldPositions" + form.Name + ".xml");
            List<FieldPosition> positions = (List<FieldPosition>)VelraLin.XmlSettings.ReadFromXmlFile(file, typeof(List<FieldPosition>));
            if (positions == null)
                return;
            foreach (FieldPosition position in positions)
            {
                Control[] found = form.Controls.Find(position.Name, true);
                if (found.Length > 0)
                    found[0].Location = new System.Drawing.Point(position.Left, position.Top);
            }
        }
    }
}
