using System;
using System.Windows.Forms;
using AlsaZo;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// The 2D dialog of the CNC3D command: the panel and start point values (Data) and the 2D
    /// commands. A command button sets Cnc.Cmd and closes the dialog with OK; Cnc.MainFunction
    /// runs the command. After "edit panel" or "edit start point" the clicked entity is in ent,
    /// and Apply writes the edited values back to it.
    /// </summary>
    public class FormCnc2D : Form
    {
        /// <summary>
        /// Entity whose values are being edited (panel polyline or start point circle), or null.
        /// </summary>
        public CMegaEntity ent;

        private readonly PropertyGrid gridPanel;
        private readonly PropertyGrid gridStart;

        public FormCnc2D()
        {
            Name = "FormCnc2D";
            Text = LangSupp.MTpro.LoadString("FormCnc2D", "Cnc 2D");
            Data = new FormCnc2DData();
            StartPosition = FormStartPosition.CenterScreen;
            Width = 720;
            Height = 620;

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            gridPanel = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
            gridStart = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
            split.Panel1.Controls.Add(gridPanel);
            split.Panel2.Controls.Add(gridStart);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 200, FlowDirection = FlowDirection.TopDown };
            AddCommand(buttons, "Cnc2D.Rectangle", "Panel", CncCommands.CMD_MAKE_RECTANGLE);
            AddCommand(buttons, "Cnc2D.Contour", "Kontura", CncCommands.CMD_GET_KONTURA);
            AddCommand(buttons, "Cnc2D.Grave", "Graviranje", CncCommands.CMD_GRAVE_KONTURA);
            AddCommand(buttons, "Cnc2D.Polylines", "Polilinije", CncCommands.CMD_POLYLINES);
            AddCommand(buttons, "Cnc2D.EntryArc", "Vhodni lok", CncCommands.CMD_ENTRY_ARC);
            AddCommand(buttons, "Cnc2D.EntryCorner", "Vhod v kot", CncCommands.CMD_ENTRY_VOGAL);
            AddCommand(buttons, "Cnc2D.EntryTangent", "Tangentni lok", CncCommands.CMD_ENTRY_LOK_KTT);
            AddCommand(buttons, "Cnc2D.EditPanel", "Uredi panel", CncCommands.CMD_EDIT_PANEL);
            AddCommand(buttons, "Cnc2D.EditStart", "Uredi startno točko", CncCommands.CMD_EDIT_START);
            AddCommand(buttons, "Cnc2D.Order", "Vrstni red", CncCommands.CMD_SET_ORDER);
            AddCommand(buttons, "Cnc2D.Create", "Izdelaj program", CncCommands.CMD_CREATE_CODE_2D);
            AddCommand(buttons, "Cnc2D.Form3D", "Cnc 3D", CncCommands.CMD_FORM_CNC3D);

            Button apply = new Button { Text = LangSupp.MTpro.LoadString("Cnc2D.Apply", "Shrani spremembe"), Width = 180 };
            apply.Click += (s, e) => ApplyToEntity();
            buttons.Controls.Add(apply);

            Button cancel = new Button { Text = LangSupp.MTpro.LoadString("Cancel", "Prekliči"), Width = 180, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(cancel);
            CancelButton = cancel;

            Controls.Add(split);
            Controls.Add(buttons);
        }

        public FormCnc2DData Data { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            gridPanel.SelectedObject = Data.Panel;
            gridStart.SelectedObject = Data.StartPnt;
        }

        private void AddCommand(FlowLayoutPanel panel, string key, string text, CncCommands cmd)
        {
            Button button = new Button { Text = LangSupp.MTpro.LoadString(key, text), Width = 180 };
            button.Click += (s, e) =>
            {
                Cnc.Cmd = cmd;
                DialogResult = DialogResult.OK;
            };
            panel.Controls.Add(button);
        }

        /// <summary>
        /// Writes the edited panel or start point values into the entity that was read for
        /// editing.
        /// </summary>
        private void ApplyToEntity()
        {
            if (ent == null)
                return;
            if (ent is CMegaPolyLine)
            {
                // The values go into the panel's info first; then the outline, its dimensions
                // and its label follow the changed oversizes.
                Tools2D.WritePanel(ent, Data.Panel);
                Tools2D.ExChangePanel(ent.id, Data.Panel);
            }
            else if (ent is CMegaCircle)
                Tools2D.WriteStartPoint(ent, this);
            Megacad.Savecount();
            ent = null;
        }
    }
}
