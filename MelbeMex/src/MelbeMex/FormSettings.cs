/*
 * Edits two settings objects in one tabbed dialog, each through a property grid. One is the
 * general paths and language parameters in Global.Params, the other the MTpro settings in
 * Global.SettingsMTpro. The grids change those objects in memory as soon as a value is edited. OK
 * writes both to disk, Params first. Cancel only skips the save, so values changed in the grids
 * remain in the in-memory objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Settings screen (SETUP): the paths and language settings (Path.xml) and the MTpro
    /// settings (MegaT.xml), each in a property grid. OK saves both.
    /// </summary>
    public class FormSettings : Form
    {
        private TabControl tabControl1;
        private TabPage tabPageParams;
        private TabPage tabPageMTpro;
        private PropertyGrid propertyGridParams;
        private PropertyGrid propertyGridMTpro;
        private Button btnOK;
        private Button btnCancel;
        private Panel panelButtons;

        public FormSettings()
        {
            tabControl1 = new TabControl();
            tabPageParams = new TabPage();
            tabPageMTpro = new TabPage();
            propertyGridParams = new PropertyGrid();
            propertyGridMTpro = new PropertyGrid();
            btnOK = new Button();
            btnCancel = new Button();
            panelButtons = new Panel();
            SuspendLayout();

            propertyGridParams.Dock = DockStyle.Fill;
            propertyGridParams.Name = "propertyGridParams";
            // The grid edits this shared object directly rather than a copy.
            propertyGridParams.SelectedObject = Global.Params;
            tabPageParams.Controls.Add(propertyGridParams);
            tabPageParams.Name = "tabPageParams";
            tabPageParams.Text = LangSupp.Data?.LoadString("FormSettings.tabPageParams", "Splošno") ?? "Splošno";

            propertyGridMTpro.Dock = DockStyle.Fill;
            propertyGridMTpro.Name = "propertyGridMTpro";
            propertyGridMTpro.SelectedObject = Global.SettingsMTpro;
            tabPageMTpro.Controls.Add(propertyGridMTpro);
            tabPageMTpro.Name = "tabPageMTpro";
            tabPageMTpro.Text = "MTpro";

            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Name = "tabControl1";
            tabControl1.TabPages.Add(tabPageParams);
            tabControl1.TabPages.Add(tabPageMTpro);

            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(352, 8);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;

            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(433, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = LangSupp.Common?.LoadString("Cancel", "Prekliči") ?? "Prekliči";

            panelButtons.Controls.Add(btnOK);
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 41;
            panelButtons.Name = "panelButtons";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(520, 560);
            Controls.Add(tabControl1);
            Controls.Add(panelButtons);
            Name = "FormSettings";
            StartPosition = FormStartPosition.CenterScreen;
            Text = LangSupp.Data?.LoadString("FormSettings", "Nastavitve") ?? "Nastavitve";
            ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Saved in this order: if the first save throws, the second is not attempted. If
                // the second throws, the first file is already written; either way the dialog
                // stays open.
                Global.Params.Save();
                Global.SettingsMTpro.Save();
                DialogResult = DialogResult.OK;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
