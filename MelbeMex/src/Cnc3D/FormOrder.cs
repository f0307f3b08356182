using System;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// The order dialog of the CNC3D command: lists the start points of the drawing (numbered in
    /// the drawing) so that their machining order (st_kon) can be changed. OK writes the order
    /// into the start points and goes back to the 2D dialog; either way the numbers are removed.
    /// </summary>
    public class FormOrder : Form
    {
        /// <summary>
        /// The start points, filled by Tools2D.SetStartPointOrder.
        /// </summary>
        public StartPointList pStartPoints = new StartPointList();

        private readonly DataGridView grid;

        public FormOrder()
        {
            Name = "FormOrder";
            Text = LangSupp.MTpro.LoadString("FormOrder", "Vrstni red obdelav");
            StartPosition = FormStartPosition.CenterScreen;
            Width = 640;
            Height = 480;

            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false
            };
            AddColumn("st_kon", false);
            AddColumn("zap_st", true);
            AddColumn("st_obd", true);
            AddColumn("Tool", true);
            AddColumn("ToolDesc", true);
            AddColumn("KonturaType", true);
            AddColumn("Dep", true);

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = LangSupp.MTpro.LoadString("Cancel", "Prekliči"), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(grid);
            Controls.Add(buttons);
        }

        private void AddColumn(string property, bool readOnly)
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = property,
                HeaderText = LangSupp.MTpro.LoadString(property, property),
                ReadOnly = readOnly
            });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            grid.DataSource = null;
            grid.DataSource = pStartPoints.ToList();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            grid.EndEdit();
            if (DialogResult == DialogResult.OK)
            {
                Tools2D.SaveStartOrder(pStartPoints);
                Megacad.Savecount();
                Cnc.Cmd = CncCommands.CMD_FORM_CNC2D;
            }
            Tools2D.DeleteNumbers();
            base.OnFormClosed(e);
        }
    }
}
