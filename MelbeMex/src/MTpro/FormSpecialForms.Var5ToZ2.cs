/*
 * Click handlers that each switch the shared special-form editor to one variant. Every handler
 * records its choice in Button. It then either shows a dedicated panel (Var8, Var9, VarZ1) or
 * reuses the common grid of four input rows, the orientation group grBox1 and the
 * left/middle/right code fields. For grid variants the steps run in a fixed order: relabel and
 * show or hide controls, rebind the text boxes to that variant's sub-object of Settings, copy its
 * saved radio states onto the form, then call the matching rb and rbOrient click handlers so their
 * effects follow the restored state. All grid handlers share the same controls, so whatever one
 * variant leaves hidden, bound or checked stays that way until another handler changes it. A
 * SystemException in a grid handler is shown through MessageBoxes.ShowErrorException instead of
 * escaping the click event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelbeMex;
using VelraLin.LanguageSupport;

namespace MTpro
{
    public partial class FormSpecialForms : Form, IFormContextMenuAction
    {
        #region Var5
        /// <summary>
        /// Var5 grid layout: rows one to three are shown with row two's radio button hidden, the
        /// Left/Right orientation choices and the top-side junction group are visible, and the left
        /// and right code fields are shown and bound.
        /// </summary>
        private void btnVar5_Click(object sender, EventArgs e)
        {
            try
            {
                // Button is assigned before anything else, so it already names Var5 even if a
                // later step throws and the rest of the layout is skipped.
                Button = ButtonSpecial.Var5;
                // showHideTabPanel is called with false before any grid control is touched; the
                // dedicated-panel handlers (Var8, Var9, VarZ1) do not call it.
                showHideTabPanel(false);

                lbl1.Text = LangSupp.MTpro.LoadString("FormSpecialForms.Vertical", "Odmik vertikalno");
                lbl2.Text = LangSupp.MTpro.LoadString("FormSpecialForms.Horizontal", "Odmik horizontalno");
                // Row three uses the shared Height2Translate caption, the same one row three shows
                // in Var10 and row two shows in Var11.
                lbl3.Text = Height2Translate;
                lbl4.Text = string.Empty;

                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                // rb1 starts checked and rb2 hidden, but these Checked presets only last until the
                // values from Settings.Var5 are copied in further down.
                rb1.Visible = true; rb1.Checked = true;
                lbl2.Visible = true; lbl2.Enabled = true;
                textNumber2.Visible = true; textNumber2.Enabled = true;
                textStr2.Visible = true; textStr2.Enabled = true;
                rb2.Visible = false; rb2.Checked = false;
                lbl3.Visible = true; lbl3.Enabled = true;
                textNumber3.Visible = true; textNumber3.Enabled = true;
                textStr3.Visible = true; textStr3.Enabled = true;
                rb3.Visible = true; rb3.Checked = false;
                // Row four is hidden but left enabled; Var6 does the same, while Var7, Var10 and
                // VarZ2 also disable it.
                lbl4.Visible = false; lbl4.Enabled = true;
                textNumber4.Visible = false; textNumber4.Enabled = true;
                textStr4.Visible = false; textStr4.Enabled = true;
                rb4.Visible = false; rb4.Checked = false;
                // Only Left and Right are offered; rbOrient3 gets the BothTranslate text but stays
                // hidden, as in Var6, Var7 and VarZ2.
                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = false;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = false;
                rbOrient3.Visible = false; rbOrient3.Text = BothTranslate; rbOrient3.Checked = false;
                // Every grid variant in this file gives grBox1 the same DPI-scaled 220 by 69 size,
                // so switching between them leaves it at one size.
                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                gBoxVar2TopSideJunction.Visible = true;
                // Only the vertical position is changed. X is kept and Y is set to 160 directly,
                // without the DpiRecalc scaling that grBox1's size goes through.
                gBoxVar2TopSideJunction.Location = new Point(gBoxVar2TopSideJunction.Location.X, 160);

                // Var5 and VarZ2 are the only variants here that show code fields. In both, the
                // middle label and box stay hidden and the middle label's text is emptied.
                lblCodeLeftFront.Visible = true; lblCodeMiddleFront.Visible = false; lblCodeRightFront.Visible = true;
                lblCodeLeftFront.Text = LangSupp.MTpro.LoadString("FormSpecialForms.LeftCeiling", "Šifra levega stropa");
                lblCodeMiddleFront.Text = string.Empty;
                lblCodeRightFront.Text = LangSupp.MTpro.LoadString("FormSpecialForms.RightCeiling", "Šifra desnega stropa");
                lblCodeLeftFront.Enabled = true; lblCodeMiddleFront.Enabled = true; lblCodeRightFront.Enabled = true;
                textCodeLeftFront.Visible = true; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = true;
                textCodeLeftFront.Enabled = true; textCodeMiddleFront.Enabled = true; textCodeRightFront.Enabled = true;

                // Each binding is cleared before it is added because WinForms throws an
                // ArgumentException for a second binding on the same Text property, and the box
                // may still hold the previous variant's binding.
                textNumber1.DataBindings.Clear();
                // The data member is a navigation path, so the box reads and writes
                // Settings.Var5.Number1. With formatting on, OnPropertyChanged pushes every edit
                // straight into Settings, and a null source value shows as an empty box. The "G"
                // format prints numbers in general form, e.g. 12.5 as 12.5 and 100 as 100.
                textNumber1.DataBindings.Add("Text", Settings, "Var5.Number1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var5.Number2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "Var5.Number3", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                // The string boxes use the same two-way binding but without a format string, so
                // their text passes through unchanged.
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var5.Str1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var5.Str2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "Var5.Str3", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                // The left and right code boxes bind to Var5.Left and Var5.Right. The hidden
                // middle box is not rebound and keeps whatever binding it already had.
                textCodeLeftFront.DataBindings.Clear();
                textCodeLeftFront.DataBindings.Add("Text", Settings, "Var5.Left", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textCodeRightFront.DataBindings.Clear();
                textCodeRightFront.DataBindings.Add("Text", Settings, "Var5.Right", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);

                // Every radio preset above is overwritten from Settings.Var5, so the saved state
                // decides what is checked. This includes rb2, which is hidden in this layout.
                rb1.Checked = Settings.Var5.rb1;
                rb2.Checked = Settings.Var5.rb2;
                rb3.Checked = Settings.Var5.rb3;
                rbOrient1.Checked = Settings.Var5.Orient1;
                rbOrient2.Checked = Settings.Var5.Orient2;
                rbOrient3.Checked = Settings.Var5.Orient3;
                // The slant/mitre pair is restored from Var5 as well; Var11 instead forces slant
                // on regardless of its settings.
                rbVar2Slant.Checked = Settings.Var5.Slant;
                rbVar2Mitter.Checked = Settings.Var5.Mitter;

                // Setting Checked from code does not raise Click, so the handler of each checked
                // button is called directly with null sender and arguments, and these handlers
                // must cope with nulls. The rb handlers run before the orientation ones, and each
                // group runs in order 1 to 3, so when several are checked the last one's effects
                // are applied last.
                if (rb1.Checked) rb1_Click(null, null);
                if (rb2.Checked) rb2_Click(null, null);
                if (rb3.Checked) rb3_Click(null, null);

                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
                if (rbOrient3.Checked) rbOrient3_Click(null, null);

                // Row two is re-enabled after the replayed handlers, so it ends up enabled
                // whatever those handlers did to it.
                lbl2.Enabled = true; textNumber2.Enabled = true; textStr2.Enabled = true;
            }
            catch (SystemException ex)
            {
                // A SystemException from any step, such as an ArgumentException from a binding
                // path that Settings does not have, ends the method at that point. The remaining
                // steps are skipped and the form keeps a partly applied layout.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region Var6
        /// <summary>
        /// Var6 grid layout: rows one to three hold an angle and two widths, each with its radio
        /// button. Left/Right orientation is shown, and there is no junction group and no code
        /// fields.
        /// </summary>
        private void btnVar6_Click(object sender, EventArgs e)
        {
            try
            {
                Button = ButtonSpecial.Var6;
                showHideTabPanel(false);

                lbl1.Text = AngleTranslate;
                lbl2.Text = Width1Translate;
                lbl3.Text = Width2Translate;
                lbl4.Text = string.Empty;

                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                rb1.Visible = true; rb1.Checked = false;
                lbl2.Visible = true; lbl2.Enabled = true;
                textNumber2.Visible = true; textNumber2.Enabled = true;
                textStr2.Visible = true; textStr2.Enabled = true;
                // rb2 and rbOrient2 are preset checked here, but all six radio states are
                // overwritten from Settings.Var6 below.
                rb2.Visible = true; rb2.Checked = true;
                lbl3.Visible = true; lbl3.Enabled = true;
                textNumber3.Visible = true; textNumber3.Enabled = true;
                textStr3.Visible = true; textStr3.Enabled = true;
                rb3.Visible = true; rb3.Checked = false;
                lbl4.Visible = false; lbl4.Enabled = true;
                textNumber4.Visible = false; textNumber4.Enabled = true;
                textStr4.Visible = false; textStr4.Enabled = true;
                rb4.Visible = false; rb4.Checked = false;
                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = false;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = true;
                rbOrient3.Visible = false; rbOrient3.Text = BothTranslate; rbOrient3.Checked = false;
                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                gBoxVar2TopSideJunction.Visible = false;

                // The code labels and boxes are hidden, emptied and disabled. Their bindings are
                // not cleared, so the boxes stay bound to whichever variant bound them last.
                lblCodeLeftFront.Visible = false; lblCodeMiddleFront.Visible = false;
                lblCodeRightFront.Visible = false;
                lblCodeLeftFront.Text = string.Empty;
                lblCodeMiddleFront.Text = string.Empty;
                lblCodeRightFront.Text = string.Empty;
                lblCodeLeftFront.Enabled = false; lblCodeMiddleFront.Enabled = false; lblCodeRightFront.Enabled = false;
                textCodeLeftFront.Visible = false; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = false;
                textCodeLeftFront.Enabled = false; textCodeMiddleFront.Enabled = false; textCodeRightFront.Enabled = false;

                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "Var6.Number1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var6.Number2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "Var6.Number3", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var6.Str1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var6.Str2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "Var6.Str3", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);

                // Only the six row and orientation states are restored; rbVar2Slant and
                // rbVar2Mitter keep whatever state they had before.
                rb1.Checked = Settings.Var6.rb1;
                rb2.Checked = Settings.Var6.rb2;
                rb3.Checked = Settings.Var6.rb3;
                rbOrient1.Checked = Settings.Var6.Orient1;
                rbOrient2.Checked = Settings.Var6.Orient2;
                rbOrient3.Checked = Settings.Var6.Orient3;

                // The replay follows Var5, but row two is not re-enabled afterwards, so it keeps
                // whatever enabled state the handlers leave.
                if (rb1.Checked) rb1_Click(null, null);
                if (rb2.Checked) rb2_Click(null, null);
                if (rb3.Checked) rb3_Click(null, null);
                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
                if (rbOrient3.Checked) rbOrient3_Click(null, null);
            }
            catch (SystemException ex)
            {
                // As in Var5, a failing step leaves the layout partly switched, with Button
                // already set to Var6.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region Var7
        /// <summary>
        /// Var7 uses the same layout and captions as Var6 with different presets: rb1 and rbOrient1
        /// start checked, and row four is also disabled.
        /// </summary>
        private void btnVar7_Click(object sender, EventArgs e)
        {
            try
            {
                Button = ButtonSpecial.Var7;
                showHideTabPanel(false);

                lbl1.Text = AngleTranslate;
                lbl2.Text = Width1Translate;
                lbl3.Text = Width2Translate;
                lbl4.Text = string.Empty;

                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                rb1.Visible = true; rb1.Checked = true;
                lbl2.Visible = true; lbl2.Enabled = true;
                textNumber2.Visible = true; textNumber2.Enabled = true;
                textStr2.Visible = true; textStr2.Enabled = true;
                // rb2 gets no preset Checked value here, so it keeps its state from the previous
                // variant until Settings.Var7.rb2 is copied in.
                rb2.Visible = true;
                lbl3.Visible = true; lbl3.Enabled = true;
                textNumber3.Visible = true; textNumber3.Enabled = true;
                textStr3.Visible = true; textStr3.Enabled = true;
                rb3.Visible = true; rb3.Checked = false;
                // Unlike Var5 and Var6, row four is disabled as well as hidden.
                lbl4.Visible = false; lbl4.Enabled = false;
                textNumber4.Visible = false; textNumber4.Enabled = false;
                textStr4.Visible = false; textStr4.Enabled = false;
                rb4.Visible = false; rb4.Checked = false;
                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = true;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = false;
                rbOrient3.Visible = false; rbOrient3.Text = BothTranslate; rbOrient3.Checked = false;
                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                gBoxVar2TopSideJunction.Visible = false;

                lblCodeLeftFront.Visible = false; lblCodeMiddleFront.Visible = false;
                lblCodeRightFront.Visible = false;
                lblCodeLeftFront.Text = string.Empty;
                lblCodeMiddleFront.Text = string.Empty;
                lblCodeRightFront.Text = string.Empty;
                lblCodeLeftFront.Enabled = false; lblCodeMiddleFront.Enabled = false; lblCodeRightFront.Enabled = false;
                textCodeLeftFront.Visible = false; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = false;
                textCodeLeftFront.Enabled = false; textCodeMiddleFront.Enabled = false; textCodeRightFront.Enabled = false;

                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "Var7.Number1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var7.Number2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "Var7.Number3", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var7.Str1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var7.Str2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "Var7.Str3", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);

                // These assignments replace the rb1 and rbOrient1 presets above, so a saved Var7
                // with all flags false leaves nothing checked and no handler is replayed.
                rb1.Checked = Settings.Var7.rb1;
                rb2.Checked = Settings.Var7.rb2;
                rb3.Checked = Settings.Var7.rb3;
                rbOrient1.Checked = Settings.Var7.Orient1;
                rbOrient2.Checked = Settings.Var7.Orient2;
                rbOrient3.Checked = Settings.Var7.Orient3;

                if (rb1.Checked) rb1_Click(null, null);
                if (rb2.Checked) rb2_Click(null, null);
                if (rb3.Checked) rb3_Click(null, null);
                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
                if (rbOrient3.Checked) rbOrient3_Click(null, null);
            }
            catch (SystemException ex)
            {
                // The same error path as the other grid handlers applies.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region Var8
        /// <summary>
        /// Var8 skips the grid entirely: there is no try block, no showHideTabPanel call and no
        /// bindings. It only records the choice, hides tabControl1, shows panelVar8 and hides the
        /// junction group.
        /// </summary>
        private void btnVar8_Click(object sender, EventArgs e)
        {
            Button = ButtonSpecial.Var8;
            tabControl1.Visible = false;
            panelVar8.Visible = true;
            gBoxVar2TopSideJunction.Visible = false;
        }
        #endregion
        #region Var9
        /// <summary>
        /// Var9 follows the Var8 pattern with panelVar9 in place of panelVar8.
        /// </summary>
        private void btnVar9_Click(object sender, EventArgs e)
        {
            Button = ButtonSpecial.Var9;
            tabControl1.Visible = false;
            panelVar9.Visible = true;
            gBoxVar2TopSideJunction.Visible = false;
        }
        #endregion
        #region Var10
        /// <summary>
        /// Var10 grid layout: rows one to three hold an angle, an offset and a height, with row
        /// two's radio button hidden. The orientation group is hidden and a fixed picture is shown.
        /// </summary>
        private void btnVar10_Click(object sender, EventArgs e)
        {
            try
            {
                Button = ButtonSpecial.Var10;
                showHideTabPanel(false);

                lbl1.Text = AngleTranslate;
                // Row two's caption comes from a key used only by this variant here, not from one
                // of the shared caption properties.
                lbl2.Text = LangSupp.MTpro.LoadString("FormSpecialForms.OdmikD10", "Odmik d");
                lbl3.Text = Height2Translate;
                lbl4.Text = string.Empty;

                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                rb1.Visible = true; rb1.Checked = true;
                lbl2.Visible = true; lbl2.Enabled = true;
                textNumber2.Visible = true; textNumber2.Enabled = true;
                textStr2.Visible = true; textStr2.Enabled = true;
                rb2.Visible = false; rb2.Checked = false;
                lbl3.Visible = true; lbl3.Enabled = true;
                textNumber3.Visible = true; textNumber3.Enabled = true;
                textStr3.Visible = true; textStr3.Enabled = true;
                rb3.Visible = true; rb3.Checked = false;
                lbl4.Visible = false; lbl4.Enabled = false;
                textNumber4.Visible = false; textNumber4.Enabled = false;
                textStr4.Visible = false; textStr4.Enabled = false;
                rb4.Visible = false; rb4.Checked = false;
                // All three orientation buttons are hidden, unchecked and given empty text, and
                // grBox1 is hidden, so no orientation handler runs after the restore below.
                rbOrient1.Visible = false; rbOrient1.Text = string.Empty; rbOrient1.Checked = false;
                rbOrient2.Visible = false; rbOrient2.Text = string.Empty; rbOrient2.Checked = false;
                rbOrient3.Visible = false; rbOrient3.Text = string.Empty; rbOrient3.Checked = false;
                // grBox1 is still resized while hidden, so it has the standard size when another
                // variant shows it again.
                grBox1.Visible = false; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                gBoxVar2TopSideJunction.Visible = false;

                lblCodeLeftFront.Visible = false; lblCodeMiddleFront.Visible = false;
                lblCodeRightFront.Visible = false;
                lblCodeLeftFront.Text = string.Empty;
                lblCodeMiddleFront.Text = string.Empty;
                lblCodeRightFront.Text = string.Empty;
                lblCodeLeftFront.Enabled = false; lblCodeMiddleFront.Enabled = false; lblCodeRightFront.Enabled = false;
                textCodeLeftFront.Visible = false; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = false;
                textCodeLeftFront.Enabled = false; textCodeMiddleFront.Enabled = false; textCodeRightFront.Enabled = false;

                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "Var10.Number1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var10.Number2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "Var10.Number3", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var10.Str1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var10.Str2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "Var10.Str3", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);

                // Only rb1 and rb3 are restored; rb2 stays hidden and unchecked from the preset
                // above, and the orientation buttons stay unchecked.
                rb1.Checked = Settings.Var10.rb1;
                rb3.Checked = Settings.Var10.rb3;

                if (rb1.Checked) rb1_Click(null, null);
                if (rb3.Checked) rb3_Click(null, null);

                // As in Var5, row two is re-enabled after the replayed handlers so it ends up
                // usable.
                lbl2.Enabled = true; textNumber2.Enabled = true; textStr2.Enabled = true;
                // The picture is assigned last, so ParVar10 is what pictureBox1 shows when the
                // method returns, whatever the replayed handlers set.
                pictureBox1.Image = MelbeMex.Properties.Resources.ParVar10;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region Var11
        /// <summary>
        /// Var11 grid layout: two rows for an angle and a height, Left/Right orientation, and slant
        /// forced on in the junction pair.
        /// </summary>
        private void btnVar11_Click(object sender, EventArgs e)
        {
            try
            {
                Button = ButtonSpecial.Var11;
                showHideTabPanel(false);

                lbl1.Text = AngleTranslate;
                lbl2.Text = Height2Translate;
                lbl3.Text = string.Empty;
                lbl4.Text = string.Empty;

                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                rb1.Visible = true; rb1.Checked = false;
                lbl2.Visible = true; lbl2.Enabled = true;
                textNumber2.Visible = true; textNumber2.Enabled = true;
                textStr2.Visible = true; textStr2.Enabled = true;
                rb2.Visible = true; rb2.Checked = true;
                // Rows three and four are only hidden. Their enabled state and bindings are left
                // as the previous variant set them.
                lbl3.Visible = false;
                textNumber3.Visible = false;
                textStr3.Visible = false;
                rb3.Visible = false; rb3.Checked = false;
                lbl4.Visible = false;
                textNumber4.Visible = false;
                textStr4.Visible = false;
                rb4.Visible = false; rb4.Checked = false;
                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = true;
                // Var11 is the only handler here that sets Enabled on rbOrient1 and rbOrient2, so
                // both end up enabled even if something earlier disabled them.
                rbOrient1.Enabled = true;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = false;
                rbOrient2.Enabled = true;
                // rbOrient3's text is not set here, so it keeps the text from the previous variant
                // while hidden.
                rbOrient3.Visible = false; rbOrient3.Checked = false;
                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                gBoxVar2TopSideJunction.Visible = false;

                // The code fields are hidden and disabled, but unlike Var6, Var7 and Var10 their
                // label texts are not emptied.
                lblCodeLeftFront.Visible = false; lblCodeMiddleFront.Visible = false; lblCodeRightFront.Visible = false;
                lblCodeLeftFront.Enabled = false; lblCodeMiddleFront.Enabled = false; lblCodeRightFront.Enabled = false;
                textCodeLeftFront.Visible = false; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = false;
                textCodeLeftFront.Enabled = false; textCodeMiddleFront.Enabled = false; textCodeRightFront.Enabled = false;

                // Only rows one and two are rebound to Var11, matching the two visible rows.
                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "Var11.Number1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var11.Number2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var11.Str1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var11.Str2", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);

                // Only rb1, rb2, rbOrient1 and rbOrient2 are restored; rb3, rb4 and rbOrient3 keep
                // the unchecked presets above.
                rb1.Checked = Settings.Var11.rb1;
                rb2.Checked = Settings.Var11.rb2;
                rbOrient1.Checked = Settings.Var11.Orient1;
                rbOrient2.Checked = Settings.Var11.Orient2;
                // Slant is forced on and mitre off regardless of saved settings, even though
                // gBoxVar2TopSideJunction is hidden in this variant.
                rbVar2Slant.Checked = true;
                rbVar2Mitter.Checked = false;

                // Only the two row handlers and the two orientation handlers that can be checked
                // here are replayed.
                if (rb1.Checked) rb1_Click(null, null);
                if (rb2.Checked) rb2_Click(null, null);

                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region VarZ1
        /// <summary>
        /// VarZ1 only records the choice, hides tabControl1 and shows panelVarZ1. Unlike Var8 and
        /// Var9, it leaves the junction group's visibility as it was.
        /// </summary>
        private void btnVarZ1_Click(object sender, EventArgs e)
        {
            Button = ButtonSpecial.VarZ1;
            tabControl1.Visible = false;
            panelVarZ1.Visible = true;
        }
        #endregion
        #region VarZ2
        /// <summary>
        /// VarZ2 grid layout: one radius row with no radio button, Left/Right orientation, and the
        /// left and right code fields bound to VarZ2.
        /// </summary>
        private void btnVarZ2_Click(object sender, EventArgs e)
        {
            try
            {
                Button = ButtonSpecial.VarZ2;

                showHideTabPanel(false);

                lbl1.Text = RadiusTranslate;
                lbl2.Text = string.Empty;
                lbl3.Text = string.Empty;
                lbl4.Text = string.Empty;

                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                // No row radio button is visible or checked, so only orientation handlers are
                // replayed below.
                rb1.Visible = false; rb1.Checked = false;
                lbl2.Visible = false; lbl2.Enabled = false;
                textNumber2.Visible = false; textNumber2.Enabled = false;
                textStr2.Visible = false; textStr2.Enabled = false;
                rb2.Visible = false; rb2.Checked = false;
                lbl3.Visible = false; lbl3.Enabled = false;
                textNumber3.Visible = false; textNumber3.Enabled = false;
                textStr3.Visible = false; textStr3.Enabled = false;
                rb3.Visible = false; rb3.Checked = false;
                lbl4.Visible = false; lbl4.Enabled = false;
                textNumber4.Visible = false; textNumber4.Enabled = false;
                textStr4.Visible = false; textStr4.Enabled = false;
                rb4.Visible = false; rb4.Checked = false;
                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = false;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = false;
                rbOrient3.Visible = false; rbOrient3.Text = BothTranslate; rbOrient3.Checked = false;
                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                gBoxVar2TopSideJunction.Visible = false;

                lblCodeLeftFront.Visible = true; lblCodeMiddleFront.Visible = false; lblCodeRightFront.Visible = true;
                lblCodeLeftFront.Text = LangSupp.MTpro.LoadString("FormSpecialForms.LeftCeiling", "Šifra levega stropa");
                lblCodeMiddleFront.Text = string.Empty;
                lblCodeRightFront.Text = LangSupp.MTpro.LoadString("FormSpecialForms.RightCeiling", "Šifra desnega stropa");
                // Unlike Var5, the hidden middle code label and box are also disabled here.
                lblCodeLeftFront.Enabled = true; lblCodeMiddleFront.Enabled = false; lblCodeRightFront.Enabled = true;
                textCodeLeftFront.Visible = true; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = true;
                textCodeLeftFront.Enabled = true; textCodeMiddleFront.Enabled = false; textCodeRightFront.Enabled = true;

                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "VarZ2.Number1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                // Rows two to four are unbound first, then blanked by assigning Text directly.
                textNumber2.DataBindings.Clear();
                textNumber3.DataBindings.Clear();
                textNumber4.DataBindings.Clear();
                // Blanking only after unbinding keeps the empty text from being written into the
                // previous variant's Settings properties, which OnPropertyChanged would otherwise
                // do on every change.
                textNumber2.Text = string.Empty;
                textNumber3.Text = string.Empty;
                textNumber4.Text = string.Empty;
                // textStr2 to textStr4 are hidden but, unlike the number boxes, neither unbound
                // nor blanked.
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "VarZ2.Str1", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);

                // The orientation states come from Settings.VarZ2; the presets above are all
                // false, so if none is saved as checked, none stays checked.
                rbOrient1.Checked = Settings.VarZ2.Orient1;
                rbOrient2.Checked = Settings.VarZ2.Orient2;
                rbOrient3.Checked = Settings.VarZ2.Orient3;

                textCodeLeftFront.DataBindings.Clear();
                textCodeLeftFront.DataBindings.Add("Text", Settings, "VarZ2.Left", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                textCodeRightFront.DataBindings.Clear();
                textCodeRightFront.DataBindings.Add("Text", Settings, "VarZ2.Right", true,
                    DataSourceUpdateMode.OnPropertyChanged, string.Empty);

                // The orientation handlers are replayed after the code boxes are rebound, so
                // anything they read from those boxes already belongs to VarZ2.
                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
                if (rbOrient3.Checked) rbOrient3_Click(null, null);
            }
            catch (SystemException ex)
            {
                // A failure here can leave the rows unbound with only part of the VarZ2 bindings
                // in place.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
    }
}
