/*
 * Shows a registration dialog with an editable user name and a read-only summary of the licence
 * state. Both are read once in the constructor from Global.SettingsMTpro and
 * Global.CopyProtection. LicenceText builds one line for the valid-until date, then one line per
 * module with its state. OK writes the trimmed user name back into the MTpro settings and saves
 * them; it does not touch the licence object.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Registration screen: shows the licence state (valid date and the state of each module) as
    /// the copy protection read it, and the registered user's name, which is kept in the MTpro
    /// settings. It changes no licence state.
    /// </summary>
    public class FormRegistration : Form
    {
        private Label lblUser;
        private TextBox textUser;
        private TextBox textLicence;
        private Button btnOK;
        private Button btnCancel;

        public FormRegistration()
        {
            lblUser = new Label();
            textUser = new TextBox();
            textLicence = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblUser.AutoSize = true;
            lblUser.Location = new Point(12, 15);
            lblUser.Name = "lblUser";
            lblUser.Text = LangSupp.Data?.LoadString("FormRegistration.lblUser", "Uporabnik:") ?? "Uporabnik:";

            textUser.Location = new Point(110, 12);
            textUser.Name = "textUser";
            textUser.Size = new Size(290, 20);
            // The null-conditional leaves the box empty when no MTpro settings are loaded.
            textUser.Text = Global.SettingsMTpro?.User;

            textLicence.Location = new Point(12, 44);
            textLicence.Multiline = true;
            textLicence.Name = "textLicence";
            textLicence.ReadOnly = true;
            textLicence.ScrollBars = ScrollBars.Vertical;
            textLicence.Size = new Size(388, 180);
            // Filled once here, so the text does not change while the dialog is open.
            textLicence.Text = LicenceText();

            btnOK.Location = new Point(244, 236);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(325, 236);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = LangSupp.Common?.LoadString("Cancel", "Prekliči") ?? "Prekliči";

            // Enter in the user box runs btnOK_Click, which saves the name.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(412, 273);
            Controls.Add(lblUser);
            Controls.Add(textUser);
            Controls.Add(textLicence);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormRegistration";
            StartPosition = FormStartPosition.CenterScreen;
            Text = LangSupp.Data?.LoadString("FormRegistration", "Registracija") ?? "Registracija";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Returns an empty string when no copy protection object exists. Otherwise it returns the
        /// valid date, then one "module: state" line per module. A null module list gives just the
        /// date line.
        /// </summary>
        private static string LicenceText()
        {
            var cp = Global.CopyProtection;
            if (cp == null)
                return string.Empty;
            var sb = new StringBuilder();
            // The date uses the current culture's short date format.
            sb.AppendLine((LangSupp.Data?.LoadString("FormRegistration.ValidDate", "Veljavno do:") ?? "Veljavno do:") + " " + cp.ValidDate.ToShortDateString());
            if (cp.Modules != null)
            {
                foreach (var module in cp.Modules)
                    sb.AppendLine(module.Module + ": " + module.State);
            }
            return sb.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without settings nothing is saved, but the dialog still closes with OK.
            if (Global.SettingsMTpro != null)
            {
                // Surrounding spaces are removed before saving, so a blank name is saved as an
                // empty string.
                Global.SettingsMTpro.User = textUser.Text.Trim();
                Global.SettingsMTpro.Save();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
