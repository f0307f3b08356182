/*
 * Sets up the shared input rows of the special-forms dialog for the 8b, 9a, 9b, Z1a and Z1b
 * variants, and lets the user fill them from lookup dialogs. Each variant handler does the same
 * steps in the same order. It records the chosen sub-variant in ButtonVar8, ButtonVar9 or
 * ButtonVarZ and swaps the variant panel for panel1. It then relabels, shows or hides the four
 * label/number/string/radio rows, the orientation radios and the front code fields. Next it
 * rebinds the visible text boxes to that variant's branch of Settings and copies the radio states
 * from Settings. Last, it replays the click handlers of the radios that ended up checked. Edits in
 * bound boxes flow into Settings at once, and closing the form writes Settings out.
 */
using MelbeMex;
using AlsaZo;
using System;
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Поддержка specilal форм в измерении
    /// </summary>
    public partial class FormSpecialForms : Form, MelbeMex.IFormContextMenuAction
    {
        #region Var8b

        /// <summary>
        /// Var8b uses all four rows, the left and right orientation choices and the left and right
        /// code fields. Row 2 is the only row without a radio button. Everything the user types
        /// lands in Settings.Var8b through the bindings set up below.
        /// </summary>
        private void btnVar8b_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored sub-variant has to match the Settings branch bound below, because the
                // controls are shared by every variant. After this handler they edit
                // Settings.Var8b. panel1 replaces panelVar8 so the input rows are shown instead of
                // the sub-variant buttons.
                ButtonVar8 = MTpro.ButtonVar8.Var8b;
                panel1.Visible = true;
                panelVar8.Visible = false;
                // The four row captions are angle, depth distance, width distance and second
                // width, in that order, taken from the form's translated strings.
                this.lbl1.Text = AngleTranslate;
                this.lbl2.Text = DistOfDepthTranslate;
                this.lbl3.Text = DistOfWidthTranslate;
                this.lbl4.Text = Width2Translate;
                this.lbl1.Visible = true;
                this.lbl1.Enabled = true;
                this.textNumber1.Visible = true;
                this.textNumber1.Enabled = true;
                this.textStr1.Visible = true;
                this.textStr1.Enabled = true;
                // The Checked values set in this block are only defaults. rb1, rb3, rb4 and the
                // three orientation radios are overwritten from Settings.Var8b further down.
                this.rb1.Visible = true;
                this.rb1.Checked = false;
                this.lbl2.Visible = true;
                this.lbl2.Enabled = true;
                this.textNumber2.Visible = true;
                this.textNumber2.Enabled = true;
                this.textStr2.Visible = true;
                this.textStr2.Enabled = true;
                // Row 2 has its radio hidden and unchecked, and no rb2 value is read from
                // Settings.Var8b. As a result, row 2 never takes part in the click-handler replay.
                this.rb2.Visible = false;
                this.rb2.Checked = false;
                this.lbl3.Visible = true;
                this.lbl3.Enabled = true;
                this.textNumber3.Visible = true;
                this.textNumber3.Enabled = true;
                this.textStr3.Visible = true;
                this.textStr3.Enabled = true;
                this.rb3.Visible = true;
                this.rb3.Checked = false;
                this.lbl4.Visible = true;
                this.lbl4.Enabled = true;
                this.textNumber4.Visible = true;
                this.textNumber4.Enabled = true;
                this.textStr4.Visible = true;
                this.textStr4.Enabled = true;
                this.rb4.Visible = true;
                this.rb4.Checked = true;
                // Only left and right are offered. rbOrient3 is hidden but still gets its text,
                // its Checked value is still loaded from Settings.Var8b.Orient3, and its handler
                // still runs if that value is true.
                this.rbOrient1.Visible = true;
                this.rbOrient1.Text = LeftTranslate;
                this.rbOrient1.Checked = false;
                this.rbOrient2.Visible = true;
                this.rbOrient2.Text = RightTranslate;
                this.rbOrient2.Checked = true;
                this.rbOrient3.Visible = false;
                this.rbOrient3.Text = BothTranslate;
                this.rbOrient3.Checked = false;
                this.grBox1.Visible = true;
                // The group box size is passed through Global.DpiRecalc so it scales with display
                // DPI. Every variant handler in this file uses the same base size.
                grBox1.Size = new System.Drawing.Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                // Only the left and right code fields are used; the middle label and box are
                // hidden, disabled and the label is emptied.
                this.lblCodeLeftFront.Visible = true;
                this.lblCodeMiddleFront.Visible = false;
                this.lblCodeRightFront.Visible = true;
                this.lblCodeLeftFront.Enabled = true;
                this.lblCodeMiddleFront.Enabled = false;
                this.lblCodeRightFront.Enabled = true;
                this.lblCodeLeftFront.Text = LeftSideCodeTranslate;
                this.lblCodeMiddleFront.Text = string.Empty;
                this.lblCodeRightFront.Text = RightSideCodeTranslate;
                this.textCodeLeftFront.Visible = true;
                this.textCodeMiddleFront.Visible = false;
                this.textCodeRightFront.Visible = true;
                this.textCodeLeftFront.Enabled = true;
                this.textCodeMiddleFront.Enabled = false;
                this.textCodeRightFront.Enabled = true;

                //binding with settings
                this.textNumber1.DataBindings.Clear();
                // The old binding is cleared first because WinForms throws ArgumentException when
                // a second binding targets the same Text property. The new binding follows the
                // path Settings.Var8b.Number1 and formats with "G". It shows a null value as an
                // empty string and writes back on every Text change, so a typed value reaches
                // Settings with no separate save step.
                this.textNumber1.DataBindings.Add(
                    "Text", Settings, "Var8b.Number1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textNumber2.DataBindings.Clear();
                this.textNumber2.DataBindings.Add(
                    "Text", Settings, "Var8b.Number2", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textNumber3.DataBindings.Clear();
                this.textNumber3.DataBindings.Add(
                    "Text", Settings, "Var8b.Number3", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textNumber4.DataBindings.Clear();
                this.textNumber4.DataBindings.Add(
                    "Text", Settings, "Var8b.Number4", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textStr1.DataBindings.Clear();
                // String fields are bound the same way but without a format string. For rows 1 to
                // 4 the text is written into Var8b.Str1 to Var8b.Str4 as it is typed.
                this.textStr1.DataBindings.Add(
                    "Text", Settings, "Var8b.Str1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textStr2.DataBindings.Clear();
                this.textStr2.DataBindings.Add(
                    "Text", Settings, "Var8b.Str2", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textStr3.DataBindings.Clear();
                this.textStr3.DataBindings.Add(
                    "Text", Settings, "Var8b.Str3", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textStr4.DataBindings.Clear();
                this.textStr4.DataBindings.Add(
                    "Text", Settings, "Var8b.Str4", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                // Radio states are copied once rather than bound, so later clicks do not flow back
                // into Settings through data binding. These assignments replace the defaults set
                // earlier in this handler.
                this.rb1.Checked = Settings.Var8b.rb1;
                this.rb3.Checked = Settings.Var8b.rb3;
                this.rb4.Checked = Settings.Var8b.rb4;
                this.rbOrient1.Checked = Settings.Var8b.Orient1;
                this.rbOrient2.Checked = Settings.Var8b.Orient2;
                this.rbOrient3.Checked = Settings.Var8b.Orient3;
                this.textCodeLeftFront.DataBindings.Clear();
                // The left and right code boxes bind to Var8b.Left and Var8b.Right. The middle
                // code box is not rebound here.
                this.textCodeLeftFront.DataBindings.Add(
                    "Text", Settings, "Var8b.Left", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textCodeRightFront.DataBindings.Clear();
                this.textCodeRightFront.DataBindings.Add(
                    "Text", Settings, "Var8b.Right", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);

                //загружаем checked RadioButton
                if (rb1.Checked)
                {
                    // Setting Checked from code does not raise Click, so each saved choice is
                    // applied by calling its handler directly. The handler gets null sender and
                    // null args, so it must not rely on either. If several radios are checked,
                    // each handler runs, in the order rb1, rb3, rb4, then the orientation radios.
                    rb1_Click(null, null);
                }
                if (rb3.Checked)
                {
                    rb3_Click(null, null);
                }
                if (rb4.Checked)
                {
                    rb4_Click(null, null);
                }
                if (rbOrient1.Checked)
                {
                    rbOrient1_Click(null, null);
                }
                if (rbOrient2.Checked)
                {
                    rbOrient2_Click(null, null);
                }
                if (rbOrient3.Checked)
                {
                    rbOrient3_Click(null, null);
                }
                // Row 2 is enabled again after the replay, so it always ends enabled whatever the
                // replayed handlers set for it.
                this.lbl2.Enabled = true;
                this.textNumber2.Enabled = true;
                this.textStr2.Enabled = true;
            }
            catch (SystemException ex)
            {
                // Only exceptions derived from SystemException are caught and shown; others leave
                // the event handler. Any steps after the failing line are skipped, so the form can
                // stay partly reconfigured.
                MelbeMex.MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion

        #region Var9a

        /// <summary>
        /// Var9a uses two rows, angle and second depth, each with a radio, plus left and right
        /// orientation. Rows 3 and 4 and all code fields are hidden. Its values live in
        /// Settings.Var9a.
        /// </summary>
        private void btnVar9a_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the Var9 sub-variant and shows panel1 in place of panelVar9. Together
                // these mark that the shared rows now edit Settings.Var9a.
                ButtonVar9 = MTpro.ButtonVar9.Var9a;
                panel1.Visible = true;
                panelVar9.Visible = false;
                this.lbl1.Text = AngleTranslate;
                this.lbl2.Text = Depth2Translate;
                // Rows 3 and 4 lose their captions because they are hidden for this variant.
                this.lbl3.Text = string.Empty;
                this.lbl4.Text = string.Empty;
                this.lbl1.Visible = true;
                this.lbl1.Enabled = true;
                this.textNumber1.Visible = true;
                this.textNumber1.Enabled = true;
                this.textStr1.Visible = true;
                this.textStr1.Enabled = true;
                this.rb1.Visible = true;
                this.rb1.Checked = false;
                this.lbl2.Visible = true;
                this.lbl2.Enabled = true;
                this.textNumber2.Visible = true;
                this.textNumber2.Enabled = true;
                this.textStr2.Visible = true;
                this.textStr2.Enabled = true;
                // Unlike Var8b, row 2 shows its radio here. It starts checked until
                // Settings.Var9a.rb2 replaces the value below.
                this.rb2.Visible = true;
                this.rb2.Checked = true;
                // Rows 3 and 4 are hidden and disabled but not unbound. Their text boxes keep
                // whatever binding an earlier variant gave them, since only rows 1 and 2 are
                // rebound below.
                this.lbl3.Visible = false;
                this.lbl3.Enabled = false;
                this.textNumber3.Visible = false;
                this.textNumber3.Enabled = false;
                this.textStr3.Visible = false;
                this.textStr3.Enabled = false;
                this.rb3.Visible = false;
                this.rb3.Checked = false;
                this.lbl4.Visible = false;
                this.lbl4.Enabled = false;
                this.textNumber4.Visible = false;
                this.textNumber4.Enabled = false;
                this.textStr4.Visible = false;
                this.textStr4.Enabled = false;
                this.rb4.Visible = false;
                this.rb4.Checked = false;
                this.rbOrient1.Visible = true;
                this.rbOrient1.Text = LeftTranslate;
                // Left is the default orientation here, but both orientation values are read from
                // Settings.Var9a further down and override it.
                this.rbOrient1.Checked = true;
                this.rbOrient2.Visible = true;
                this.rbOrient2.Text = RightTranslate;
                this.rbOrient2.Checked = false;
                // rbOrient3 is hidden with empty text and is not loaded from Settings.Var9a. It
                // stays unchecked, so its handler is never replayed for this variant.
                this.rbOrient3.Visible = false;
                this.rbOrient3.Text = string.Empty;
                this.rbOrient3.Checked = false;
                this.grBox1.Visible = true;
                grBox1.Size = new System.Drawing.Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                // The code fields are only hidden and their labels emptied. Their boxes are not
                // rebound, so any earlier binding stays attached while they are out of sight.
                this.lblCodeLeftFront.Visible = false;
                this.lblCodeMiddleFront.Visible = false;
                this.lblCodeRightFront.Visible = false;
                this.textCodeLeftFront.Visible = false;
                this.textCodeMiddleFront.Visible = false;
                this.textCodeRightFront.Visible = false;
                this.lblCodeLeftFront.Text = string.Empty;
                this.lblCodeMiddleFront.Text = string.Empty;
                this.lblCodeRightFront.Text = string.Empty;

                //binding with settings
                this.textNumber1.DataBindings.Clear();
                // Only rows 1 and 2 are rebound, to Var9a.Number1/Number2 and Var9a.Str1/Str2. The
                // same clear-then-add order keeps each Text property at one binding.
                this.textNumber1.DataBindings.Add(
                    "Text", Settings, "Var9a.Number1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textNumber2.DataBindings.Clear();
                this.textNumber2.DataBindings.Add(
                    "Text", Settings, "Var9a.Number2", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textStr1.DataBindings.Clear();
                this.textStr1.DataBindings.Add(
                    "Text", Settings, "Var9a.Str1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textStr2.DataBindings.Clear();
                this.textStr2.DataBindings.Add(
                    "Text", Settings, "Var9a.Str2", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                // Four saved states are copied. If both rb1 and rb2 come out true, both handlers
                // run below, rb1 first.
                this.rb1.Checked = Settings.Var9a.rb1;
                this.rb2.Checked = Settings.Var9a.rb2;
                this.rbOrient1.Checked = Settings.Var9a.Orient1;
                this.rbOrient2.Checked = Settings.Var9a.Orient2;

                //загружаем checked RadioButton
                if (rb1.Checked)
                {
                    // Replays the saved radio choices through their handlers, since assigning
                    // Checked does not raise Click.
                    rb1_Click(null, null);
                }
                if (rb2.Checked)
                {
                    rb2_Click(null, null);
                }
                if (rbOrient1.Checked)
                {
                    rbOrient1_Click(null, null);
                }
                if (rbOrient2.Checked)
                {
                    rbOrient2_Click(null, null);
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException-derived errors are reported here. The steps after a failure
                // do not run.
                MelbeMex.MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion

        #region Var9b

        /// <summary>
        /// Var9b shares Var9a's layout step for step. The two differ only in the value stored in
        /// ButtonVar9 and in the Settings branch, Var9b, that the rows are bound to.
        /// </summary>
        private void btnVar9b_Click(object sender, EventArgs e)
        {
            try
            {
                // This value together with the Var9b binding paths below decides which Settings
                // branch the shared controls edit.
                ButtonVar9 = MTpro.ButtonVar9.Var9b;
                panel1.Visible = true;
                panelVar9.Visible = false;
                this.lbl1.Text = AngleTranslate;
                this.lbl2.Text = Depth2Translate;
                this.lbl3.Text = string.Empty;
                this.lbl4.Text = string.Empty;
                this.lbl1.Visible = true;
                this.lbl1.Enabled = true;
                this.textNumber1.Visible = true;
                this.textNumber1.Enabled = true;
                this.textStr1.Visible = true;
                this.textStr1.Enabled = true;
                this.rb1.Visible = true;
                this.rb1.Checked = false;
                this.lbl2.Visible = true;
                this.lbl2.Enabled = true;
                this.textNumber2.Visible = true;
                this.textNumber2.Enabled = true;
                this.textStr2.Visible = true;
                this.textStr2.Enabled = true;
                // Row 2's radio is visible and checked by default, as in Var9a, until
                // Settings.Var9b.rb2 replaces it.
                this.rb2.Visible = true;
                this.rb2.Checked = true;
                // Rows 3 and 4 are hidden and disabled but keep any binding left by an earlier
                // variant.
                this.lbl3.Visible = false;
                this.lbl3.Enabled = false;
                this.textNumber3.Visible = false;
                this.textNumber3.Enabled = false;
                this.textStr3.Visible = false;
                this.textStr3.Enabled = false;
                this.rb3.Visible = false;
                this.rb3.Checked = false;
                this.lbl4.Visible = false;
                this.lbl4.Enabled = false;
                this.textNumber4.Visible = false;
                this.textNumber4.Enabled = false;
                this.textStr4.Visible = false;
                this.textStr4.Enabled = false;
                this.rb4.Visible = false;
                this.rb4.Checked = false;
                this.rbOrient1.Visible = true;
                this.rbOrient1.Text = LeftTranslate;
                this.rbOrient1.Checked = true;
                this.rbOrient2.Visible = true;
                this.rbOrient2.Text = RightTranslate;
                this.rbOrient2.Checked = false;
                this.rbOrient3.Visible = false;
                this.rbOrient3.Text = string.Empty;
                this.rbOrient3.Checked = false;
                this.grBox1.Visible = true;
                grBox1.Size = new System.Drawing.Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                // Code fields are hidden and their labels emptied; their boxes keep earlier
                // bindings.
                this.lblCodeLeftFront.Visible = false;
                this.lblCodeMiddleFront.Visible = false;
                this.lblCodeRightFront.Visible = false;
                this.textCodeLeftFront.Visible = false;
                this.textCodeMiddleFront.Visible = false;
                this.textCodeRightFront.Visible = false;
                this.lblCodeLeftFront.Text = string.Empty;
                this.lblCodeMiddleFront.Text = string.Empty;
                this.lblCodeRightFront.Text = string.Empty;

                //binding with settings
                this.textNumber1.DataBindings.Clear();
                // The binding paths name members of Settings.Var9b. A renamed member there makes
                // these Add calls fail and jump to the catch block.
                this.textNumber1.DataBindings.Add(
                    "Text", Settings, "Var9b.Number1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textNumber2.DataBindings.Clear();
                this.textNumber2.DataBindings.Add(
                    "Text", Settings, "Var9b.Number2", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textStr1.DataBindings.Clear();
                this.textStr1.DataBindings.Add(
                    "Text", Settings, "Var9b.Str1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textStr2.DataBindings.Clear();
                this.textStr2.DataBindings.Add(
                    "Text", Settings, "Var9b.Str2", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                // Copied once, not bound, like the other variants. A later click does not write
                // back through these assignments.
                this.rb1.Checked = Settings.Var9b.rb1;
                this.rb2.Checked = Settings.Var9b.rb2;
                this.rbOrient1.Checked = Settings.Var9b.Orient1;
                this.rbOrient2.Checked = Settings.Var9b.Orient2;

                //загружаем checked RadioButton
                if (rb1.Checked)
                {
                    // Direct handler calls apply the saved choices. Several checked radios mean
                    // several handlers run, in the order shown.
                    rb1_Click(null, null);
                }
                if (rb2.Checked)
                {
                    rb2_Click(null, null);
                }
                if (rbOrient1.Checked)
                {
                    rbOrient1_Click(null, null);
                }
                if (rbOrient2.Checked)
                {
                    rbOrient2_Click(null, null);
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException-derived errors are caught and shown.
                MelbeMex.MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion

        #region VarZ1a

        /// <summary>
        /// VarZ1a uses a single radius row without a radio, the left/right orientation choice, and
        /// the left and right code fields. It is bound to Settings.VarZ1a.
        /// </summary>
        private void btnVarZ1a_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the Z sub-variant and swaps panelVarZ1 for panel1.
                ButtonVarZ = MTpro.ButtonVarZ.VarZ1a;
                panel1.Visible = true;
                panelVarZ1.Visible = false;
                this.lbl1.Text = RadiusTranslate;
                this.lbl2.Text = string.Empty;
                this.lbl3.Text = string.Empty;
                this.lbl4.Text = string.Empty;
                this.lbl1.Visible = true;
                this.lbl1.Enabled = true;
                this.textNumber1.Visible = true;
                this.textNumber1.Enabled = true;
                this.textStr1.Visible = true;
                this.textStr1.Enabled = true;
                // rb1 is hidden, and rows 2 to 4 are hidden and disabled. None of rb1 to rb4 is
                // loaded from Settings here, so no row-radio handler is replayed.
                this.rb1.Visible = false;
                this.rb1.Checked = false;
                this.lbl2.Visible = false;
                this.lbl2.Enabled = false;
                this.textNumber2.Visible = false;
                this.textNumber2.Enabled = false;
                this.textStr2.Visible = false;
                this.textStr2.Enabled = false;
                this.rb2.Visible = false;
                this.rb2.Checked = false;
                this.lbl3.Visible = false;
                this.lbl3.Enabled = false;
                this.textNumber3.Visible = false;
                this.textNumber3.Enabled = false;
                this.textStr3.Visible = false;
                this.textStr3.Enabled = false;
                this.rb3.Visible = false;
                this.rb3.Checked = false;
                this.lbl4.Visible = false;
                this.lbl4.Enabled = false;
                this.textNumber4.Visible = false;
                this.textNumber4.Enabled = false;
                this.textStr4.Visible = false;
                this.textStr4.Enabled = false;
                this.rb4.Visible = false;
                this.rb4.Checked = false;
                this.rbOrient1.Visible = true;
                this.rbOrient1.Text = LeftTranslate;
                // All orientation radios start unchecked. Settings.VarZ1a alone decides which is
                // checked; if every value is false, nothing is checked and no orientation handler
                // runs.
                this.rbOrient1.Checked = false;
                this.rbOrient2.Visible = true;
                this.rbOrient2.Text = RightTranslate;
                this.rbOrient2.Checked = false;
                this.rbOrient3.Visible = false;
                this.rbOrient3.Text = BothTranslate;
                this.rbOrient3.Checked = false;
                this.grBox1.Visible = true;
                grBox1.Size = new System.Drawing.Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                // Left and right code labels use the side-code captions; the middle field is
                // hidden and disabled.
                this.lblCodeLeftFront.Visible = true;
                this.lblCodeMiddleFront.Visible = false;
                this.lblCodeRightFront.Visible = true;
                this.lblCodeLeftFront.Enabled = true;
                this.lblCodeMiddleFront.Enabled = false;
                this.lblCodeRightFront.Enabled = true;
                this.lblCodeLeftFront.Text = LeftSideCodeTranslate;
                this.lblCodeMiddleFront.Text = string.Empty;
                this.lblCodeRightFront.Text = RightSideCodeTranslate;
                this.textCodeLeftFront.Visible = true;
                this.textCodeMiddleFront.Visible = false;
                this.textCodeRightFront.Visible = true;
                this.textCodeLeftFront.Enabled = true;
                this.textCodeMiddleFront.Enabled = false;
                this.textCodeRightFront.Enabled = true;

                //binding with settings
                this.textNumber1.DataBindings.Clear();
                // Only row 1 and the two code boxes are rebound, to VarZ1a.Number1, Str1, Left and
                // Right. Hidden rows 2 to 4 keep earlier bindings.
                this.textNumber1.DataBindings.Add(
                    "Text", Settings, "VarZ1a.Number1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textStr1.DataBindings.Clear();
                this.textStr1.DataBindings.Add(
                    "Text", Settings, "VarZ1a.Str1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textCodeLeftFront.DataBindings.Clear();
                this.textCodeLeftFront.DataBindings.Add(
                    "Text", Settings, "VarZ1a.Left", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textCodeRightFront.DataBindings.Clear();
                this.textCodeRightFront.DataBindings.Add(
                    "Text", Settings, "VarZ1a.Right", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                // rbOrient3 is hidden, but its Checked value still comes from
                // Settings.VarZ1a.Orient3. If that is true, its handler runs below.
                this.rbOrient1.Checked = Settings.VarZ1a.Orient1;
                this.rbOrient2.Checked = Settings.VarZ1a.Orient2;
                this.rbOrient3.Checked = Settings.VarZ1a.Orient3;

                //загружаем checked RadioButton
                if (rbOrient1.Checked)
                {
                    // The orientation handlers are replayed for each radio that came out checked,
                    // because assigning Checked does not raise Click.
                    rbOrient1_Click(null, null);
                }
                if (rbOrient2.Checked)
                {
                    rbOrient2_Click(null, null);
                }
                if (rbOrient3.Checked)
                {
                    rbOrient3_Click(null, null);
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException-derived errors are reported. Steps after the failing line
                // are skipped.
                MelbeMex.MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion

        #region VarZ1b

        /// <summary>
        /// VarZ1b keeps the radius row and adds two string-only rows for left and right key
        /// parameters. It uses the left and right code fields under front captions. All values live
        /// in Settings.VarZ1b.
        /// </summary>
        private void btnVarZ1b_Click(object sender, EventArgs e)
        {
            try
            {
                // Records the Z sub-variant that the bindings below serve and shows panel1 instead
                // of panelVarZ1.
                ButtonVarZ = MTpro.ButtonVarZ.VarZ1b;
                panel1.Visible = true;
                panelVarZ1.Visible = false;
                this.lbl1.Text = RadiusTranslate;
                // The captions for rows 2 and 3 come from LangSupp.MTpro.LoadString, which is
                // given a resource key and a literal text, rather than from the form's translated
                // fields.
                this.lbl2.Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormSpecialForms.KeyParametersLeft", "Ključ parametra zrak levo");
                this.lbl3.Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormSpecialForms.KeyParametersRight", "Ključ parametra zrak desno");
                this.lbl4.Text = string.Empty;
                this.lbl1.Visible = true;
                this.lbl1.Enabled = true;
                this.textNumber1.Visible = true;
                this.textNumber1.Enabled = true;
                this.textStr1.Visible = true;
                this.textStr1.Enabled = true;
                this.rb1.Visible = false;
                this.rb1.Checked = false;
                this.lbl2.Visible = true;
                this.lbl2.Enabled = true;
                // Rows 2 and 3 hide only their number boxes. For those boxes and for row 4, only
                // visibility is set, so their Enabled state carries over from whichever variant
                // was shown before.
                this.textNumber2.Visible = false;
                this.textStr2.Visible = true;
                this.textStr2.Enabled = true;
                this.rb2.Visible = false;
                this.rb2.Checked = false;
                this.lbl3.Visible = true;
                this.textNumber3.Visible = false;
                this.textStr3.Visible = true;
                this.textStr3.Enabled = true;
                this.rb3.Visible = false;
                this.rb3.Checked = false;
                this.lbl4.Visible = false;
                this.textNumber4.Visible = false;
                this.textStr4.Visible = false;
                this.rb4.Visible = false;
                this.rb4.Checked = false;
                this.rbOrient1.Visible = true;
                this.rbOrient1.Text = LeftTranslate;
                this.rbOrient1.Checked = false;
                this.rbOrient2.Visible = true;
                this.rbOrient2.Text = RightTranslate;
                this.rbOrient2.Checked = false;
                this.rbOrient3.Visible = false;
                this.rbOrient3.Text = BothTranslate;
                this.rbOrient3.Checked = false;
                this.grBox1.Visible = true;
                grBox1.Size = new System.Drawing.Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                this.lblCodeLeftFront.Visible = true;
                this.lblCodeMiddleFront.Visible = false;
                this.lblCodeRightFront.Visible = true;
                // The code captions are LeftFrontTranslate and RightFrontTranslate here, not the
                // side-code captions used by Var8b and VarZ1a.
                this.lblCodeLeftFront.Text = LeftFrontTranslate;
                this.lblCodeMiddleFront.Text = string.Empty;
                this.lblCodeRightFront.Text = RightFrontTranslate;
                this.lblCodeLeftFront.Enabled = true;
                this.lblCodeMiddleFront.Enabled = false;
                this.lblCodeRightFront.Enabled = true;
                this.textCodeLeftFront.Visible = true;
                this.textCodeMiddleFront.Visible = false;
                this.textCodeRightFront.Visible = true;
                this.textCodeLeftFront.Enabled = true;
                this.textCodeMiddleFront.Enabled = false;
                this.textCodeRightFront.Enabled = true;

                //binding with settings
                this.textNumber1.DataBindings.Clear();
                // Row 1 binds both boxes. Rows 2 and 3 bind only their string boxes, to
                // VarZ1b.Str2 and Str3, and the code boxes bind to VarZ1b.Left and Right.
                this.textNumber1.DataBindings.Add(
                    "Text", Settings, "VarZ1b.Number1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty, "G");
                this.textStr1.DataBindings.Clear();
                this.textStr1.DataBindings.Add(
                    "Text", Settings, "VarZ1b.Str1", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textStr2.DataBindings.Clear();
                this.textStr2.DataBindings.Add(
                    "Text", Settings, "VarZ1b.Str2", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textStr3.DataBindings.Clear();
                this.textStr3.DataBindings.Add(
                    "Text", Settings, "VarZ1b.Str3", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textCodeLeftFront.DataBindings.Clear();
                this.textCodeLeftFront.DataBindings.Add(
                    "Text", Settings, "VarZ1b.Left", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                this.textCodeRightFront.DataBindings.Clear();
                this.textCodeRightFront.DataBindings.Add(
                    "Text", Settings, "VarZ1b.Right", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
                // The three orientation values are copied from Settings.VarZ1b, including the
                // hidden rbOrient3.
                this.rbOrient1.Checked = Settings.VarZ1b.Orient1;
                this.rbOrient2.Checked = Settings.VarZ1b.Orient2;
                this.rbOrient3.Checked = Settings.VarZ1b.Orient3;

                //загружаем checked RadioButton
                if (rbOrient1.Checked)
                {
                    // The saved orientation choices are replayed through their handlers in the
                    // order left, right, both.
                    rbOrient1_Click(null, null);
                }
                if (rbOrient2.Checked)
                {
                    rbOrient2_Click(null, null);
                }
                if (rbOrient3.Checked)
                {
                    rbOrient3_Click(null, null);
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException-derived errors are caught and shown.
                MelbeMex.MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion


        /// <summary>
        /// Shared Click handler for the buttons beside the four string boxes. It opens the
        /// parameter picker and, on OK, puts the chosen parameter's name into the box that matches
        /// the clicked button's Name.
        /// </summary>
        private void text_Button_Click(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a Button throws InvalidCastException. That type derives
                // from SystemException, so the catch below reports it.
                System.Windows.Forms.Button send = (System.Windows.Forms.Button)sender;
                // The using block disposes the picker once the dialog is closed, whether the user
                // pressed OK or not.
                using (FormParameters form = new FormParameters(true))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Dispatch is by control Name. A button with any other name still opens
                        // the picker, but its choice is dropped. Writing Text pushes the name into
                        // the active Settings branch through the OnPropertyChanged binding, and
                        // Focus returns the caret to that box.
                        if (send.Name == "textStr1_btn")
                        {
                            textStr1.Text = form.SelectedParameter.Name;
                            textStr1.Focus();
                        }
                        else if (send.Name == "textStr2_btn")
                        {
                            textStr2.Text = form.SelectedParameter.Name;
                            textStr2.Focus();
                        }
                        else if (send.Name == "textStr3_btn")
                        {
                            textStr3.Text = form.SelectedParameter.Name;
                            textStr3.Focus();
                        }
                        else if (send.Name == "textStr4_btn")
                        {
                            textStr4.Text = form.SelectedParameter.Name;
                            textStr4.Focus();
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException-derived errors are reported.
                MelbeMex.MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Shared Click handler for the buttons beside the code boxes. It opens an element lookup
        /// and, on OK, writes the returned key into the box that matches the clicked button's Name.
        /// </summary>
        private void text_fronte_Button_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Button send = (System.Windows.Forms.Button)sender;

                using (FormLookup form = new FormLookup(LookupTypes.LookupElements))
                {
                    // Before the dialog is shown, the current text of the matching code box is
                    // copied into CellValue2.Value2. If no name matches, Value2 keeps its previous
                    // value. The middle box is handled as well, although none of the variants in
                    // this file shows it.
                    if (send.Name == "textCodeLeftFront_btn")
                    {
                        CellValue2.Value2 = textCodeLeftFront.Text;
                    }
                    else if (send.Name == "textCodeMiddleFront_btn")
                    {
                        CellValue2.Value2 = textCodeMiddleFront.Text;
                    }
                    else if (send.Name == "textCodeRightFront_btn")
                    {
                        CellValue2.Value2 = textCodeRightFront.Text;
                    }

                    // On OK the lookup's KeyValue replaces the box text and flows into Settings
                    // through the box's binding. On cancel the box is left unchanged, but
                    // CellValue2.Value2 still holds the copied text.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        if (send.Name == "textCodeLeftFront_btn")
                        {
                            textCodeLeftFront.Text = form.KeyValue;
                            textCodeLeftFront.Focus();
                        }
                        else if (send.Name == "textCodeMiddleFront_btn")
                        {
                            textCodeMiddleFront.Text = form.KeyValue;
                            textCodeMiddleFront.Focus();
                        }
                        else if (send.Name == "textCodeRightFront_btn")
                        {
                            textCodeRightFront.Text = form.KeyValue;
                            textCodeRightFront.Focus();
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException-derived errors are caught and shown.
                MelbeMex.MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Runs after the form has closed. Because the bound boxes have already pushed every edit
        /// into Settings, WriteSettings persists whatever the last active variant left there.
        /// </summary>
        private void FormSpecialForms_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // изменения, а также параметры формы будут записаны в файл параметров
                WriteSettings();
            }
            catch (System.SystemException Ex)
            {
                // Only SystemException-derived errors are caught; they are shown to the user
                // instead of leaving the close handler.
                MelbeMex.MessageBoxes.ShowErrorException(Ex);
            }
        }
    }
}
