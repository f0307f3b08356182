/*
 * Drives the special-forms dialog's value panel. A variant button click records the chosen variant
 * in Button, swaps the tab control for the value panel, relabels four input rows (label, number
 * box, text box, radio button) and shows or hides them, sets up the orientation group and the
 * left, middle and right front-code fields, and binds the visible boxes to that variant's part of
 * Settings. The row radio handlers then enable or disable rows against one another, and the
 * orientation handlers pick the preview image for the current Button and enable front-code fields.
 * The variant handlers replay saved radio states by calling those click handlers directly, so
 * Button must be set first. For Var2, row 2's number and radio together decide whether the
 * top-side junction box is enabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
 
namespace MTpro
{
    public partial class FormSpecialForms : Form, MelbeMex.IFormContextMenuAction
    {
        /// <summary>
        /// Sets up the VarZ3 layout. Row 1 has a number and a text, row 2 has text only, and there
        /// is no orientation choice and no front-code field, so the preview image is fixed.
        /// </summary>
        private void btnVarZ3_Click(object sender, EventArgs e)
        {
            try
            {
                // Button is set first because the radio and orientation handlers branch on it.
                Button = ButtonSpecial.VarZ3;
                // Passing false hides the tab control and shows the value panel, which in turn
                // shows btnOk through panel1_VisibleChanged.
                showHideTabPanel(false);

                lbl1.Text = LangSupp.MTpro.LoadString("FormSpecialForms.HeightOfRound", "Višina okrogline");
                lbl2.Text = LangSupp.MTpro.LoadString("FormSpecialForms.FrontCode", "Šifra fronte");
                lbl3.Text = string.Empty;
                lbl4.Text = string.Empty;

                lbl1.Visible = true;
                lbl1.Enabled = true;
                textNumber1.Visible = true;
                textNumber1.Enabled = true;
                textStr1.Visible = true;
                textStr1.Enabled = true;
                // Every row's radio is hidden and unchecked here. rb1_Click to rb4_Click only
                // touch rows whose radio is visible, so in this layout they would leave every row
                // as set below.
                rb1.Visible = false;
                rb1.Checked = false;

                lbl2.Visible = true;
                lbl2.Enabled = true;
                // Row 2 takes only text; its number box is hidden and disabled.
                textNumber2.Visible = false;
                textNumber2.Enabled = false;
                textStr2.Visible = true;
                textStr2.Enabled = true;
                rb2.Visible = false;
                rb2.Checked = false;

                lbl3.Visible = false;
                lbl3.Enabled = false;
                textNumber3.Visible = false;
                textNumber3.Enabled = false;
                textStr3.Visible = false;
                textStr3.Enabled = false;
                rb3.Visible = false;
                rb3.Checked = false;

                lbl4.Visible = false;
                lbl4.Enabled = false;
                textNumber4.Visible = false;
                textNumber4.Enabled = false;
                textStr4.Visible = false;
                textStr4.Enabled = false;
                rb4.Visible = false;
                rb4.Checked = false;

                // The orientation radios get their standard captions but stay hidden and
                // unchecked. With grBox1 hidden no orientation can be picked for VarZ3, so the
                // image set at the end of this method stays.
                rbOrient1.Visible = false;
                rbOrient1.Text = LeftTranslate;
                rbOrient1.Checked = false;
                rbOrient2.Visible = false;
                rbOrient2.Text = RightTranslate;
                rbOrient2.Checked = false;
                rbOrient3.Visible = false;
                rbOrient3.Text = BothTranslate;
                rbOrient3.Checked = false;
                grBox1.Visible = false;
                // The group box is given the same DPI-scaled size by each variant handler here, so
                // whatever size it had before is replaced.
                grBox1.Size = new System.Drawing.Size(MelbeMex.Global.DpiRecalc(220), MelbeMex.Global.DpiRecalc(69));

                gBoxVar2TopSideJunction.Visible = false;

                // All three front-code labels and boxes are hidden, blanked and disabled. The
                // orientation handlers would re-enable some of them, but no orientation radio can
                // be clicked while the group is hidden.
                lblCodeLeftFront.Visible = false;
                lblCodeMiddleFront.Visible = false;
                lblCodeRightFront.Visible = false;
                lblCodeLeftFront.Text = string.Empty;
                lblCodeMiddleFront.Text = string.Empty;
                lblCodeRightFront.Text = string.Empty;
                lblCodeLeftFront.Enabled = false;
                lblCodeMiddleFront.Enabled = false;
                lblCodeRightFront.Enabled = false;
                textCodeLeftFront.Visible = false;
                textCodeMiddleFront.Visible = false;
                textCodeRightFront.Visible = false;
                textCodeLeftFront.Enabled = false;
                textCodeMiddleFront.Enabled = false;
                textCodeRightFront.Enabled = false;

                // Each binding is cleared before it is added because WinForms rejects a second
                // binding to the same Text property of a control. The text boxes are shared by all
                // variants, so each variant click rebinds them to its own members.
                textNumber1.DataBindings.Clear();
                // Binding arguments: formatting on, Settings updated on every property change
                // (each keystroke rather than on leaving the box), an empty string shown for a
                // null value, and the general G format for the number, so a value of 12.50 shows
                // as 12.5.
                textNumber1.DataBindings.Add("Text", Settings, "VarZ3.Number1", true, DataSourceUpdateMode.OnPropertyChanged, "", "G");
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "VarZ3.Str1", true, DataSourceUpdateMode.OnPropertyChanged, "");
                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "VarZ3.Str2", true, DataSourceUpdateMode.OnPropertyChanged, "");

                // VarZ3 has no orientation, so the preview image is set here directly rather than
                // by an orientation handler.
                pictureBox1.Image = MelbeMex.Properties.Resources.ParVarZ3;
            }
            catch (SystemException ex)
            {
                // Any SystemException from the steps above, such as an ArgumentException from a
                // binding whose member path Settings lacks, is shown in a message box. The
                // remaining steps are skipped.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        //VarI1
        private void btnVarI1_Click(object sender, EventArgs e)
        {
            // Sets up VarI1. Rows 1 and 2 get a number and a text each, left and right orientation
            // are offered with left preselected, and the left front-code field is labelled with
            // the element key caption.
            try
            {
                Button = ButtonSpecial.VarI1;
                showHideTabPanel(false);

                lbl1.Text = DistOfDepthTranslate;
                lbl2.Text = DistOfWidthTranslate;
                lbl3.Text = string.Empty;
                lbl4.Text = string.Empty;

                lbl1.Visible = true;
                lbl1.Enabled = true;
                textNumber1.Visible = true;
                textNumber1.Enabled = true;
                textStr1.Visible = true;
                textStr1.Enabled = true;
                rb1.Visible = false;
                rb1.Checked = false;

                lbl2.Visible = true;
                lbl2.Enabled = true;
                textNumber2.Visible = true;
                textNumber2.Enabled = true;
                textStr2.Visible = true;
                textStr2.Enabled = true;
                rb2.Visible = false;
                rb2.Checked = false;

                lbl3.Visible = false;
                lbl3.Enabled = false;
                textNumber3.Visible = false;
                textNumber3.Enabled = false;
                textStr3.Visible = false;
                textStr3.Enabled = false;
                rb3.Visible = false;
                rb3.Checked = false;

                lbl4.Visible = false;
                lbl4.Enabled = false;
                textNumber4.Visible = false;
                textNumber4.Enabled = false;
                textStr4.Visible = false;
                textStr4.Enabled = false;
                rb4.Visible = false;
                rb4.Checked = false;

                // Only left and right are offered. The both option stays hidden, so
                // rbOrient3_Click can't be clicked for this variant.
                rbOrient1.Visible = true;
                rbOrient1.Text = LeftTranslate;
                rbOrient1.Checked = true;
                rbOrient2.Visible = true;
                rbOrient2.Text = RightTranslate;
                rbOrient2.Checked = false;
                rbOrient3.Visible = false;
                rbOrient3.Text = BothTranslate;
                rbOrient3.Checked = false;
                grBox1.Visible = true;
                grBox1.Size = new System.Drawing.Size(MelbeMex.Global.DpiRecalc(220), MelbeMex.Global.DpiRecalc(69));

                gBoxVar2TopSideJunction.Visible = false;

                // Only the left front-code field starts visible and enabled; the orientation
                // handler replayed below then adjusts which fields are enabled.
                lblCodeLeftFront.Visible = true;
                lblCodeMiddleFront.Visible = false;
                lblCodeRightFront.Visible = false;
                lblCodeLeftFront.Enabled = true;
                lblCodeMiddleFront.Enabled = false;
                lblCodeRightFront.Enabled = false;
                lblCodeLeftFront.Text = ElemKeyTranslate;
                lblCodeMiddleFront.Text = string.Empty;
                lblCodeRightFront.Text = string.Empty;
                textCodeLeftFront.Visible = true;
                textCodeMiddleFront.Visible = false;
                textCodeRightFront.Visible = false;
                textCodeLeftFront.Enabled = true;
                textCodeMiddleFront.Enabled = false;
                textCodeRightFront.Enabled = false;

                // Rows 1 and 2 each bind a number and a text member of Settings.VarI1.
                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "VarI1.Number1", true, DataSourceUpdateMode.OnPropertyChanged, "", "G");
                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "VarI1.Number2", true, DataSourceUpdateMode.OnPropertyChanged, "", "G");
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "VarI1.Str1", true, DataSourceUpdateMode.OnPropertyChanged, "");
                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "VarI1.Str2", true, DataSourceUpdateMode.OnPropertyChanged, "");
                textCodeLeftFront.DataBindings.Clear();
                // Only the left front code is bound here; the middle and right fields keep
                // whatever binding they had.
                textCodeLeftFront.DataBindings.Add("Text", Settings, "VarI1.Left", true, DataSourceUpdateMode.OnPropertyChanged, "");

                // The hard-coded selection above is replaced by the saved orientation flags. If
                // both saved flags are false, neither handler below runs and no orientation shows
                // as chosen. pictureBox1 then keeps whatever image it had, since this method sets
                // no image itself.
                rbOrient1.Checked = Settings.VarI1.Orient1;
                rbOrient2.Checked = Settings.VarI1.Orient2;
                // The handlers are called with null sender and args, which they never read. The
                // preview image and front-code enabling therefore follow the loaded orientation
                // just as they would after a user click.
                if (rbOrient1.Checked)
                {
                    this.rbOrient1_Click(null,null);
                }
                // Both checks run in turn. If both still read checked, rbOrient2_Click runs last
                // and its right-side result is what remains.
                if (rbOrient2.Checked)
                {
                    this.rbOrient2_Click(null,null);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        //VarI2
        private void btnVarI2_Click(object sender, EventArgs e)
        {
            // Sets up VarI2. All four rows are visible with a number and a text, rows 2 to 4 get
            // radios with row 2 preselected, there is no orientation choice, and only the left
            // front-code field is shown.
            try
            {
                Button = ButtonSpecial.VarI2;
                showHideTabPanel(false);
                lbl1.Text = LangSupp.MTpro.LoadString("FormSpecialForms.DepthD", "Globina izreza D");
                lbl2.Text = Width1Translate;
                lbl3.Text = LangSupp.MTpro.LoadString("FormSpecialForms.Width3", "Širina W3");
                lbl4.Text = Width2Translate;

                lbl1.Visible = true;
                lbl1.Enabled = true;
                textNumber1.Visible = true;
                textNumber1.Enabled = true;
                textStr1.Visible = true;
                textStr1.Enabled = true;
                rb1.Visible = false;
                rb1.Checked = false;

                lbl2.Visible = true;
                lbl2.Enabled = true;
                textNumber2.Visible = true;
                textNumber2.Enabled = true;
                textStr2.Visible = true;
                textStr2.Enabled = true;
                // rb1 stays hidden, so rb2_Click to rb4_Click never change row 1 in this layout
                // and it stays enabled.
                rb2.Visible = true;
                rb2.Checked = true;

                lbl3.Visible = true;
                lbl3.Enabled = true;
                textNumber3.Visible = true;
                textNumber3.Enabled = true;
                textStr3.Visible = true;
                textStr3.Enabled = true;
                rb3.Visible = true;
                rb3.Checked = false;

                lbl4.Visible = true;
                lbl4.Enabled = true;
                textNumber4.Visible = true;
                textNumber4.Enabled = true;
                textStr4.Visible = true;
                textStr4.Enabled = true;
                rb4.Visible = true;
                rb4.Checked = false;

                // The orientation captions are blanked as well as hidden. The orientation handlers
                // can't be clicked here, and their switches have no VarI2 case anyway.
                rbOrient1.Visible = false;
                rbOrient1.Text = string.Empty;
                rbOrient1.Checked = false;
                rbOrient2.Visible = false;
                rbOrient2.Text = string.Empty;
                rbOrient2.Checked = false;
                rbOrient3.Visible = false;
                rbOrient3.Text = string.Empty;
                rbOrient3.Checked = false;
                grBox1.Visible = false;
                grBox1.Size = new System.Drawing.Size(MelbeMex.Global.DpiRecalc(220), MelbeMex.Global.DpiRecalc(69));

                gBoxVar2TopSideJunction.Visible = false;

                lblCodeLeftFront.Visible = true;
                lblCodeMiddleFront.Visible = false;
                lblCodeRightFront.Visible = false;
                lblCodeLeftFront.Enabled = true;
                lblCodeMiddleFront.Enabled = false;
                lblCodeRightFront.Enabled = false;
                lblCodeLeftFront.Text = ElemKeyTranslate;
                lblCodeMiddleFront.Text = string.Empty;
                lblCodeRightFront.Text = string.Empty;
                textCodeLeftFront.Visible = true;
                textCodeMiddleFront.Visible = false;
                textCodeRightFront.Visible = false;
                textCodeLeftFront.Enabled = true;
                textCodeMiddleFront.Enabled = false;
                textCodeRightFront.Enabled = false;

                textNumber1.DataBindings.Clear();
                // All four rows are bound even though the replayed radios later disable some of
                // them; a disabled box keeps its binding and value.
                textNumber1.DataBindings.Add("Text", Settings, "VarI2.Number1", true, DataSourceUpdateMode.OnPropertyChanged, "", "G");
                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "VarI2.Number2", true, DataSourceUpdateMode.OnPropertyChanged, "", "G");
                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "VarI2.Number3", true, DataSourceUpdateMode.OnPropertyChanged, "", "G");
                textNumber4.DataBindings.Clear();
                textNumber4.DataBindings.Add("Text", Settings, "VarI2.Number4", true, DataSourceUpdateMode.OnPropertyChanged, "", "G");
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "VarI2.Str1", true, DataSourceUpdateMode.OnPropertyChanged, "");
                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "VarI2.Str2", true, DataSourceUpdateMode.OnPropertyChanged, "");
                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "VarI2.Str3", true, DataSourceUpdateMode.OnPropertyChanged, "");
                textStr4.DataBindings.Clear();
                textStr4.DataBindings.Add("Text", Settings, "VarI2.Str4", true, DataSourceUpdateMode.OnPropertyChanged, "");
                textCodeLeftFront.DataBindings.Clear();
                textCodeLeftFront.DataBindings.Add("Text", Settings, "VarI2.Left", true, DataSourceUpdateMode.OnPropertyChanged, "");

                // Saved radio states replace the row 2 default. Each checked radio's handler is
                // then replayed to set the row enabling that radio implies.
                rb2.Checked = Settings.VarI2.rb2;
                rb3.Checked = Settings.VarI2.rb3;
                rb4.Checked = Settings.VarI2.rb4;

                // Under VarI2 the handlers invert the radio, so a checked radio gives status
                // false. With rb2 loaded checked, rb2_Click disables row 2 and enables rows 3 and
                // 4. Row 1 is skipped because rb1 is hidden.
                if (rb2.Checked)
                {
                    this.rb2_Click(null,null);
                }
                if (rb3.Checked)
                {
                    this.rb3_Click(null,null);
                }
                if (rb4.Checked)
                {
                    this.rb4_Click(null,null);
                }
                // The image is set after the replays, which change no image, so VarI2 always ends
                // with this preview.
                pictureBox1.Image = MelbeMex.Properties.Resources.ParVarI2;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Switches between the variant tab control and the value panel. After a call exactly one
        /// of the two is visible.
        /// </summary>
        private void showHideTabPanel(bool show)
        {
            tabControl1.Visible = show;
            panel1.Visible = !show;
        }

        /// <summary>
        /// Makes row 1 follow rb1's state, and gives every other row with a visible radio the
        /// opposite state.
        /// </summary>
        private void rb1_Click(object sender, EventArgs e)
        {
            bool status = false;
            if (rb1.Checked)
            {
                status = true;
            }
            else
            {
                status = false;
            }
            // The visibility of each row's radio decides whether that row is touched. Rows without
            // a visible radio keep the enabled state the variant handler gave them.
            if (rb1.Visible)
            {
                lbl1.Enabled = status;
                textNumber1.Enabled = status;
                textStr1.Enabled = status;
            }
            if (rb2.Visible)
            {
                lbl2.Enabled = !status;
                textNumber2.Enabled = !status;
                textStr2.Enabled = !status;
            }
            if (rb3.Visible)
            {
                lbl3.Enabled = !status;
                textNumber3.Enabled = !status;
                textStr3.Enabled = !status;
            }
            if (rb4.Visible)
            {
                lbl4.Enabled = !status;
                textNumber4.Enabled = !status;
                textStr4.Enabled = !status;
            }
            //for Top Side Junction
            if (Button == MTpro.ButtonSpecial.Var2)
            {
                // After the rows change, Var2 re-evaluates the junction box from row 2's number
                // and rb2.
                EnableDisableBoxVar();
            }
        }

        /// <summary>
        /// Same pattern as rb1_Click for row 2, except that under VarI2 the radio's meaning is
        /// inverted.
        /// </summary>
        private void rb2_Click(object sender, EventArgs e)
        {
            bool status = false;
            // Example: in VarI2 a checked rb2 gives status false, so row 2 is disabled and visible
            // rows 3 and 4 are enabled. In any other variant a checked rb2 enables row 2 and
            // disables the other rows whose radio is visible.
            if (Button == ButtonSpecial.VarI2)
            {
                //radioButtons are false by default
                if (rb2.Checked)
                {
                    status = false;
                }
                else
                {
                    status = true;
                }
            }
            else
            {
                if (rb2.Checked)
                {
                    status = true;
                }
                else
                {
                    status = false;
                }
            }
            // Row 1 gets the opposite of row 2's state, but only when rb1 is visible.
            if (rb1.Visible)
            {
                lbl1.Enabled = !status;
                textNumber1.Enabled = !status;
                textStr1.Enabled = !status;
            }
            if (rb2.Visible)
            {
                lbl2.Enabled = status;
                textNumber2.Enabled = status;
                textStr2.Enabled = status;
                //for Top Side Junction
                if (Button == MTpro.ButtonSpecial.Var2)
                {
                    EnableDisableBoxVar();
                }
            }
            if (rb3.Visible)
            {
                lbl3.Enabled = !status;
                textNumber3.Enabled = !status;
                textStr3.Enabled = !status;
            }
            if (rb4.Visible)
            {
                lbl4.Enabled = !status;
                textNumber4.Enabled = !status;
                textStr4.Enabled = !status;
            }
            //for Top Side Junction
            if (Button == MTpro.ButtonSpecial.Var2)
            {
                EnableDisableBoxVar();
            }
        }

        /// <summary>
        /// Row 2's number decides the Var2 junction box, so it is checked again on every edit.
        /// </summary>
        private void textNumber2_TextChanged(object sender, EventArgs e)
        {
            // TextChanged also fires when the text is set from code or by a data binding, not just
            // on typing. The junction box therefore follows values pulled from Settings as well.
            if (Button == MTpro.ButtonSpecial.Var2)
            {
                EnableDisableBoxVar();
            }
        }

        /// <summary>
        /// OK is shown together with the value panel (see showHideTabPanel).
        /// </summary>
        private void panel1_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on both show and hide, so btnOk tracks showHideTabPanel:
            // passing false shows the panel and the button, passing true hides both.
            btnOk.Visible = panel1.Visible;
        }

        /// <summary>
        /// Writes Settings back to SettingsSpecialForms.xml, the file the constructor reads.
        /// </summary>
        private void WriteSettings()
        {
            // The whole Settings object is serialized. The bindings push accepted edits into
            // Settings on each change, so typed values are already there when this runs, with no
            // copying from the controls.
            VelraLin.XmlSettings.WriteToXmlFile(System.IO.Path.Combine(MelbeMex.Global.Params.IniPath, "SettingsSpecialForms.xml"), Settings);
        }

        /// <summary>
        /// Enables the Var2 top-side junction box unless rb2 is checked and row 2's number converts
        /// to zero. With rb2 checked, a value converting to 0 disables the box and a nonzero value
        /// enables it. With rb2 unchecked the box is enabled whatever the number.
        /// </summary>
        private void EnableDisableBoxVar()
        {
            // Only an exact zero from MtConvert.StrToFloatCC disables the box. What an empty or
            // unparsable text converts to is up to that method.
            if (MtConvert.StrToFloatCC(textNumber2.Text) == 0 && rb2.Checked)
            {
                gBoxVar2TopSideJunction.Enabled = false;
            }
            else
            {
                gBoxVar2TopSideJunction.Enabled = true;
            }
        }

        /// <summary>
        /// Row 3 counterpart of rb2_Click, without the junction box check. Under VarI2 a checked
        /// rb3 disables row 3 and enables rows 2 and 4. Elsewhere it enables row 3 and disables the
        /// other rows whose radio is visible.
        /// </summary>
        private void rb3_Click(object sender, EventArgs e)
        {
            bool status = false;
            if (Button == ButtonSpecial.VarI2)
            {
                //radioButtons are false by default
                if (rb3.Checked)
                {
                    status = false;
                }
                else
                {
                    status = true;
                }
            }
            else
            {
                if (rb3.Checked)
                {
                    status = true;
                }
                else
                {
                    status = false;
                }
            }
            // Row 1 is only touched if rb1 is visible, which it is not in the VarI2 layout.
            if (rb1.Visible)
            {
                lbl1.Enabled = !status;
                textNumber1.Enabled = !status;
                textStr1.Enabled = !status;
            }
            if (rb2.Visible)
            {
                lbl2.Enabled = !status;
                textNumber2.Enabled = !status;
                textStr2.Enabled = !status;
            }
            if (rb3.Visible)
            {
                lbl3.Enabled = status;
                textNumber3.Enabled = status;
                textStr3.Enabled = status;
            }
            if (rb4.Visible)
            {
                lbl4.Enabled = !status;
                textNumber4.Enabled = !status;
                textStr4.Enabled = !status;
            }
        }

        /// <summary>
        /// Row 4 counterpart. Under VarI2 a checked rb4 disables row 4 and enables rows 2 and 3. In
        /// other variants it enables row 4 and disables every other row whose radio is visible.
        /// </summary>
        private void rb4_Click(object sender, EventArgs e)
        {
            bool status = false;
            if (Button == ButtonSpecial.VarI2)
            {
                //radioButtons are false by default
                if (rb4.Checked)
                {
                    status = false;
                }
                else
                {
                    status = true;
                }
            }
            else
            {
                if (rb4.Checked)
                {
                    status = true;
                }
                else
                {
                    status = false;
                }
            }
            if (rb1.Visible)
            {
                lbl1.Enabled = !status;
                textNumber1.Enabled = !status;
                textStr1.Enabled = !status;
            }
            if (rb2.Visible)
            {
                lbl2.Enabled = !status;
                textNumber2.Enabled = !status;
                textStr2.Enabled = !status;
            }
            if (rb3.Visible)
            {
                lbl3.Enabled = !status;
                textNumber3.Enabled = !status;
                textStr3.Enabled = !status;
            }
            if (rb4.Visible)
            {
                lbl4.Enabled = status;
                textNumber4.Enabled = status;
                textStr4.Enabled = status;
            }
        }

        /// <summary>
        /// Shows the left-orientation preview for the current variant, then enables the front-code
        /// fields that orientation needs. Variants with no case here, such as VarZ3 and VarI2, keep
        /// their image, but the enabling below still runs.
        /// </summary>
        private void rbOrient1_Click(object sender, EventArgs e)
        {
            switch (Button)
            {
                case ButtonSpecial.Var1:
                    // Each image change is guarded by rbOrient1.Checked. A call while the radio is
                    // unchecked leaves the image as it is but still reaches the enabling code.
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar1L;
                    }
                    break;
                case ButtonSpecial.Var2:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar2L;
                    }
                    break;
                // Var3 uses one image for both orientations; rbOrient2_Click sets the same
                // ParVar3.
                case ButtonSpecial.Var3:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar3;
                    }
                    break;
                case ButtonSpecial.Var4:
                    // For Var4 and Var5 the left orientation also swaps visibility: the left code
                    // field is shown and the right one hidden. rbOrient2_Click does the reverse.
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar4L;
                        lblCodeLeftFront.Visible = true;
                        textCodeLeftFront.Visible = true;
                        lblCodeRightFront.Visible = false;
                        textCodeRightFront.Visible = false;
                    }
                    break;
                case ButtonSpecial.Var5:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar5L;
                        lblCodeLeftFront.Visible = true;
                        textCodeLeftFront.Visible = true;
                        lblCodeRightFront.Visible = false;
                        textCodeRightFront.Visible = false;
                    }
                    break;
                case ButtonSpecial.Var6:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar6L;
                    }
                    break;
                case ButtonSpecial.Var7:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar7L;
                    }
                    break;
                case ButtonSpecial.Var8:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar8L;
                    }
                    break;
                case ButtonSpecial.Var9:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar9L;
                    }
                    break;
                case ButtonSpecial.Var11:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar11L;
                    }
                    break;
                case ButtonSpecial.VarZ1:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVarZ1L;
                    }
                    break;
                case ButtonSpecial.VarZ2:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVarZ2L;
                    }
                    break;
                case ButtonSpecial.VarI1:
                    if (rbOrient1.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVarI1L;
                    }
                    break;

            }

           // Baseline for left orientation: only the left code field is enabled. This runs
           // whatever the variant and whether or not the radio is checked.
           lblCodeLeftFront.Enabled = true;
           textCodeLeftFront.Enabled = true;
           lblCodeMiddleFront.Enabled = false;
           textCodeMiddleFront.Enabled = false;
           lblCodeRightFront.Enabled = false; 
           textCodeRightFront.Enabled = false;

            
            // ButtonVar4 is tested before Button. When it equals Var4d, the middle field is
            // enabled too and the VarI1 branch is skipped even if Button is VarI1. Otherwise VarI1
            // also gets the right field enabled, giving left and right.
            if (ButtonVar4 == ButtonVar4.Var4d)
            {
                lblCodeMiddleFront.Enabled = true;
                textCodeMiddleFront.Enabled = true;
            }
            else if (Button == ButtonSpecial.VarI1)
            {
                lblCodeLeftFront.Enabled = true;
                textCodeLeftFront.Enabled = true;
                lblCodeRightFront.Enabled = true;
                textCodeRightFront.Enabled = true;
            }
        }

        /// <summary>
        /// Right-orientation mirror of rbOrient1_Click: picks the right-hand preview and enables
        /// the right code field instead of the left.
        /// </summary>
        private void rbOrient2_Click(object sender, EventArgs e)
        {
            switch (Button)
            {
                case ButtonSpecial.Var1:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar1D;
                    }
                    break;
                case ButtonSpecial.Var2:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar2D;
                    }
                    break;
                case ButtonSpecial.Var3:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar3;
                    }
                    break;

                // Var4 and Var5 hide the left code field and show the right one, the reverse of
                // the left orientation.
                case ButtonSpecial.Var4:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar4D;
                        lblCodeLeftFront.Visible = false;
                        textCodeLeftFront.Visible = false;
                        lblCodeRightFront.Visible = true;
                        textCodeRightFront.Visible = true;
                    }
                    break;
                case ButtonSpecial.Var5:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar5D;
                        lblCodeLeftFront.Visible = false;
                        textCodeLeftFront.Visible = false;
                        lblCodeRightFront.Visible = true;
                        textCodeRightFront.Visible = true;
                    }
                    break;
                case ButtonSpecial.Var6:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar6D;
                    }
                    break;
                case ButtonSpecial.Var7:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar7D;
                    }
                    break;
                case ButtonSpecial.Var8:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar8D;
                    }
                    break;
                case ButtonSpecial.Var9:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar9D;
                    }
                    break;
                case ButtonSpecial.Var11:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar11D;
                    }
                    break;
                case ButtonSpecial.VarZ1:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVarZ1D;
                    }
                    break;
                case ButtonSpecial.VarZ2:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVarZ2D;
                    }
                    break;
                case ButtonSpecial.VarI1:
                    if (rbOrient2.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVarI1D;
                    }
                    break;
            }

           // Baseline for right orientation: only the right code field is enabled, whatever the
           // variant or radio state.
           lblCodeLeftFront.Enabled = false;
           textCodeLeftFront.Enabled = false;
           lblCodeMiddleFront.Enabled = false;
           textCodeMiddleFront.Enabled = false;
           lblCodeRightFront.Enabled = true; 
           textCodeRightFront.Enabled = true;

            
            // Same override as in rbOrient1_Click. For VarI1 it ends with both left and right
            // enabled, the same as after a left click, though the right field is hidden in that
            // layout.
            if (ButtonVar4 == ButtonVar4.Var4d)
            {
                lblCodeMiddleFront.Enabled = true;
                textCodeMiddleFront.Enabled = true;
            }
            else if (Button == ButtonSpecial.VarI1)
            {
                lblCodeLeftFront.Enabled = true;
                textCodeLeftFront.Enabled = true;
                lblCodeRightFront.Enabled = true;
                textCodeRightFront.Enabled = true;
            }
        }

        /// <summary>
        /// Both-sides orientation: sets the two-sided preview and enables all three code fields.
        /// </summary>
        private void rbOrient3_Click(object sender, EventArgs e)
        {
            switch (Button)
            {
                // Only Var4 checks rbOrient3.Checked; the other cases set the image on any call.
                // Var1, Var2, Var3, Var9, Var11 and VarI1 have no case here and keep their current
                // image.
                case ButtonSpecial.Var4:
                    if (rbOrient3.Checked)
                    {
                        pictureBox1.Image = MelbeMex.Properties.Resources.ParVar4LD;
                    }
                    break;
                case ButtonSpecial.Var5:
                    pictureBox1.Image = MelbeMex.Properties.Resources.ParVar5LD;
                    break;
                case ButtonSpecial.Var6:
                    pictureBox1.Image = MelbeMex.Properties.Resources.ParVar6LD;
                    break;
                case ButtonSpecial.Var7:
                    pictureBox1.Image = MelbeMex.Properties.Resources.ParVar7LD;
                    break;
                case ButtonSpecial.Var8:
                    pictureBox1.Image = MelbeMex.Properties.Resources.ParVar8LD;
                    break;
                case ButtonSpecial.VarZ1:
                    pictureBox1.Image = MelbeMex.Properties.Resources.ParVarZ1LD;
                    break;
                case ButtonSpecial.VarZ2:
                    pictureBox1.Image = MelbeMex.Properties.Resources.ParVarZ2LD;
                    break;
            }

           // All three code fields are enabled, with no ButtonVar4 or VarI1 override as in the
           // other two orientation handlers. Visibility is not changed here.
           lblCodeLeftFront.Enabled = true;
           textCodeLeftFront.Enabled = true;
           lblCodeMiddleFront.Enabled = true;
           textCodeMiddleFront.Enabled = true;
           lblCodeRightFront.Enabled = true; 
           textCodeRightFront.Enabled = true;
        }

    }
}
