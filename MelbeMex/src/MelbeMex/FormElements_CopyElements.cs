/*
 * Copies the current element row under a new key entered by the user, then copies that element's
 * extra-material and CNC detail rows to the new key and saves everything. Copy reads the key from
 * the binding source's current row and asks for a new one. It asks again, by calling itself, when
 * the new key has illegal characters or already exists. It then clones the row with a new EL_ID,
 * saves ELEMENTS through the passed adapter and calls CopyDetailedData, which clones the detail
 * rows and saves them through the adapters of whichever form was given. When CopyFromElements is
 * true the code dereferences formElements, so it must not be null.
 */
using MelbeMex.DataSet1TableAdapters;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormElements : Form
    {
        private enum SelectElPicFile
        {
            None,
            Pic1,
            Pic2
        }
    }

    public static class CopyElements
    {
        public static string Copy(BindingSource eLEMENTSBindingSource, DataSet1 dataSet1, ELEMENTSTableAdapter eLEMENTSTableAdapter,bool CopyFromElements, FormElements formElements = null, FormElementsEditor formElementsEditor = null)
        {
            // If the binding source has no current item the cast yields null and nothing is
            // copied.
            DataRowView drv = (DataRowView)eLEMENTSBindingSource.Current;

            if (drv == null)
            {
                return string.Empty;
            }

            string OldValue = drv["EL_KEY"].ToString();
            // NewValue starts equal to the current key and is passed by ref to the input box,
            // which returns the entered key through it.
            string NewValue = drv["EL_KEY"].ToString();

            if (string.IsNullOrEmpty(OldValue))
            {
                return "";
            }

            if (string.IsNullOrEmpty(NewValue))
            {
                return "";
            }

            // The input length is capped at the database length of ELEMENTS.EL_KEY.
            int MaxLen = TABLE.GetMaxFieldLenInTable("ELEMENTS", "EL_KEY");

            DialogResult Input = InputBox.Show(formElements, LangSupp.Data.LoadString("Msg.ElemKey", "Šifra elementa"), LangSupp.Data.LoadString("Msg.ElemInput","Vnesite vrednost elementa"), ref NewValue, false, MaxLen);

            if (Input == DialogResult.Cancel)
            {
                return "";
            }

            // A key with illegal characters restarts the whole method from the current row, so the
            // user is asked again; each retry adds a call frame.
            if (!Data.IllegalCharacters(NewValue))
            {
                return Copy(eLEMENTSBindingSource,dataSet1, eLEMENTSTableAdapter, CopyFromElements, formElements, formElementsEditor);
            }

            if (Input == DialogResult.OK)
            {
                string CurDescription = string.Empty;

                // Keys are checked and stored in upper case, so "ab1" and "AB1" count as the same
                // key.
                if (Data.RecordExists("ELEMENTS", "EL_KEY", NewValue.ToUpper(), "EL_DESC", ref CurDescription))
                {
                    MessageBoxes.ShowInfo(string.Format(LangSupp.Data.LoadString("Msg.ExistRecordWithDescription", "Zapis s šifro: {0} opis: {1} že obstaja v bazi!"), NewValue.ToUpper(), CurDescription));
                    return Copy(eLEMENTSBindingSource, dataSet1, eLEMENTSTableAdapter, CopyFromElements, formElements, formElementsEditor);
                }

                if (OldValue != NewValue.ToUpper())
                {
                    try
                    {
                        // The source row is looked up in the in-memory table by its key, quoted
                        // into the filter expression.
                        DataRow[] Rows = dataSet1.ELEMENTS.Select("EL_KEY = " + OldValue.Quoted());

                        if (Rows == null || Rows.Length == 0)
                        {
                            return string.Empty;
                        }

                        DataSet1.ELEMENTSRow row = Rows[0] as DataSet1.ELEMENTSRow;

                        DataSet1.ELEMENTSRow new_row = dataSet1.ELEMENTS.NewELEMENTSRow();
                        // ItemArray copies every column value; the key and ID are overwritten
                        // afterwards so the clone does not duplicate the source row's identity.
                        new_row.ItemArray = row.ItemArray;
                        new_row.EL_KEY = NewValue.ToUpper();
                        new_row.EL_ID = ELEMENTS.GetLastELID();

                        dataSet1.ELEMENTS.Rows.Add(new_row);

                        // The new element row is written to the database before any detail rows
                        // are copied.
                        eLEMENTSTableAdapter.Update(dataSet1.ELEMENTS);

                        // If this throws, the catch below shows the error, but the element row
                        // saved above stays in the database.
                        CopyDetailedData(OldValue, NewValue.ToUpper(), dataSet1, formElements, formElementsEditor);
                        if (CopyFromElements)
                        {

                            formElements.LoadElements();
                            // The handler is detached while the table is cleared, refilled and
                            // repositioned, and attached again only after FillAdditionData, so
                            // these steps do not trigger it.
                            eLEMENTSBindingSource.PositionChanged -= new System.EventHandler(formElements.eLEMENTSBindingSource_PositionChanged);
                            dataSet1.ELEMENTS.Clear();
                            // The table is refilled from StoreDataTable.dtElements after
                            // LoadElements has run.
                            dataSet1.ELEMENTS.Merge(StoreDataTable.dtElements);
                            eLEMENTSBindingSource.DataSource = dataSet1.ELEMENTS;
                            formElements.ucLookup1.dataGridView1.DataSource = eLEMENTSBindingSource;
                            formElements.eLEMENTSBindingNavigator.BindingSource = eLEMENTSBindingSource;
                            // Find returns the index of the new key's row, so the grid and
                            // navigator land on the copy.
                            eLEMENTSBindingSource.Position = eLEMENTSBindingSource.Find("EL_KEY", NewValue.ToUpper());
                            formElements.FillAdditionData();
                            eLEMENTSBindingSource.PositionChanged += new System.EventHandler(formElements.eLEMENTSBindingSource_PositionChanged);
                            formElements.textEL_DESC.Focus();
                        }

                        // Success returns the upper-cased new key; every cancel, duplicate-free
                        // no-op or failure path returns an empty string.
                        return NewValue.ToUpper();
                    }
                    catch (SystemException e)
                    {
                        MessageBoxes.ShowErrorException(e);
                        return string.Empty;
                    }
                }
            }

            return string.Empty;

        }

        /// <summary>
        /// Clones every ELEMEXTRAMAT and ELEMCNC row of the old key onto the new key, then saves
        /// all three tables.
        /// </summary>
        private static void CopyDetailedData(string OldValue, string NewValue, DataSet1 dataSet1,FormElements formElements = null, FormElementsEditor formElementsEditor = null)
        {
            // The counter is raised before each use, so copies are numbered from the last index
            // plus one: with a last index of 40 and two rows, the copies get 41 and 42.
            int lastEEM_Idx = ELEMEXTRAMAT.GetLastEEM_IDX();

            foreach (DataRow dtRow in dataSet1.ELEMEXTRAMAT.Select("EEM_EL_KEY = " + OldValue.Quoted()))
            {
                DataSet1.ELEMEXTRAMATRow oldRow = (DataSet1.ELEMEXTRAMATRow)dtRow;
                lastEEM_Idx++;
                DataSet1.ELEMEXTRAMATRow newRow = dataSet1.ELEMEXTRAMAT.NewELEMEXTRAMATRow();

                newRow.ItemArray = oldRow.ItemArray;

                newRow.EEM_IDX = lastEEM_Idx;
                newRow.EEM_EL_KEY = NewValue;

                dataSet1.ELEMEXTRAMAT.Rows.Add(newRow);
            }

            // Same numbering scheme as above, using the last EC index.
            int lastEC_Idx = ELEMCNC.GetLastECIDX();

            foreach (DataRow dtRow in dataSet1.ELEMCNC.Select("EC_EL_KEY = " + OldValue.Quoted()))
            {
                DataSet1.ELEMCNCRow oldRow = (DataSet1.ELEMCNCRow)dtRow;
                lastEC_Idx++;
                DataSet1.ELEMCNCRow newRow = dataSet1.ELEMCNC.NewELEMCNCRow();

                newRow.ItemArray = oldRow.ItemArray;

                newRow.EC_IDX = lastEC_Idx;
                newRow.EC_EL_KEY = NewValue;

                dataSet1.ELEMCNC.Rows.Add(newRow);
            }

            // formElements takes precedence over formElementsEditor; if both are null the copied
            // rows are only added in memory and not saved here.
            if (formElements != null)
            {
                formElements.eLEMENTSTableAdapter.Update(dataSet1.ELEMENTS);
                formElements.eLEMEXTRAMATTableAdapter.Update(dataSet1.ELEMEXTRAMAT);
                formElements.eLEMCNCTableAdapter.Update(dataSet1.ELEMCNC);
            }
            else
            {
                if(formElementsEditor != null)
                {
                    formElementsEditor.eLEMENTSTableAdapter.Update(dataSet1.ELEMENTS);
                    formElementsEditor.eLEMEXTRAMATTableAdapter.Update(dataSet1.ELEMEXTRAMAT);
                    formElementsEditor.eLEMCNCTableAdapter.Update(dataSet1.ELEMCNC);
                }
            }
            
        }
    }
}
