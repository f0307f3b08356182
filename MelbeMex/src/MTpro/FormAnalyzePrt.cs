using System.Windows.Forms;
using AlsaZo;

namespace MTpro
{
    /// <summary>
    /// Dialog of the drawing analysis: the number of entities of each type, and a choice of the
    /// type to delete. The last choice, "far out", sets EntType to Undefined, which deletes the
    /// entities lying at the coordinate limit. OK starts the deletion.
    /// </summary>
    public class FormAnalyzePrt : FormPlain
    {
        public MegaType EntType { get; set; }

        public Label lblNoOfPointValue, lblNoOfLineValue, lblNoOfArcValue, lblNoOfCircleValue, lblNoOfEllipsValue,
            lblNoOfEllipseArcsValue, lblNoOfMacroValue, lblNoOfEndMacroValue, lblNoOf3DObjectValue, lblNoOfFilesValue,
            lblNoOfTextLineValue, lblNoOfTextBlockValue, lblNoOfPolylinesValue, lblNoOfDimensionsValue,
            lblNoOfSrafureValue, lblNoOfObjectsValue;

        public FormAnalyzePrt() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Analyze", "Analiza risbe"))
        {
            EntType = MegaType.MEGA_POINT;
            lblNoOfPointValue = AddType("Points", MegaType.MEGA_POINT);
            lblNoOfLineValue = AddType("Lines", MegaType.MEGA_LINE);
            lblNoOfArcValue = AddType("Arcs", MegaType.MEGA_ARC);
            lblNoOfCircleValue = AddType("Circles", MegaType.MEGA_CIRC);
            lblNoOfEllipsValue = AddType("Ellipses", MegaType.MEGA_ELLIPSE);
            lblNoOfEllipseArcsValue = AddType("Ellipse arcs", MegaType.MEGA_XELLIPSE);
            lblNoOfMacroValue = AddType("Macros", MegaType.MEGA_MACRO);
            lblNoOfEndMacroValue = AddType("Macro ends", MegaType.MEGA_ENDMACRO);
            lblNoOf3DObjectValue = AddType("3D objects", MegaType.MEGA_3DOBJECT);
            lblNoOfFilesValue = AddType("Embedded files", MegaType.MEGA_EMBEDDED_VECT);
            lblNoOfTextLineValue = AddType("Text lines", MegaType.MEGA_TEXT);
            lblNoOfTextBlockValue = AddType("Text blocks", MegaType.MEGA_TEXTBLOCK);
            lblNoOfPolylinesValue = AddType("Polylines", MegaType.MEGA_POLYLINE);
            // The linear type stands for every kind of dimension.
            lblNoOfDimensionsValue = AddType("Dimensions", MegaType.MEGA_DIM_LINEAR);
            lblNoOfSrafureValue = AddType("Hatches", MegaType.MEGA_XHATCH);
            AddType("Far out (coordinate limit)", MegaType.Undefined);
            lblNoOfObjectsValue = AddRow("All", new Label { AutoSize = true });
            btnOK.Text = "Delete";
            AddButtons();
        }

        /// <summary>
        /// A row with a choice button for the type and a label for its count.
        /// </summary>
        private Label AddType(string text, MegaType type)
        {
            RadioButton rb = new RadioButton { Text = text, AutoSize = true, Checked = type == EntType };
            rb.CheckedChanged += (s, e) => { if (rb.Checked) EntType = type; };
            Label value = new Label { AutoSize = true };
            int row = table.RowCount++;
            table.Controls.Add(rb, 0, row);
            table.Controls.Add(value, 1, row);
            return value;
        }
    }
}
