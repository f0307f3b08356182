using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Handlers of the remote connection fields.
    /// </summary>
    public partial class FormManager
    {
        /// <summary>
        /// Copying to the right side is allowed when it is another database than the local one.
        /// </summary>
        private bool CopyToRight()
        {
            bool sameServer = string.Equals(textDatasource.Text.Trim(), Global.DB.Datasource ?? string.Empty, StringComparison.OrdinalIgnoreCase);
            bool sameDatabase = string.Equals(textDatabase.Text.Trim(), Global.DB.Database ?? string.Empty, StringComparison.OrdinalIgnoreCase);
            return !(sameServer && sameDatabase);
        }

        /// <summary>
        /// A server name is needed to connect.
        /// </summary>
        private void TextDatasource_TextChanged(object sender, EventArgs e)
        {
            btnConnect.Enabled = textDatasource.Text.Trim().Length > 0 || (FbServerType)cmbServerType.SelectedIndex == FbServerType.Embedded;
            btnRight.Enabled = CopyToRight();
        }

        /// <summary>
        /// The embedded server opens the database file directly, without server name and port.
        /// </summary>
        private void cmbServerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool embedded = (FbServerType)cmbServerType.SelectedIndex == FbServerType.Embedded;
            textDatasource.Enabled = !embedded;
            textPort.Enabled = !embedded;
            TextDatasource_TextChanged(sender, e);
        }

        /// <summary>
        /// Picks the metadata script (.mds) the script buttons use.
        /// </summary>
        private void textMdsPath_Button_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "*.mds|*.mds|*.*|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textMdsPath.Text = dialog.FileName;
            }
        }
    }
}
