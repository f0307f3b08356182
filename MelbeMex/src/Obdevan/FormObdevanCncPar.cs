/*
 * Dialog that shows the ObdevanCncPar object held in Value in a property grid so that its
 * properties can be edited in place. OK and Cancel only set the dialog result. The grid writes
 * each edit straight to the object, so pressing Cancel does not undo changes already made to
 * Value.
 */
using System;
using System.Windows.Forms;
using MelbeMex;
using VelraLin.LanguageSupport;

namespace Obdevan
{
    /// <summary>
    /// Edits the CNC parameters of a work order line (ObdevanCncPar) in a property grid.
    /// </summary>
    public class FormObdevanCncPar : Form
    {
        private readonly PropertyGrid grid;

        public FormObdevanCncPar()
        {
            Name = "FormObdevanCncPar";
            Text = LangSupp.Data.LoadString("FormObdevanCncPar", "CNC parametri");
            StartPosition = FormStartPosition.CenterScreen;
            Width = 400;
            Height = 320;

            grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = LangSupp.Data.LoadString("Cancel", "Prekliči"), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(grid);
            // The Fill grid is added before the Bottom panel because Windows Forms docks from the
            // last-added control. The button strip therefore takes the bottom first and the grid
            // fills what is left.
            Controls.Add(buttons);
            // This default gives OnLoad an object to show when the caller sets none. A Value the
            // caller assigns before ShowDialog replaces it.
            Value = new ObdevanCncPar();
        }

        public ObdevanCncPar Value { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The grid is bound at load, not in the Value setter, so it shows whatever Value holds
            // when the dialog opens. Setting Value after the form has loaded does not refresh the
            // grid.
            grid.SelectedObject = Value;
        }
    }
}
