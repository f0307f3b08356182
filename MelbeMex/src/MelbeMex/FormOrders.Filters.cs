/*
 * Handles several parts of the orders form: a read-only lockdown of the editing controls,
 * drag-and-drop of element pictures, text-box filters on three binding sources of the Obdevan
 * grids, week navigation for the dispatch view, and toggling an element's texture direction. Most
 * button and grid handlers pass straight to the shared obdevanOrders helper, handing it the form
 * itself. The filter methods rebuild the DataView filter string from scratch on every key release
 * and then add a clause for the selected tab. The texture toggle swaps the element's length and
 * width in the bound row and writes both to the ORELEMENTS table at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelraLin;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic;
using AlsaZo;
using System.Drawing;
using NetTopologySuite.Geometries;
using System.ServiceModel;
using System.Globalization;
using System.Drawing.Printing;

namespace MelbeMex
{
  public partial class FormOrders : Form
  {
    
    #region READ_ONLY

    /// <summary>
    /// PARTNER
    /// </summary>
    private void SetPermmision()
    {
      // Every child of the optimizer tab is disabled; in WinForms a disabled container also makes
      // all of its descendants unusable.
      foreach (Control item in tabMegaOPTIMIZER.Controls)
      {
        item.Enabled = false;
      }

      //PLANSKI NALOGI
      foreach (Control item in tabControl2.Controls)
      {
        // These three pages stay enabled so a read-only user can still open and view them.
        if (item.Name != "tabIzbor" && 
            item.Name != "tabPageDelovniNalog" && 
            item.Name != "tabPageMaterials")
        {
          // This page is only partly locked: everything except the advance-invoice grid and its
          // print button is disabled, and that grid is made read-only. The continue skips the
          // blanket disable below, which would otherwise lock those two controls as well.
          if (item.Name == "tabProdKriSlika")
          {
            foreach (Control control in tabProdKriSlika.Controls)
            {
              if (control.Name != "dgvADVINVOICES" &&
                control.Name != "btnPrintAdvInvoice")
              {
                control.Enabled = false;
              }
            } 
            dgvADVINVOICES.ReadOnly = true;
            continue;
          }
          item.Enabled = false;
        }
      }

      //DELOVNI NALOG
      foreach (Control c in tabControl3.Controls)
      {
        // In tabControl3 only these two pages remain usable; every other page is disabled.
        if (c.Name != "tabPozIzbor" && c.Name != "tabPozMaterial")
        {
          c.Enabled = false;
        }
      }

      // The position panel and the materials tab are disabled as whole containers, with no
      // exceptions.
      foreach (Control c in panelPos.Controls)
      {
        c.Enabled = false;
      }

      foreach (Control c in tabMaterials.Controls)
      {
        c.Enabled = false;
      }

      foreach (Control c in tabAddData.Controls)
      {
        // Inside tabAddData the split container is left enabled so the grids it holds can still be
        // viewed.
        if (c.Name != "splitContainer3" && c.Name != "tabPozMaterial")
        {
          c.Enabled = false;
        }
      }

      // The toolbar buttons for orders, positions and elements are switched off, including the
      // buttons that move elements up and down.
      btnNew.Enabled = btnCopy.Enabled = btnSave.Enabled = btnDelete.Enabled = false;
      btnNewOrPosition.Enabled = btnCopyOrPosition.Enabled = btnSaveOrPosition.Enabled = btnDeleteOrPosition.Enabled = false;
      btnNewOrElements.Enabled = btnCopyOrElements.Enabled = btnSaveOrElements.Enabled = btnDeleteOrElements.Enabled = btnDownOrElements.Enabled = btnUpOrElements.Enabled = false;

      // The grids are set Enabled so they can still be scrolled and selected, while ReadOnly below
      // blocks editing. A grid only responds if every container above it is enabled too.
      dgvORPOSITIONS.Enabled = true;
      dgvORELEMEXTRAMAT.Enabled = true;
      dgvORELEMENTS.Enabled = true;
      dgvORELEMCNC.Enabled = true;
      dgvORELEMACT.Enabled = true;
      dgvORPOSMAT.Enabled = true;

      dgvORPOSITIONS.ReadOnly = true;
      dgvORELEMEXTRAMAT.ReadOnly = true;
      dgvORELEMENTS.ReadOnly = true;
      dgvORELEMCNC.ReadOnly = true;
      dgvORELEMACT.ReadOnly = true;
      dgvORPOSMAT.ReadOnly = true;

      // The position tab control stays enabled so the user can switch between its pages.
      tabControlPosition.Enabled = true;

      // Previewing a shape is still allowed; the assign and change actions that alter data are
      // not.
      btnPreviewShape.Enabled = true;
      btnAssignAllORELEMEXTRAMAT.Enabled = false;
      btnChangeMaterials.Enabled = false;
      btnChangeElements.Enabled = false;
      btnOblikaElementa.Enabled = false;
      btnAssignAllORELEMCNC.Enabled = false;
      // These are the open and delete buttons exposed by the element picture control.
      pictureOrderElement.btnOpen.Enabled = false;
      pictureOrderElement.btnDelete.Enabled = false;

      dgvORMATERIALS.ReadOnly = true;
      dgvORACTIVITIES.ReadOnly = true;
      dgvORPOSMAT.ReadOnly = true;
      dgvORPOSACT.ReadOnly = true;

      lblrOrPosMatKey.Enabled = false;
      lblrOrPosMatKeyValue.Enabled = false;
      lblrOrPosMatDescription.Enabled = false;
      lblrOrPosMatDescriptionValue.Enabled = false;
      panel16.Enabled = false;

      // Everything in panel18 except the dispatch grid is disabled.
      foreach (Control item in panel18.Controls)
      {
        if (item.Name != "dgvMELUODPREMA")
        {
          item.Enabled = false;
        }
      }
      panel14.Enabled = false;
      panel15.Enabled = false;

      // Same pattern as above: the grids can be navigated but not edited.
      dgvMELUZN.Enabled = true;
      dgvMELUAB.Enabled = true;
      dgvMELUDN.Enabled = true;
                      
      dgvMELUZN.ReadOnly = true;
      dgvMELUAB.ReadOnly = true;
      dgvMELUDN.ReadOnly = true;

      // New, copy, save and delete are switched off for both sets of Obdevan order buttons.
      btnNewMELUZN.Enabled = btnCopyMELUZN.Enabled = btnSaveMELUZN.Enabled = btnDeleteMELUZN.Enabled = false;
      btnObdevanOrderNew.Enabled = btnObdevanOrderCopy.Enabled = btnObdevanOrderSave.Enabled = btnObdevanOrderDelete.Enabled = false;      

      btnDeleteMELUAB.Enabled = false;
    }
    #endregion

    /// <summary>
    /// Only file drops get the Copy effect. With None the drop is refused, so DragDrop does not
    /// fire for text or other data.
    /// </summary>
    private void FormOrders_DragEnter(object sender, DragEventArgs e)
    {
      // Check if the Dataformat of the data can be accepted
      // (we only accept file drops from Explorer, etc.)
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
        e.Effect = DragDropEffects.Copy;
      else
        e.Effect = DragDropEffects.None;
    }

    /// <summary>
    /// Takes the first dropped file and pastes it into whichever of the two picture text boxes lies
    /// under the cursor.
    /// </summary>
    private void FormOrders_DragDrop(object sender, DragEventArgs e)
    {
      try
      {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
          // Extract the data from the DataObject-Container into a string list
          string[] FileList = (string[])e.Data.GetData(DataFormats.FileDrop);

          string file = string.Empty;
          // If the drop list has no entries, indexing it throws IndexOutOfRangeException; the
          // catch below reports it as an error.
          if (!string.IsNullOrEmpty(FileList[0]))
          {
            file = FileList[0].ToString();
          }

          System.Drawing.Point location = new System.Drawing.Point() { X = 0, Y = 0 };
          if (!string.IsNullOrEmpty(file))
          {            
            // e.X and e.Y are screen coordinates, so the box's client origin is converted to the
            // screen before the bounds test. Example: a box at screen (400,300) that is 200×20
            // accepts a drop at (450,310). The edges count as inside.
            location = textOE_PIC_FILE.PointToScreen(new System.Drawing.Point(x: 0, y: 0));
            if (e.X >= location.X && e.X <= location.X + textOE_PIC_FILE.Width && e.Y >= location.Y && e.Y <= location.Y + textOE_PIC_FILE.Height)
            {
              // selectElPicFile is set before PastePic because PastePic uses it to choose which
              // preview to load.
              selectElPicFile = SelectElPicFile.Pic1;
              PastePic(file ,textOE_PIC_FILE);
            }

            // The second box is checked on its own, not as an else, so overlapping bounds would
            // paste into both.
            location = textOE_PIC_FILE2.PointToScreen(new System.Drawing.Point(x: 0, y: 0));
            if (e.X >= location.X && e.X <= location.X + textOE_PIC_FILE2.Width && e.Y >= location.Y && e.Y <= location.Y + textOE_PIC_FILE2.Height)
            {
              selectElPicFile = SelectElPicFile.Pic2;
              PastePic(file, textOE_PIC_FILE2);
            }
          }
        }
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }

    /// <summary>
    /// Loads the image into the matching preview, stores its path relative to the picture folder in
    /// a text box, and marks the elements as unsaved.
    /// </summary>
    private void PastePic(string file, TextBoxButton txt = null)
    {
      // The extension is lower-cased and matched by substring, so ".JPG" passes. Any other file
      // returns silently with nothing changed.
      if (!Path.GetExtension(file).ToLower().Contains("jpg") &&
          !Path.GetExtension(file).ToLower().Contains("jpeg") &&
          !Path.GetExtension(file).ToLower().Contains("bmp") &&
          !Path.GetExtension(file).ToLower().Contains("png") &&
          !Path.GetExtension(file).ToLower().Contains("wmf"))
      {
        return;
      }

      // The preview loads from the full path, but only the path relative to the configured picture
      // folder is written to the text box.
      string relativePath = MaterialsHelper.GetRelativePath(Global.Params.PicPath, file);

      if (selectElPicFile == SelectElPicFile.Pic1)
      {
        // The image is cleared first and then loaded from the file at once. An unreadable file
        // throws, and the caller's catch reports it.
        pictureOrderElement2.pictureBox1.Image = null;
        pictureOrderElement2.pictureBox1.Load(file);
      }

      if (selectElPicFile == SelectElPicFile.Pic2)
      {
        pictureOrderElement3.pictureBox1.Image = null;
        pictureOrderElement3.pictureBox1.Load(file);
      }

      // With no target box given, the box is picked from selectElPicFile; the None state falls
      // through to the first picture box.
      if (txt == null)
      {
        if (selectElPicFile == SelectElPicFile.Pic1 || selectElPicFile == SelectElPicFile.None)
        {
          textOE_PIC_FILE.Text = relativePath;
        }
        else if (selectElPicFile == SelectElPicFile.Pic2)
        {
          textOE_PIC_FILE2.Text = relativePath;
        }
      }
      else
      {
        txt.Text = relativePath;
      }



      // Turning on the save button is the only sign that the element has unsaved changes.
      btnSaveOrElements.Enabled = true;

    }

    /// <summary>
    /// Each key release clears the other filter box, so only one text criterion is used at a time.
    /// </summary>
    private void txtMznStNaroc_KeyUp(object sender, KeyEventArgs e)
    {
      txtMZN_AB_KEYFilter.Text = string.Empty;
      SetFilterMzn("MZN_ST_NAROC");
    }

    private void txtMZN_AB_KEYFilter_KeyUp(object sender, KeyEventArgs e)
    {
      txtMznStNaroc.Text = string.Empty;
      SetFilterMzn("MZN_AB_KEY");
    }

    /// <summary>
    /// Builds a DataView row filter. The text is wrapped in LIKE '%…%' with single quotes doubled,
    /// then the selected tab's clause is added. Example: typing 12'3 on the Krila tab with the
    /// checkbox ticked gives "MZN_ST_NAROC LIKE '%12''3%' AND MZN_CONF = 1 AND MZN_PODBOJ = 0 ".
    /// </summary>
    private void SetFilterMzn(string field) 
    {
      try
      {
        //MZN_ST_NAROC !!!!
        if (field == "MZN_ST_NAROC")
        {
          if (string.IsNullOrEmpty(txtMznStNaroc.Text))
          {
            mELUZNBindingSource.RemoveFilter();
          }
          else
          {
            // Convert.ToInt16 of the checkbox state gives 1 or 0, which is compared against the
            // MZN_CONF column.
            mELUZNBindingSource.Filter = field + " LIKE '%" + txtMznStNaroc.Text.Replace("'", "''") + "%' AND MZN_CONF = " + Convert.ToInt16(chbShowObdevanConf.Checked);         
          }
        }
        else if (field == "MZN_AB_KEY")
        {
          if (string.IsNullOrEmpty(txtMZN_AB_KEYFilter.Text))
          {
            mELUZNBindingSource.RemoveFilter();
          }
          else
          {
            mELUZNBindingSource.Filter = field + " LIKE '%" + txtMZN_AB_KEYFilter.Text.Replace("'", "''") + "%' AND MZN_CONF = " + Convert.ToInt16(chbShowObdevanConf.Checked);
          }
        }

        //OBDEVAN VSE
        if (tabControlObdevan.SelectedTab == tabPageObdevanVse)
        {
          // On the "all" tab, an empty text box gives a filter that holds only the MZN_CONF
          // condition.
          if (!string.IsNullOrEmpty(mELUZNBindingSource.Filter))
          {
            mELUZNBindingSource.Filter = mELUZNBindingSource.Filter + " AND MZN_CONF = " + Convert.ToInt16(chbShowObdevanConf.Checked);
          }
          else
          {
            mELUZNBindingSource.RemoveFilter();
            mELUZNBindingSource.Filter = " MZN_CONF = " + Convert.ToInt16(chbShowObdevanConf.Checked);
          }
        }
        else if (tabControlObdevan.SelectedTab == tabPageObdevanKrila)
        {
          // The Krila, Podboji and Obloge tabs differ only in the MZN_PODBOJ value: 0, 1 or 2.
          // When there is no text filter, the MZN_CONF condition is added with it.
          if (!string.IsNullOrEmpty(mELUZNBindingSource.Filter))
          {
            mELUZNBindingSource.Filter = mELUZNBindingSource.Filter + " AND MZN_PODBOJ = 0 ";
          }
          else
          {
            mELUZNBindingSource.Filter = " MZN_PODBOJ = 0 AND MZN_CONF = " + Convert.ToInt16(chbShowObdevanConf.Checked);
          }
        }
        else if (tabControlObdevan.SelectedTab == tabPageObdevanPodboji)
        {
          if (!string.IsNullOrEmpty(mELUZNBindingSource.Filter))
          {
            mELUZNBindingSource.Filter = mELUZNBindingSource.Filter + " AND MZN_PODBOJ = 1 ";
          }
          else
          {
            mELUZNBindingSource.Filter = " MZN_PODBOJ = 1 AND MZN_CONF = " + Convert.ToInt16(chbShowObdevanConf.Checked);
          }
        }
        else if (tabControlObdevan.SelectedTab == tabPageObdevanObloge)
        {
          if (!string.IsNullOrEmpty(mELUZNBindingSource.Filter))
          {
            mELUZNBindingSource.Filter = mELUZNBindingSource.Filter + " AND MZN_PODBOJ = 2 ";
          }
          else
          {
            mELUZNBindingSource.Filter = " MZN_PODBOJ = 2 AND MZN_CONF = " + Convert.ToInt16(chbShowObdevanConf.Checked);
          }
        }

        // The grid is recoloured after filtering because the set of visible rows has changed.
        obdevanOrders.SetDataGridObdevanZnColor(this);
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }

    /// <summary>
    /// Unlike the MZN handlers, the caller recolours the grid after SetFilterMdn returns.
    /// </summary>
    private void txtMdnStNaroc_KeyUp(object sender, KeyEventArgs e)
    {
      txtMDN_AB_KEYFilter.Text = string.Empty;
      SetFilterMdn("MDN_ST_NAROC");
      obdevanOrders.SetDataGridObdevanDnColor2(dgvMELUDN);
    }

    private void txtMDN_AB_KEYFilter_KeyUp(object sender, KeyEventArgs e)
    {
      txtMdnStNaroc.Text = string.Empty;
      SetFilterMdn("MDN_AB_KEY");
      obdevanOrders.SetDataGridObdevanDnColor2(dgvMELUDN);
    }

    /// <summary>
    /// Works the same way as SetFilterMzn but has no MZN_CONF-style condition. It adds an
    /// MDN_PODBOJ clause only for the three typed tabs; any other tab keeps just the text filter,
    /// or none.
    /// </summary>
    private void SetFilterMdn(string field)
    {
      try
      {
        //MDN_ST_NAROC !!!!
        if (field == "MDN_ST_NAROC")
        {
          if (string.IsNullOrEmpty(txtMdnStNaroc.Text))
          {

            mELUDNBindingSource.RemoveFilter();
          }
          else
          {

            mELUDNBindingSource.Filter = field + " LIKE '%" + txtMdnStNaroc.Text.Replace("'", "''") + "%'";
          }
        }
        else if (field == "MDN_AB_KEY")
        {
          if (string.IsNullOrEmpty(txtMDN_AB_KEYFilter.Text))
          {
            mELUDNBindingSource.RemoveFilter();
          }
          else
          {

            mELUDNBindingSource.Filter = field + " LIKE '%" + txtMDN_AB_KEYFilter.Text.Replace("'", "''") + "%'";
          }
        }

        if (tabControlObdevanDn.SelectedTab == tabPageObdevanDnKrila)
        {
          if (!string.IsNullOrEmpty(mELUDNBindingSource.Filter))
          {
            mELUDNBindingSource.Filter = mELUDNBindingSource.Filter + " AND MDN_PODBOJ = 0";
          }
          else
          {
            mELUDNBindingSource.Filter = " MDN_PODBOJ = 0";
          }
        }
        else if (tabControlObdevanDn.SelectedTab == tabPageObdevanDnPodboji)
        {
          if (!string.IsNullOrEmpty(mELUDNBindingSource.Filter))
          {
            mELUDNBindingSource.Filter = mELUDNBindingSource.Filter + " AND MDN_PODBOJ = 1";
          }
          else
          {
            mELUDNBindingSource.Filter = " MDN_PODBOJ = 1";
          }
        }
        else if (tabControlObdevanDn.SelectedTab == tabPageObdevanDnObloge)
        {
          if (!string.IsNullOrEmpty(mELUDNBindingSource.Filter))
          {
            mELUDNBindingSource.Filter = mELUDNBindingSource.Filter + " AND MDN_PODBOJ = 2";
          }
          else
          {
            mELUDNBindingSource.Filter = " MDN_PODBOJ = 2";
          }
        }
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }

    /// <summary>
    /// Each of the three AB search boxes clears the other two before filtering, so exactly one text
    /// criterion is used.
    /// </summary>
    private void textObdevanABFindByAB_KeyUp(object sender, KeyEventArgs e)
    {
      textObdevanABFindByDelovniNalog.Text = string.Empty;
      textObdevanABFindByStevilkaNarocila.Text = string.Empty;
      SetFilterAB("MAB_KEY");
    }

    private void textObdevanABFindByDelovniNalog_KeyUp(object sender, KeyEventArgs e)
    {
      textObdevanABFindByAB.Text = string.Empty;
      textObdevanABFindByStevilkaNarocila.Text = string.Empty;
      SetFilterAB("MDN_OR_KEY");
    }

    private void textObdevanABFindByStevilkaNarocila_KeyUp(object sender, KeyEventArgs e)
    {
      textObdevanABFindByAB.Text = string.Empty;
      textObdevanABFindByDelovniNalog.Text = string.Empty;
      SetFilterAB("MDN_ST_NAROC");
    }

    /// <summary>
    /// Combines an optional LIKE filter with a date window taken from the selected year tab.
    /// Example: a tab titled "2023" keeps MAB_DATE values strictly after midnight on 31 Dec 2022
    /// and strictly before midnight on 1 Jan 2024.
    /// </summary>
    private void SetFilterAB(string field) 
    {
      try
      {
        if (field == "MAB_KEY")
        {
          if (string.IsNullOrEmpty(textObdevanABFindByAB.Text))
          {
            mELUABBindingSource.RemoveFilter();
          }
          else
          {
            mELUABBindingSource.Filter = field + " LIKE '%" + textObdevanABFindByAB.Text.Replace("'", "''") + "%'";            
          }
        }       
        else if (field == "MDN_OR_KEY")
        {
          if (string.IsNullOrEmpty(textObdevanABFindByDelovniNalog.Text))
          {
            mELUABBindingSource.RemoveFilter();
          }
          else
          {
            mELUABBindingSource.Filter = field + " LIKE '%" + textObdevanABFindByDelovniNalog.Text.Replace("'", "''") + "%'";            
          }
        }
        else if (field == "MDN_ST_NAROC")
        {
          if (string.IsNullOrEmpty(textObdevanABFindByStevilkaNarocila.Text))
          {
            mELUABBindingSource.RemoveFilter();
          }
          else
          {
            mELUABBindingSource.Filter = field + " LIKE '%" + textObdevanABFindByStevilkaNarocila.Text.Replace("'", "''") + "%'";            
          }
        }

        // The tab text must be a number; any other text throws FormatException, which the catch
        // shows.
        int year = Convert.ToInt16(tabControlMELUAB.TabPages[tabControlMELUAB.SelectedIndex].Text);
        DateTime dateFrom = new DateTime(year - 1, 12, 31, 0, 0, 0);
        DateTime dateTo = new DateTime(year + 1, 1, 1, 0, 0, 0);

        if (!string.IsNullOrEmpty(mELUABBindingSource.Filter))
        {
          // The dates go into the filter through DateTime's default string form under the current
          // culture and are parsed back by the DataView.
          mELUABBindingSource.Filter = mELUABBindingSource.Filter + " AND  (MAB_DATE > '" + dateFrom + "' AND MAB_DATE < '" + dateTo + "')";            
        }
        else
        {
          mELUABBindingSource.Filter = "(MAB_DATE > '" + dateFrom + "' AND MAB_DATE < '" + dateTo + "')";
        }        
        obdevanOrders.SetDataGridObdevanABColor2(dgvMELUAB);
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }

    /// <summary>
    /// Moves the dispatch view back one week. ExtractDate snaps the shifted date to its
    /// Monday–Sunday range and rewrites textFrom and textTo before the grid is refilled. An empty
    /// textFrom skips the shift but still refills.
    /// </summary>
    private void btnPreviousObdevanOdprema_Click(object sender, EventArgs e)
    {
      if (!string.IsNullOrEmpty(textFrom.Text.Trim()))
      {
        // The text parsed here was written by ExtractDate in day.month.year form and is parsed
        // under the current culture.
        DateTime datum = Convert.ToDateTime(textFrom.Text);
        datum = datum.AddDays(-7);
        ExtractDate(datum);
      }
      obdevanOrders.FillObdevanOdprema2(this);
    }

    private void btnNextObdevanOdprema_Click(object sender, EventArgs e)
    {
      if (!string.IsNullOrEmpty(textFrom.Text.Trim()))
      {
        DateTime datum = Convert.ToDateTime(textFrom.Text);
        datum = datum.AddDays(7);
        ExtractDate(datum);
      }
      obdevanOrders.FillObdevanOdprema2(this);
    }

    private void btnVOdpremo_Click(object sender, EventArgs e)
    {
      obdevanOrders.VOdpremo(dgvMELUDN, this);
    }

    private void btnSAOPObdevanOdprema_Click(object sender, EventArgs e)
    {
      // An enabled save button means edits are pending, so they are saved before invoicing runs.
      if (btnSaveObdevanOdprema2.Enabled)
      {
        obdevanOrders.SaveObdevanOdprema2(this);
      }

      Obdevan.ObdevanHelper.SaopFakturiranje(this);
    }

    private void btnChangeDateObdevanOdprema_Click(object sender, EventArgs e)
    {
      obdevanOrders.ChangeDateOdprema(dgvMELUODPREMA2, this);
    }

    private void btnSaveObdevanOdprema2_Click(object sender, EventArgs e)
    {
      obdevanOrders.SaveObdevanOdprema2(this);
    }

    private void btnPrintObdevanOdprema_Click(object sender, EventArgs e)
    {
      // The test is exact equality, so only Ctrl on its own opens the report designer; Ctrl+Shift
      // prints normally.
      if (ModifierKeys == Keys.Control)
      {
        obdevanOrders.PrintObdevanOdprema(this, openFromReportDesigner: true);
        return;
      }
      obdevanOrders.PrintObdevanOdprema(this, openFromReportDesigner: false);        
    }

    private void btnObdevanAbMailPdf_Click(object sender, EventArgs e)
    {
      obdevanOrders.ObdevanAbMailPdf(this);
    }

    private void btnObdevanAbChangeDate_Click(object sender, EventArgs e)
    {
      obdevanOrders.ObdevanAbChangeDate(this);
    }

    private void btnMaterialKrilaObdevanOdprema_Click(object sender, EventArgs e)
    {
      if (ModifierKeys == Keys.Control)
      {
        obdevanOrders.PrintMaterialKrilaObdevanOdprema(this, openFromReportDesigner: true);
        return;
      }
      obdevanOrders.PrintMaterialKrilaObdevanOdprema(this, openFromReportDesigner: false);       
    }

    private void btnMaterialPodbojObdevanOdprema_Click(object sender, EventArgs e)
    {

      if (ModifierKeys == Keys.Control)
      {
        obdevanOrders.PrintMaterialPodbojObdevanOdprema(this, openFromReportDesigner: true);
        return;
      }
      obdevanOrders.PrintMaterialPodbojObdevanOdprema(this, openFromReportDesigner: false);       
    }   

    private void dgvMELUODPREMA2_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
      {
        // The Delete key removes dispatch entries through the helper, not through the grid's own
        // row deletion.
        obdevanOrders.DeleteObdevanOdprema(dgvMELUODPREMA2, this);
      }
    }
          
    /// <summary>
    /// Having a handler at all, even an empty one, stops DataGridView from showing its default
    /// error dialog for bad cell values.
    /// </summary>
    private void dgvMELUODPREMA2_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {

    }

    private void dgvMELUODPREMA2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      obdevanOrders.MELUODPREMA2_CellDoubleClick(dgvMELUODPREMA2, this, e);
    }

    /// <summary>
    /// The grid reuses its text editing control across cells, so the handler is removed before it
    /// is added to keep it attached only once.
    /// </summary>
    private void dgvMELUODPREMA2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      if (e.Control is DataGridViewTextBoxEditingControl)
      {
        DataGridViewTextBoxEditingControl txt = e.Control as DataGridViewTextBoxEditingControl;

        txt.PreviewKeyDown -= dgvMELUODPREMA2_PreviewKeyDown;
        txt.PreviewKeyDown += dgvMELUODPREMA2_PreviewKeyDown;
      }
    }

    /// <summary>
    /// Any key pressed in a cell editor marks the dispatch grid as having unsaved changes.
    /// </summary>
    private void dgvMELUODPREMA2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      btnSaveObdevanOdprema2.Enabled = true;
    }

    /// <summary>
    /// A click on empty grid space, outside any cell or header, saves the dispatch edits. Read-only
    /// users skip this.
    /// </summary>
    private void dgvMELUODPREMA2_MouseClick(object sender, MouseEventArgs e)
    {
      if (readOnlyPermission)
      {
        return;
      }

      DataGridView.HitTestInfo hit = dgvMELUODPREMA2.HitTest(e.X, e.Y);
      if (hit.Type == DataGridViewHitTestType.None)
      {
        if (obdevanOrders != null)
        {
          obdevanOrders.SaveObdevanOdprema2(this);
        }   
      }
    }

    /// <summary>
    /// Row painting and header clicks are also skipped for read-only users, and when the helper has
    /// not been created.
    /// </summary>
    private void dgvMELUODPREMA2_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
      if (readOnlyPermission)
      {
        return;
      }

      if (obdevanOrders != null)
      {
        obdevanOrders.dgvMELUODPREMA2_RowPostPaint(this, sender, e);
      }        
    }

    private void dgvMELUODPREMA2_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (readOnlyPermission)
      {
        return;
      }

      if (obdevanOrders != null)
      {
        obdevanOrders.dgvMELUODPREMA2_ColumnHeaderMouseClick(this);
      }
    }

    private void chbOdpremaSestava_CheckStateChanged(object sender, EventArgs e)
    {
      obdevanOrders.FillObdevanOdprema2(this);
    }
    #region ORDER_ELEMENTS_PICTURE2_PICTURE3 
    /// <summary>
    /// Finds the week that holds the given date, with Monday as the first day and week 1 as the
    /// first week with at least four days. It writes that week's Monday and Sunday into the from
    /// and to boxes and the week number into the label.
    /// </summary>
    private void ExtractDate(DateTime dateTime)
    {
      try
      {
        var cultureInfo = new GregorianCalendar(GregorianCalendarTypes.Localized);
        var weekNum = cultureInfo.GetWeekOfYear(dateTime, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

        var firstDayOfWeek = DayOfWeek.Monday;
        var firstDay = new DateTime(dateTime.Year, 1, 1);

        // Gives the days from 1 January to the first Monday on or after it. If that is more than
        // 3, week 1 started on the Monday before, in December. Example: 1 January on a Thursday
        // gives (1−4+7)%7 = 4, which becomes −3.
        var daysOffset = ((int)firstDayOfWeek - (int)firstDay.DayOfWeek + 7) % 7;
        if (daysOffset > 3)
        {
          daysOffset -= 7;
        }

        // Week n starts 7×(n−1) days after that Monday of week 1. Example: week 10 with an offset
        // of −3 starts 60 days after 1 January.
        DateTime Firstday = firstDay.AddDays(7 * (weekNum - 1) + daysOffset);
        DateTime last = Firstday.AddDays(6);

        // The dates are built by hand as dd.MM.yyyy, with zero padding on day and month.
        textFrom.Text = Firstday.Day.ToString().PadLeft(2, '0') + "." + Firstday.Month.ToString().PadLeft(2, '0') + "." + Firstday.Year;
        textTo.Text = last.Day.ToString().PadLeft(2, '0') + "." + last.Month.ToString().PadLeft(2, '0') + "." + last.Year;
        lblKW.Text = "KW: " + weekNum;
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }
   

    /// <summary>
    /// Flips the element's OE_TEXTURE flag between "0" and "1" and swaps its length and width,
    /// because the grain direction has turned. The change is written straight to the database and
    /// then marked as unsaved.
    /// </summary>
    private void picOeTexture_MouseDown(object sender, MouseEventArgs e)
    {
      try
      {
        DataRowView row = (DataRowView)oRELEMENTSBindingSource.Current;
        if (row == null)
        {
          return;
        }

        string oeTexture = row["OE_TEXTURE"].ToString();

        // An empty value is treated the same as "0", so the first click always sets "1".
        if (string.IsNullOrEmpty(oeTexture) || oeTexture == "0")
        {
          row["OE_TEXTURE"] = "1";
        }
        else
        {
          row["OE_TEXTURE"] = "0";
        }

        SetPictureOeTexture(row["OE_TEXTURE"].ToString());

        // RotateEdges gets the row after the texture flip but before the dimensions are swapped.
        RotateEdges(row);

        double oeLen = MtConvert.StrToFloatCC(row["OE_LEN"].ToString());
        double oeWid = MtConvert.StrToFloatCC(row["OE_WID"].ToString());

        // Example: OE_LEN 1200 and OE_WID 600 become 600 and 1200. The parameters below carry the
        // swapped values.
        row["OE_LEN"] = oeWid;
        row["OE_WID"] = oeLen;

        CollectionParametersSql parCollection = new CollectionParametersSql();
        ParametriSql parOeLen = new ParametriSql("OE_LEN", FbDbType.Decimal, 10, oeWid);
        parCollection.Add(parOeLen);
        ParametriSql parOeWid = new ParametriSql("OE_WID", FbDbType.Decimal, 10, oeLen);
        parCollection.Add(parOeWid);
        ParametriSql parOeWTexture = new ParametriSql("OE_TEXTURE", FbDbType.Integer, 10,
          row["OE_TEXTURE"]);
        parCollection.Add(parOeWTexture);

        // The row's order key and element id pick out the ORELEMENTS record to update.
        SqlFunc.ExecuteCmdSql("UPDATE ORELEMENTS " +
        " SET OE_LEN = @OE_LEN,  OE_WID = @OE_WID, OE_TEXTURE = @OE_TEXTURE " +
        " WHERE  OE_OR_KEY = " + row["OE_OR_KEY"].ToString().Quoted() +
        " AND OE_EL_ID = " + row["OE_EL_ID"].ToString(),
        parCollection, false);

        // EndEdit commits the row changes to the bound table before the panel is recalculated from
        // them.
        oRELEMENTSBindingSource.EndEdit();
        CalculateBluePanel();
        btnSaveOrElements.Enabled = true;
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }

    /// <summary>
    /// Picks one of two images from the form's resource file by texture flag; empty or "0" gives
    /// TeksturaLB.
    /// </summary>
    private void SetPictureOeTexture(string texture)
    {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(FormOrders));
      if (string.IsNullOrEmpty(texture) || texture == "0")
      {
        picOeTexture.Image = (System.Drawing.Image)(resources.GetObject("TeksturaLB"));
      }
      else
      {
        picOeTexture.Image = (System.Drawing.Image)(resources.GetObject("TeksturaBL"));
      }
    }

    #endregion
  }
}
