/*
 * Holds order-form handlers that launch an updater beside the executable and open a remarks
 * dialog. The remark's name comes from the double-clicked text box and is passed to ShowRemarks.
 * On OK, names starting with OP_ go to the current order-position grid row and its mirror text
 * box. Other names go through SetValueOrElements. The matching save button is then enabled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.OleDb;
using System.IO;

namespace MelbeMex
{
    public partial class FormOrders : Form
    {
        #region events

        #region LinkedAll

        private void btnOnlineUpdate_Click(object sender, EventArgs e)
        {
            // If the updater is absent, the click does nothing.
            if (System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "WebUpdate.exe")))
            {
                Process.Start(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "WebUpdate.exe"));
            }
        }

        private void textOE_REMARK_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Stripping "text" from the name gives the remark type, e.g. textOE_REMARK gives
                // OE_REMARK, which takes the non-OP_ branch.
                ShowRemarks(((TextBox) sender).Name.Replace("text", ""),sender);
            }
            catch (SystemException ex)
            {
                // A null CurrentCell or a missing grid column inside ShowRemarks surfaces here,
                // since both exceptions derive from SystemException.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void ShowRemarks(string remType, object senderTextBox = null, object senderColumn = null)
        {
            using (FormRemarks FormRemark = new FormRemarks())
                {
                    FormRemark.RemType = remType;

                    if (FormRemark.ShowDialog() == DialogResult.OK)
                    {
                        if (remType.ToUpper().StartsWith("OP_"))
                        {
                            // The grid must have a column named exactly remType.
                            dgvORPOSITIONS.Rows[dgvORPOSITIONS.CurrentCell.RowIndex].Cells[remType].Value = FormRemark.RemText;
                            if (senderColumn != null)
                            {
                                // Moving right and back needs a column to the right of the current
                                // one, otherwise the indexer throws.
                                dgvORPOSITIONS.CurrentCell = dgvORPOSITIONS[dgvORPOSITIONS.CurrentCell.ColumnIndex + 1, dgvORPOSITIONS.CurrentCell.RowIndex];
                                dgvORPOSITIONS.CurrentCell = dgvORPOSITIONS[dgvORPOSITIONS.CurrentCell.ColumnIndex - 1, dgvORPOSITIONS.CurrentCell.RowIndex];
                            }

                            // The search is recursive, so nested panels are included.
                            TextBox TB = Controls.Find("text" + remType, true).FirstOrDefault() as TextBox;

                            if (TB != null)
                            {
                                TB.Text = FormRemark.RemText;
                            }

                            btnSaveOrPosition.Enabled = true;
                        }
                        else
                        {
                            SetValueOrElements(remType,FormRemark.RemText);
                            btnSaveOrElements.Enabled = true;
                        }
                    }
                }
        }

        #endregion

        #endregion
    }
}
