/*
 * Offers the five door kinds as radio buttons named after their ElementTypes values. DoorLeft is
 * checked and set at the start, and checking another button stores its value in Type for the
 * caller.
 */
using System.Windows.Forms;
using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// Choice of the kind of door a front template gets.
    /// </summary>
    public class FormDoorType : FormPlain
    {
        public ElementTypes Type { get; private set; }

        public FormDoorType() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DoorType", "Vrsta vrat"))
        {
            Type = ElementTypes.DoorLeft;
            foreach (ElementTypes t in new[] { ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop, ElementTypes.DoorLift, ElementTypes.DoorSlide })
            {
                // Each handler captures its own copy of the value, so a button always sets the
                // kind it shows.
                ElementTypes type = t;
                RadioButton rb = AddWide(new RadioButton { Text = t.ToString(), AutoSize = true, Checked = t == Type });
                rb.CheckedChanged += (s, e) => { if (rb.Checked) Type = type; };
            }
            AddButtons();
        }
    }
}
