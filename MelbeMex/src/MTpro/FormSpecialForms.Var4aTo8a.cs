/*
 * Event handlers that switch one shared editing panel between four variants of group 4 and one
 * variant of group 8. Each handler stores the chosen variant in ButtonVar4 or ButtonVar8, shows
 * panel1 and hides the group's own panel. It then relabels the same controls and shows or hides
 * them: four rows of label, number box, string box and radio button, three orientation radio
 * buttons, and two or three code boxes inside grBox1. Text boxes are rebound to that variant's
 * sub-object of Settings, so edits flow straight back into it, while radio states are copied in
 * once and then replayed through their click handlers. A SystemException raised during the switch
 * is shown in a message box rather than propagated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using MelbeMex;


namespace MTpro {
    public partial class FormSpecialForms : Form, IFormContextMenuAction {
        /// <summary>
        /// Sets up variant 4a. Unlike the 4b, 4c and 8a handlers, it does not force row 2 back to
        /// enabled after the replayed click handlers, so row 2 ends in whatever enabled state
        /// rb1_Click, rb3_Click, rb4_Click or the orientation handlers leave it in.
        /// </summary>
        private void btnVar4a_Click(object sender, EventArgs e) {
            try {
                // Assigned before any control is touched, so ButtonVar4 already names this variant
                // when the click handlers are replayed further down.
                this.ButtonVar4 = ButtonVar4.Var4a;

                // Shows the editing panel and hides panelVar4; nothing in this handler switches
                // them back, so they stay that way after it returns.
                panel1.Visible = true;
                panelVar4.Visible = false;

                #region Визуальные и Logical компоненты управления интерфейсом

                // Captions come from the form's translated string members; 4a, 4b, 4c and 4d all
                // use these same four, while 8a swaps rows 2 to 4 for distance and width captions.
                lbl1.Text = AngleTranslate;
                lbl2.Text = DeviationTranslate;
                lbl3.Text = Deviation2Translate;
                lbl4.Text = Depth2Translate;

                // The Checked values written in these row blocks are defaults only: the radio
                // buttons are later overwritten from Settings.Var4a, so the final state comes from
                // Settings and not from here.
                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                rb1.Visible = true; rb1.Checked = true;

                lbl2.Visible = true; lbl2.Enabled = true;
                textNumber2.Visible = true; textNumber2.Enabled = true;
                textStr2.Visible = true; textStr2.Enabled = true;
                // rb2 is hidden and unchecked in every variant in this file, and it is never
                // loaded from Settings or replayed, so row 2 never has a selectable radio button.
                rb2.Visible = false; rb2.Checked = false;

                lbl3.Visible = true; lbl3.Enabled = true;
                textNumber3.Visible = true; textNumber3.Enabled = true;
                textStr3.Visible = true; textStr3.Enabled = true;
                rb3.Visible = true; rb3.Checked = false;

                lbl4.Visible = true; lbl4.Enabled = true;
                textNumber4.Visible = true; textNumber4.Enabled = true;
                textStr4.Visible = true; textStr4.Enabled = true;
                rb4.Visible = true; rb4.Checked = false;

                // Only the left and right orientation buttons are shown; rbOrient3 gets its
                // caption but stays hidden. Its Checked state is still loaded from Settings and
                // replayed below, so a stored Orient3 of true still runs rbOrient3_Click even
                // though the user cannot see that button.
                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = false;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = false;
                rbOrient3.Visible = false; rbOrient3.Text = BothTranslate; rbOrient3.Checked = false;

                // Both dimensions pass through Global.DpiRecalc before the Size is built; every
                // handler in this file gives the group box the same 220 by 69 input.
                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                // 4a, 4b, 4c and 8a use only the left and right code boxes. The middle one is
                // hidden, disabled and captioned empty, but its binding is left untouched, because
                // only the 4d handler clears and rebinds it.
                lblCodeLeftFront.Visible = true; lblCodeMiddleFront.Visible = false; lblCodeRightFront.Visible = true;
                lblCodeLeftFront.Text = LeftSideCodeTranslate; lblCodeMiddleFront.Text = string.Empty; lblCodeRightFront.Text = RightSideCodeTranslate;
                lblCodeLeftFront.Enabled = true; lblCodeMiddleFront.Enabled = false; lblCodeRightFront.Enabled = true;
                textCodeLeftFront.Visible = true; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = true;
                textCodeLeftFront.Enabled = true; textCodeMiddleFront.Enabled = false; textCodeRightFront.Enabled = true;

                // Clear must come before Add: Windows Forms throws an ArgumentException when a
                // second binding targets the same Text property of a control, which would happen
                // on the second switch to any variant.
                textNumber1.DataBindings.Clear();
                // The data member is a dotted path, so this box reads and writes
                // Settings.Var4a.Number1. Formatting is enabled, OnPropertyChanged pushes each
                // edit into Settings as it is typed rather than when the box loses focus, a null
                // source value is shown as an empty string, and "G" formats the number in general
                // form, so a stored 2.5 appears as 2.5.
                textNumber1.DataBindings.Add("Text", Settings, "Var4a.Number1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var4a.Number2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "Var4a.Number3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber4.DataBindings.Clear();
                textNumber4.DataBindings.Add("Text", Settings, "Var4a.Number4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                // The string boxes use the same binding options as the number boxes but no format
                // string, so their text passes to and from Settings.Var4a unchanged.
                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var4a.Str1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var4a.Str2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "Var4a.Str3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr4.DataBindings.Clear();
                textStr4.DataBindings.Add("Text", Settings, "Var4a.Str4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");


                // The radio buttons are not data-bound: their state is copied from Settings once
                // here, replacing the defaults set above, and this handler never writes them back.
                rb1.Checked = Settings.Var4a.rb1;
                rb3.Checked = Settings.Var4a.rb3;
                rb4.Checked = Settings.Var4a.rb4;

                // All three orientation flags are read, including Orient3 for the hidden
                // rbOrient3.
                rbOrient1.Checked = Settings.Var4a.Orient1; rbOrient2.Checked = Settings.Var4a.Orient2;
                rbOrient3.Checked = Settings.Var4a.Orient3;

                // Only the left and right code boxes are rebound; their captions above are the
                // side-code texts, not the front texts that 4d uses.
                textCodeLeftFront.DataBindings.Clear();
                textCodeLeftFront.DataBindings.Add("Text", Settings, "Var4a.Left",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");
                textCodeRightFront.DataBindings.Clear();
                textCodeRightFront.DataBindings.Add("Text", Settings, "Var4a.Right",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                // Replays the click handler of each checked button, passing a null sender and null
                // arguments, so those handlers must not rely on either. The order is rb1, rb3,
                // rb4, then the orientation buttons; when several are checked, changes a later
                // handler makes to shared controls override an earlier one's. For example, with
                // Settings.Var4a holding rb3 = true and Orient2 = true, rb3_Click runs first and
                // rbOrient2_Click second.
                if (rb1.Checked) rb1_Click(null,null);
                if (rb3.Checked) rb3_Click(null,null);
                if (rb4.Checked) rb4_Click(null,null);
                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
                if (rbOrient3.Checked) rbOrient3_Click(null, null);
                #endregion
            } catch (SystemException err) { MessageBoxes.ShowErrorException(err); }
        }

        /// <summary>
        /// Sets up variant 4b. It follows 4a except that the defaults check rb3 and rbOrient2
        /// instead of rb1, the boxes bind to Settings.Var4b, and row 2 is forced enabled at the
        /// end.
        /// </summary>
        private void btnVar4b_Click(object sender, EventArgs e) {
            try {
                this.ButtonVar4 = ButtonVar4.Var4b;

                panel1.Visible = true;
                panelVar4.Visible = false;


                #region Визуальные и Logical компоненты управления интерфейсом

                lbl1.Text = AngleTranslate;
                lbl2.Text = DeviationTranslate;
                lbl3.Text = Deviation2Translate;
                lbl4.Text = Depth2Translate;

                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                rb1.Visible = true; rb1.Checked = false;

                lbl2.Visible = true; lbl2.Enabled = true;
                textNumber2.Visible = true; textNumber2.Enabled = true;
                textStr2.Visible = true; textStr2.Enabled = true;
                rb2.Visible = false; rb2.Checked = false;

                lbl3.Visible = true; lbl3.Enabled = true;
                textNumber3.Visible = true; textNumber3.Enabled = true;
                textStr3.Visible = true; textStr3.Enabled = true;
                rb3.Visible = true; rb3.Checked = true;

                lbl4.Visible = true; lbl4.Enabled = true;
                textNumber4.Visible = true; textNumber4.Enabled = true;
                textStr4.Visible = true; textStr4.Enabled = true;
                rb4.Visible = true; rb4.Checked = false;

                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = false;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = true;
                rbOrient3.Visible = false; rbOrient3.Text = BothTranslate; rbOrient3.Checked = false;


                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                lblCodeLeftFront.Visible = true; lblCodeMiddleFront.Visible = false; lblCodeRightFront.Visible = true;
                lblCodeLeftFront.Text = LeftSideCodeTranslate; lblCodeMiddleFront.Text = string.Empty; lblCodeRightFront.Text = RightSideCodeTranslate;
                lblCodeLeftFront.Enabled = true; lblCodeMiddleFront.Enabled = false; lblCodeRightFront.Enabled = true;
                textCodeLeftFront.Visible = true; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = true;
                textCodeLeftFront.Enabled = true; textCodeMiddleFront.Enabled = false; textCodeRightFront.Enabled = true;

                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "Var4b.Number1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var4b.Number2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "Var4b.Number3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber4.DataBindings.Clear();
                textNumber4.DataBindings.Add("Text", Settings, "Var4b.Number4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var4b.Str1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var4b.Str2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "Var4b.Str3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr4.DataBindings.Clear();
                textStr4.DataBindings.Add("Text", Settings, "Var4b.Str4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");


                // These reads replace the rb3 and rbOrient2 defaults set above, so the values
                // stored in Settings.Var4b decide which handlers are replayed next.
                rb1.Checked = Settings.Var4b.rb1;
                rb3.Checked = Settings.Var4b.rb3;
                rb4.Checked = Settings.Var4b.rb4;

                rbOrient1.Checked = Settings.Var4b.Orient1; rbOrient2.Checked = Settings.Var4b.Orient2;
                rbOrient3.Checked = Settings.Var4b.Orient3;

                textCodeLeftFront.DataBindings.Clear();
                textCodeLeftFront.DataBindings.Add("Text", Settings, "Var4b.Left",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");
                textCodeRightFront.DataBindings.Clear();
                textCodeRightFront.DataBindings.Add("Text", Settings, "Var4b.Right",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                // Same replay order as in 4a: row radio buttons first, then orientation buttons.
                if (rb1.Checked) rb1_Click(null,null);
                if (rb3.Checked) rb3_Click(null,null);
                if (rb4.Checked) rb4_Click(null,null);
                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
                if (rbOrient3.Checked) rbOrient3_Click(null, null);

                // Runs after the replayed click handlers, so in 4b the label, number box and
                // string box of row 2 always end enabled, whatever those handlers set on them.
                lbl2.Enabled = true; textNumber2.Enabled = true; textStr2.Enabled = true;
                #endregion
            } catch (SystemException err) { MessageBoxes.ShowErrorException(err); }
        }

        /// <summary>
        /// Sets up variant 4c. Its layout and defaults match 4b except that no orientation button
        /// is checked by default, and every box binds to Settings.Var4c.
        /// </summary>
        private void btnVar4c_Click(object sender, EventArgs e) {
            try {
                this.ButtonVar4 = ButtonVar4.Var4c;

                panel1.Visible = true;
                panelVar4.Visible = false;

                #region Визуальные и Logical компоненты управления интерфейсом

                lbl1.Text = AngleTranslate;
                lbl2.Text = DeviationTranslate;
                lbl3.Text = Deviation2Translate;
                lbl4.Text = Depth2Translate;

                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                rb1.Visible = true; rb1.Checked = false;

                lbl2.Visible = true; lbl2.Enabled = true;
                textNumber2.Visible = true; textNumber2.Enabled = true;
                textStr2.Visible = true; textStr2.Enabled = true;
                rb2.Visible = false; rb2.Checked = false;

                lbl3.Visible = true; lbl3.Enabled = true;
                textNumber3.Visible = true; textNumber3.Enabled = true;
                textStr3.Visible = true; textStr3.Enabled = true;
                rb3.Visible = true; rb3.Checked = true;

                lbl4.Visible = true; lbl4.Enabled = true;
                textNumber4.Visible = true; textNumber4.Enabled = true;
                textStr4.Visible = true; textStr4.Enabled = true;
                rb4.Visible = true; rb4.Checked = false;

                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = false;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = false;
                rbOrient3.Visible = false; rbOrient3.Text = BothTranslate; rbOrient3.Checked = false;


                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                lblCodeLeftFront.Visible = true; lblCodeMiddleFront.Visible = false; lblCodeRightFront.Visible = true;
                lblCodeLeftFront.Text = LeftSideCodeTranslate; lblCodeMiddleFront.Text = string.Empty; lblCodeRightFront.Text = RightSideCodeTranslate;
                lblCodeLeftFront.Enabled = true; lblCodeMiddleFront.Enabled = false; lblCodeRightFront.Enabled = true;
                textCodeLeftFront.Visible = true; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = true;
                textCodeLeftFront.Enabled = true; textCodeMiddleFront.Enabled = false; textCodeRightFront.Enabled = true;

                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "Var4c.Number1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var4c.Number2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "Var4c.Number3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber4.DataBindings.Clear();
                textNumber4.DataBindings.Add("Text", Settings, "Var4c.Number4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var4c.Str1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var4c.Str2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "Var4c.Str3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr4.DataBindings.Clear();
                textStr4.DataBindings.Add("Text", Settings, "Var4c.Str4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");


                // If Orient1, Orient2 and Orient3 are all false in Settings.Var4c, no orientation
                // handler is replayed and all three orientation buttons remain unchecked.
                rb1.Checked = Settings.Var4c.rb1;
                rb3.Checked = Settings.Var4c.rb3;
                rb4.Checked = Settings.Var4c.rb4;

                rbOrient1.Checked = Settings.Var4c.Orient1; rbOrient2.Checked = Settings.Var4c.Orient2;
                rbOrient3.Checked = Settings.Var4c.Orient3;

                textCodeLeftFront.DataBindings.Clear();
                textCodeLeftFront.DataBindings.Add("Text", Settings, "Var4c.Left",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");
                textCodeRightFront.DataBindings.Clear();
                textCodeRightFront.DataBindings.Add("Text", Settings, "Var4c.Right",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                if (rb1.Checked) rb1_Click(null,null);
                if (rb3.Checked) rb3_Click(null,null);
                if (rb4.Checked) rb4_Click(null,null);
                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
                if (rbOrient3.Checked) rbOrient3_Click(null, null);

                // Forces row 2 back to enabled after the replay, as in 4b.
                lbl2.Enabled = true; textNumber2.Enabled = true; textStr2.Enabled = true;
                #endregion
            } catch (SystemException err) { MessageBoxes.ShowErrorException(err); }
        }

        /// <summary>
        /// Sets up variant 4d, the only one here with three code boxes and no rb4: row 4 remains
        /// visible and editable but has no radio button, and the code captions switch to the front
        /// texts.
        /// </summary>
        private void btnVar4d_Click(object sender, EventArgs e) {
            try {
                this.ButtonVar4 = ButtonVar4.Var4d;

                panel1.Visible = true;
                panelVar4.Visible = false;

                #region Визуальные и Logical компоненты управления интерфейсом

                lbl1.Text = AngleTranslate;
                lbl2.Text = DeviationTranslate;
                lbl3.Text = Deviation2Translate;
                lbl4.Text = Depth2Translate;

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

                lbl4.Visible = true; lbl4.Enabled = true;
                textNumber4.Visible = true; textNumber4.Enabled = true;
                textStr4.Visible = true; textStr4.Enabled = true;
                // rb4 is hidden and unchecked, and unlike the other variants it is neither loaded
                // from Settings nor replayed, so rb4_Click never runs while 4d is being set up.
                rb4.Visible = false; rb4.Checked = false;

                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = true;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = false;
                rbOrient3.Visible = false; rbOrient3.Text = BothTranslate; rbOrient3.Checked = false;

                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                // All three code labels and boxes are shown and enabled, captioned with the left,
                // middle and right front texts instead of the side-code texts.
                lblCodeLeftFront.Visible = true; lblCodeMiddleFront.Visible = true; lblCodeRightFront.Visible = true;
                lblCodeLeftFront.Text = LeftFrontTranslate; lblCodeMiddleFront.Text = MiddleFrontTranslate; lblCodeRightFront.Text = RightFrontTranslate;
                lblCodeLeftFront.Enabled = true; lblCodeMiddleFront.Enabled = true; lblCodeRightFront.Enabled = true;
                textCodeLeftFront.Visible = true; textCodeMiddleFront.Visible = true; textCodeRightFront.Visible = true;
                textCodeLeftFront.Enabled = true; textCodeMiddleFront.Enabled = true; textCodeRightFront.Enabled = true;

                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "Var4d.Number1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var4d.Number2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "Var4d.Number3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber4.DataBindings.Clear();
                textNumber4.DataBindings.Add("Text", Settings, "Var4d.Number4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var4d.Str1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var4d.Str2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "Var4d.Str3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr4.DataBindings.Clear();
                textStr4.DataBindings.Add("Text", Settings, "Var4d.Str4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");


                // Only rb1 and rb3 are read from Settings.Var4d; rb4 keeps the false set above.
                // With rb1 false and rb3 true, for example, rb3_Click is replayed and rb1_Click is
                // not.
                rb1.Checked = Settings.Var4d.rb1;
                rb3.Checked = Settings.Var4d.rb3;

                rbOrient1.Checked = Settings.Var4d.Orient1; rbOrient2.Checked = Settings.Var4d.Orient2;
                rbOrient3.Checked = Settings.Var4d.Orient3;

                textCodeLeftFront.DataBindings.Clear();
                textCodeLeftFront.DataBindings.Add("Text", Settings, "Var4d.Left",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");
                // Binds the middle code box to Settings.Var4d.Middle; no other handler in this
                // file binds that box, so 4d is the only variant that writes a middle code.
                textCodeMiddleFront.DataBindings.Clear();
                textCodeMiddleFront.DataBindings.Add("Text", Settings, "Var4d.Middle",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");
                textCodeRightFront.DataBindings.Clear();
                textCodeRightFront.DataBindings.Add("Text", Settings, "Var4d.Right",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                // There is no rb4_Click replay here, in line with rb4 being hidden and never
                // loaded for this variant.
                if (rb1.Checked) rb1_Click(null,null);
                if (rb3.Checked) rb3_Click(null,null);
                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
                if (rbOrient3.Checked) rbOrient3_Click(null, null);

                // Runs after the replayed handlers and forces row 2, row 4, and the middle code
                // label and box back to enabled, whatever rb1_Click, rb3_Click or the orientation
                // handlers did to them.
                lbl2.Enabled = true; textNumber2.Enabled = true; textStr2.Enabled = true;
                lbl4.Enabled = true; textNumber4.Enabled = true; textStr4.Enabled = true;
                lblCodeMiddleFront.Enabled = true; textCodeMiddleFront.Enabled = true;
                #endregion
            } catch (SystemException err) { MessageBoxes.ShowErrorException(err); }
        }

        /// <summary>
        /// Sets up variant 8a of the second group. It assigns ButtonVar8 and hides panelVar8
        /// instead of the group 4 members, gives rows 2 to 4 distance and width captions, and binds
        /// every box to Settings.Var8a.
        /// </summary>
        private void btnVar8a_Click(object sender, EventArgs e) {
            try {
                this.ButtonVar8 = ButtonVar8.Var8a;

                panel1.Visible = true;
                panelVar8.Visible = false;

                #region Визуальные и Logical компоненты управления интерфейсом

                lbl1.Text = AngleTranslate;
                lbl2.Text = DistOfDepthTranslate;
                lbl3.Text = DistOfWidthTranslate;
                lbl4.Text = Width2Translate;

                lbl1.Visible = true; lbl1.Enabled = true;
                textNumber1.Visible = true; textNumber1.Enabled = true;
                textStr1.Visible = true; textStr1.Enabled = true;
                rb1.Visible = true; rb1.Checked = false;

                lbl2.Visible = true; lbl2.Enabled = true;
                textNumber2.Visible = true; textNumber2.Enabled = true;
                textStr2.Visible = true; textStr2.Enabled = true;
                rb2.Visible = false; rb2.Checked = false;

                lbl3.Visible = true; lbl3.Enabled = true;
                textNumber3.Visible = true; textNumber3.Enabled = true;
                textStr3.Visible = true; textStr3.Enabled = true;
                rb3.Visible = true; rb3.Checked = false;

                lbl4.Visible = true; lbl4.Enabled = true;
                textNumber4.Visible = true; textNumber4.Enabled = true;
                textStr4.Visible = true; textStr4.Enabled = true;
                // The 8a defaults check rb4 and rbOrient1; both are overwritten from
                // Settings.Var8a further down.
                rb4.Visible = true; rb4.Checked = true;

                rbOrient1.Visible = true; rbOrient1.Text = LeftTranslate; rbOrient1.Checked = true;
                rbOrient2.Visible = true; rbOrient2.Text = RightTranslate; rbOrient2.Checked = false;
                rbOrient3.Visible = false; rbOrient3.Text = BothTranslate; rbOrient3.Checked = false;


                grBox1.Visible = true; grBox1.Size = new Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
                // Same left and right side-code layout as 4a to 4c; the middle code box is again
                // hidden, disabled and left with whatever binding it had.
                lblCodeLeftFront.Visible = true; lblCodeMiddleFront.Visible = false; lblCodeRightFront.Visible = true;
                lblCodeLeftFront.Enabled = true; lblCodeMiddleFront.Enabled = false; lblCodeRightFront.Enabled = true;
                lblCodeLeftFront.Text = LeftSideCodeTranslate; lblCodeMiddleFront.Text = string.Empty; lblCodeRightFront.Text = RightSideCodeTranslate;
                textCodeLeftFront.Visible = true; textCodeMiddleFront.Visible = false; textCodeRightFront.Visible = true;
                textCodeLeftFront.Enabled = true; textCodeMiddleFront.Enabled = false; textCodeRightFront.Enabled = true;

                textNumber1.DataBindings.Clear();
                textNumber1.DataBindings.Add("Text", Settings, "Var8a.Number1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber2.DataBindings.Clear();
                textNumber2.DataBindings.Add("Text", Settings, "Var8a.Number2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber3.DataBindings.Clear();
                textNumber3.DataBindings.Add("Text", Settings, "Var8a.Number3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textNumber4.DataBindings.Clear();
                textNumber4.DataBindings.Add("Text", Settings, "Var8a.Number4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "", "G");

                textStr1.DataBindings.Clear();
                textStr1.DataBindings.Add("Text", Settings, "Var8a.Str1",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr2.DataBindings.Clear();
                textStr2.DataBindings.Add("Text", Settings, "Var8a.Str2",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr3.DataBindings.Clear();
                textStr3.DataBindings.Add("Text", Settings, "Var8a.Str3",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                textStr4.DataBindings.Clear();
                textStr4.DataBindings.Add("Text", Settings, "Var8a.Str4",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");


                // Like 4a to 4c, all three visible row radio buttons are read from Settings.Var8a
                // and then replayed if checked.
                rb1.Checked = Settings.Var8a.rb1;
                rb3.Checked = Settings.Var8a.rb3;
                rb4.Checked = Settings.Var8a.rb4;

                rbOrient1.Checked = Settings.Var8a.Orient1; rbOrient2.Checked = Settings.Var8a.Orient2;
                rbOrient3.Checked = Settings.Var8a.Orient3;

                textCodeLeftFront.DataBindings.Clear();
                textCodeLeftFront.DataBindings.Add("Text", Settings, "Var8a.Left",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");
                textCodeRightFront.DataBindings.Clear();
                textCodeRightFront.DataBindings.Add("Text", Settings, "Var8a.Right",
                       true, DataSourceUpdateMode.OnPropertyChanged, "");

                if (rb1.Checked) rb1_Click(null,null);
                if (rb3.Checked) rb3_Click(null,null);
                if (rb4.Checked) rb4_Click(null,null);
                if (rbOrient1.Checked) rbOrient1_Click(null, null);
                if (rbOrient2.Checked) rbOrient2_Click(null, null);
                if (rbOrient3.Checked) rbOrient3_Click(null, null);

                // Forces row 2 back to enabled after the replay, as in 4b and 4c.
                lbl2.Enabled = true; textNumber2.Enabled = true; textStr2.Enabled = true;
                #endregion
            } catch (SystemException err) { MessageBoxes.ShowErrorException(err); }
        }
    }
}
