using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;
using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// The holes wizard dialog: a list of hole groups, the parameters of the chosen group's
    /// settings node, and buttons for the automatic run, deleting holes and choosing another
    /// macro (each closes the dialog with OK and sets Action). OK alone inserts the chosen group
    /// (Action None). With HoleData set, the dialog only edits the settings of that hole's group.
    /// </summary>
    public class FormHolesWizard : FormPlain
    {
        public HolesWizardFormSettings Settings { get; private set; }
        public HolesWizardActions Action { get; set; }
        public DrillTypes Type { get; set; }
        public ElementTypes ElemType { get; set; }
        public bool ShowHandleDoorType { get; set; }
        public bool ShowParamGrid { get; set; }
        /// <summary>
        /// Set for a run on a given type (the automatic handles and silencers); the group list is
        /// then locked.
        /// </summary>
        public bool Auto { get; set; }
        public HoleNode HoleData { get; set; }
        public Label LabelSelMac { get; private set; }

        private ListBox lstTypes;
        private Label lblElemType;
        private DataGridView grid;
        private FlowLayoutPanel actions;
        private TextBox txtMeasure;
        private Dictionary<DrillTypes, NodeObject> nodes;

        public FormHolesWizard() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("HolesWizard", "Čarovnik lukenj"))
        {
            Settings = new HolesWizardFormSettings();
            Settings.ReadNodesName();
            // The connectors' default sides, which the automatic run reads, start at ConnectorSides' defaults.
            Settings.ConnConnector.DefaultSides = new ConnectorSides();
            Settings.ConnConnector.DefaultSides.SetDefaults();
            nodes = new Dictionary<DrillTypes, NodeObject>
            {
                { DrillTypes.ShelveHoles, Settings.ShelveHoles },
                { DrillTypes.Connector, Settings.ConnConnector },
                { DrillTypes.Hinge, Settings.Hinge },
                { DrillTypes.Handle, Settings.Handle },
                { DrillTypes.Silencer, Settings.Silencer },
                { DrillTypes.Leg, Settings.Leg },
                { DrillTypes.Lift, Settings.Lift },
                { DrillTypes.Lock, Settings.Lock },
                { DrillTypes.SlidingDoor, Settings.Sliding },
                { DrillTypes.InteriorHoles, Settings.InteriorHoles },
                { DrillTypes.FreeHoles, Settings.FreeHoles },
            };
            Type = DrillTypes.ShelveHoles;
            ShowParamGrid = true;

            LabelSelMac = AddRow("Macro", new Label { AutoSize = true });
            lblElemType = AddRow("Element", new Label { AutoSize = true });
            lstTypes = AddRow("Holes", new ListBox { Height = 180, DisplayMember = "Name" });
            lstTypes.Items.AddRange(nodes.Values.ToArray());
            lstTypes.SelectedIndexChanged += (s, e) => ShowNode();
            grid = AddWide(new DataGridView { Width = 420, Height = 240, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false });
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Value", "Value");
            grid.Columns[0].ReadOnly = true;
            grid.CellEndEdit += Grid_CellEndEdit;
            txtMeasure = AddMeasureRow("Distance", new TextBox());

            actions = AddWide(new FlowLayoutPanel { AutoSize = true });
            AddAction("Auto", HolesWizardActions.Auto);
            AddAction("Delete", HolesWizardActions.Delete);
            AddAction("Select macro", HolesWizardActions.SelectMacro);
            btnOK.Click += (s, e) => { if (HoleData == null) Action = HolesWizardActions.None; };
            AddButtons();
        }

        private void AddAction(string text, HolesWizardActions action)
        {
            Button btn = new Button { Text = text, DialogResult = DialogResult.OK, AutoSize = true };
            btn.Click += (s, e) => Action = action;
            actions.Controls.Add(btn);
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            if (HoleData != null)
            {
                // The chosen hole's group starts with the hole's own sides.
                Type = HoleData.Type;
                NodeObject node;
                if (nodes.TryGetValue(Type, out node) && node.Parameters["Sides"] != null && HoleData.Parameters["Sides"] != null)
                    node.Parameters["Sides"].Value = HoleData.Parameters["Sides"].StringValue;
            }
            actions.Visible = HoleData == null;
            lstTypes.Enabled = HoleData == null && !Auto;
            lblElemType.Text = ShowHandleDoorType ? ElemType.ToString() : "";
            grid.Visible = ShowParamGrid || ShowHandleDoorType;
            NodeObject selected;
            if (nodes.TryGetValue(Type, out selected)) lstTypes.SelectedItem = selected;
            ShowNode();
        }

        private NodeObject CurrentNode()
        {
            return lstTypes.SelectedItem as NodeObject;
        }

        /// <summary>
        /// Lists the parameters of the chosen group; with only the sides asked, only the sides.
        /// </summary>
        private void ShowNode()
        {
            grid.Rows.Clear();
            NodeObject node = CurrentNode();
            if (node == null) return;
            Type = nodes.First(p => p.Value == node).Key;
            foreach (Parameter par in node.Parameters.Where(p => !p.Reserved))
            {
                if (!ShowParamGrid && par.Name != "Sides") continue;
                int row = grid.Rows.Add(string.IsNullOrEmpty(par.Description) ? par.Name : par.Description, par.StringValue);
                grid.Rows[row].Tag = par;
            }
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Parameter par = grid.Rows[e.RowIndex].Tag as Parameter;
            if (par == null) return;
            // The grid shows values as StringValue does, with a decimal point; a comma counts too.
            string text = System.Convert.ToString(grid.Rows[e.RowIndex].Cells[1].Value);
            if (par is ParFloat)
                par.Value = VelraLin.MtConvert.SafeStrToFloat(text);
            else
                par.Value = text;
        }

        /// <summary>
        /// After a measured distance: puts it into the parameter of the current grid row.
        /// </summary>
        public void ProcessEvent()
        {
            if (grid.CurrentRow == null || CurrentTextBox == null) return;
            grid.CurrentRow.Cells[1].Value = CurrentTextBox.Text;
            Grid_CellEndEdit(grid, new DataGridViewCellEventArgs(1, grid.CurrentRow.Index));
        }
    }
}
