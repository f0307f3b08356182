/*
 * Runs a dialog where the user picks a special form variant and enters its values. The tab of
 * variant buttons is the top level; a Var button either fills the shared field panel directly
 * (Var1 to Var3) or first opens a panel of sub-variants (Var4). The Button and ButtonVar fields
 * record where the user is, so Cancel can step back one level before it closes the dialog. Field
 * values are bound to the matching section of Settings, which is read from XML on the first Load
 * only. OK checks the visible inputs, copies the controls into the public properties and closes
 * with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelbeMex;
using VelraLin.LanguageSupport;
using VelraLin;

namespace MTpro
{
  public partial class FormSpecialForms : Form, IFormContextMenuAction
  {
    #region Properties
    /// <summary>
    /// Set to true when the form is shown again after a context menu action, so the next Load keeps
    /// the controls as they are and only clears this flag.
    /// </summary>
    public bool ActionContext { get; set; }
    /// <summary>
    /// Top-level variant the user chose, or ButtonSpecial.None while the variant tab is showing.
    /// checkValueFields uses it to decide whether a left front code is required, and btnCancel
    /// resets it when stepping back to the tab.
    /// </summary>
    public ButtonSpecial Button;
    /// <summary>
    /// Sub-variant chosen inside panelVar4; btnCancel checks these four fields in order to decide
    /// which sub-panel to return to.
    /// </summary>
    public ButtonVar4 ButtonVar4;
    public ButtonVar8 ButtonVar8;
    public ButtonVar9 ButtonVar9;
    public ButtonVarZ ButtonVarZ;
    /// <summary>
    /// Saved per-variant input values; the Var click handlers bind the shared text fields to one
    /// section of it, such as Var1 or Var2.
    /// </summary>
    public SettingsSpecialForms Settings;
    /// <summary>
    /// After the first Load this is true, and later Loads skip the reset, so a reopened form shows
    /// the state it was left in; setting it to false before showing forces the reset and a fresh
    /// settings read.
    /// </summary>
    public bool ReuseGuiState;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.Button btnVar1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.Button btnVar2;
    private System.Windows.Forms.Button btnVar3;
    private System.Windows.Forms.Button btnVar4;
    private System.Windows.Forms.Button btnVar5;
    private System.Windows.Forms.Button btnVar6;
    private System.Windows.Forms.Button btnVar8;
    private System.Windows.Forms.Button btnVar7;
    private System.Windows.Forms.Button btnVar9;
    private System.Windows.Forms.Button btnVar10;
    private System.Windows.Forms.Button btnVarZ1;
    private System.Windows.Forms.Button btnVarZ2;
    private System.Windows.Forms.Button btnVarZ3;
    private System.Windows.Forms.Button btnVarI2;
    private System.Windows.Forms.Button btnVarI1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TextBox textNumber4;
    private System.Windows.Forms.TextBox textNumber3;
    private System.Windows.Forms.TextBox textNumber2;
    private System.Windows.Forms.TextBox textNumber1;
    private System.Windows.Forms.Label lbl4;
    private System.Windows.Forms.Label lbl3;
    private System.Windows.Forms.Label lbl2;
    private System.Windows.Forms.Label lbl1;
    private MelbeMex.TextBoxButton textStr4;
    private MelbeMex.TextBoxButton textStr3;
    private MelbeMex.TextBoxButton textStr2;
    private MelbeMex.TextBoxButton textStr1;
    private System.Windows.Forms.RadioButton rb2;
    private System.Windows.Forms.RadioButton rb1;
    private System.Windows.Forms.GroupBox grBox1;
    private System.Windows.Forms.RadioButton rb4;
    private System.Windows.Forms.RadioButton rb3;
    private System.Windows.Forms.RadioButton rbOrient3;
    private System.Windows.Forms.RadioButton rbOrient2;
    private System.Windows.Forms.RadioButton rbOrient1;
    private MelbeMex.TextBoxButton textCodeRightFront;
    private MelbeMex.TextBoxButton textCodeMiddleFront;
    private MelbeMex.TextBoxButton textCodeLeftFront;
    private System.Windows.Forms.Label lblCodeRightFront;
    private System.Windows.Forms.Label lblCodeMiddleFront;
    private System.Windows.Forms.Label lblCodeLeftFront;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Panel panelVar4;
    private System.Windows.Forms.Button btnVar4d;
    private System.Windows.Forms.Button btnVar4c;
    private System.Windows.Forms.Button btnVar4b;
    private System.Windows.Forms.Button btnVar4a;
    private System.Windows.Forms.Panel panelVar8;
    private System.Windows.Forms.Button btnVar8b;
    private System.Windows.Forms.Button btnVar8a;
    private System.Windows.Forms.Panel panelVar9;
    private System.Windows.Forms.Button btnVar9b;
    private System.Windows.Forms.Button btnVar9a;
    private System.Windows.Forms.Panel panelVarZ1;
    private System.Windows.Forms.Button btnVarZ1b;
    private System.Windows.Forms.Button btnVarZ1a;
    private System.Windows.Forms.GroupBox gBoxVar2TopSideJunction;
    private System.Windows.Forms.RadioButton rbVar2Mitter;
    private System.Windows.Forms.RadioButton rbVar2Slant;
    private System.Windows.Forms.PictureBox picVar2mitter;
    private System.Windows.Forms.PictureBox picVar2slant;
    private System.Windows.Forms.Button btnVar11;
    public TextBox CurrentTextBox { get; set; }
    /// <summary>
    /// One menu instance is shared by all four number fields and is created in the constructor with
    /// this form as its owner.
    /// </summary>
    public VellavikContextMenuStrip mtproContext { get; set; }
    /// <summary>
    /// Results read by the caller after DialogResult.OK; btnOk_Click fills all four, including
    /// fields that were hidden for the chosen variant.
    /// </summary>
    public double Number1 { get; set; }
    public double Number2 { get; set; }
    public double Number3 { get; set; }
    public double Number4 { get; set; }
    public string Str1 { get; set; }
    public string Str2 { get; set; }
    public string Str3 { get; set; }
    public string Str4 { get; set; }
    /// <summary>
    /// Checked states of rb1 to rb4, copied in btnOk_Click.
    /// </summary>
    public bool B1 { get; set; }
    public bool B2 { get; set; }
    public bool B3 { get; set; }
    public bool B4 { get; set; }
    public bool Orient1 { get; set; }
    public bool Orient2 { get; set; }
    public bool Orient3 { get; set; }
    /// <summary>
    /// Texts of the left, middle and right front code fields, copied in btnOk_Click.
    /// </summary>
    public string LeftSide { get; set; }
    public string MiddleSide { get; set; }
    public string RightSide { get; set; }
    /// <summary>
    /// Each of these getters looks up its text again on every read, passing a resource key and a
    /// default text, so a label set from them follows the loaded language at the time of the click.
    /// </summary>
    public static string AngleTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Angle", "Kot"); } }
    public static string Depth1Translate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Depth1", "Globina 1"); } }
    public static string Depth2Translate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Depth2", "Globina 2"); } }
    public static string Height1Translate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Height1", "Višina 1"); } }
    public static string Height2Translate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Height2", "Višina 2"); } }
    public static string Width1Translate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Width1", "Širina W1"); } }
    public static string Width2Translate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Width2", "Širina W2"); } }
    public static string LeftTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Left", "Leva"); } }
    public static string RightTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Right", "Desna"); } }
    public static string BothTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Both", "Obojestransko"); } }
    public static string DeviationTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Deviation", "Odmik dw"); } }
    public static string Deviation2Translate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Deviation2", "Odmik dd"); } }
    public static string RadiusTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.Radius", "Polmer zaokrožitve"); } }
    public static string DistOfDepthTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.DistOfDepth", "Odmik po globini"); } }
    public static string DistOfWidthTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.DistOfWidth ", "Odmik po širini"); } }
    public static string ElemKeyTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.ElemKey", "Šifra elementa"); } }
    public static string LeftSideCodeTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.LeftSideCode", "Šifra leve stranice"); } }
    public static string RightSideCodeTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.RightSideCode", "Šifa desne stranice"); } }
    public static string LeftFrontTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.LeftFront", "Šifra leve fronte"); } }
    public static string MiddleFrontTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.MiddleFront", "Šifra vmesne fronte"); } }
    public static string RightFrontTranslate { get { return LangSupp.MTpro.LoadString("FormSpecialForms.RightFront", "Šifra desne fronte"); } }
    #endregion Properties

    /// <summary>
    /// Builds the controls and wires the handlers that the designer does not. Any SystemException
    /// is shown in a message box instead of being thrown, so the form can still be created with
    /// part of its wiring missing.
    /// </summary>
    public FormSpecialForms()
    {
      try
      {
        InitializeComponent();

        // The four value-name fields share one handler, and the three front code fields share
        // another; each handler tells the fields apart by sender.
        textStr1.Button.Click += new EventHandler(text_Button_Click);
        textStr2.Button.Click += new EventHandler(text_Button_Click);
        textStr3.Button.Click += new EventHandler(text_Button_Click);
        textStr4.Button.Click += new EventHandler(text_Button_Click);
        textCodeLeftFront.Button.Click += new EventHandler(text_fronte_Button_Click);
        textCodeMiddleFront.Button.Click += new EventHandler(text_fronte_Button_Click);
        textCodeRightFront.Button.Click += new EventHandler(text_fronte_Button_Click);

        // These steps must run after InitializeComponent, because they reach into controls that it
        // creates.
        ElvoRix.WinForm.CloseOnEsc(this);
        LangSupp.MTpro.LoadFormStrings(this);
        // Takes out the second tab page at startup. If the tab control has fewer than two pages
        // this throws, and the catch below reports it.
        tabControl1.TabPages.RemoveAt(1);
        // One context menu built with the Dist item is attached to every number field.
        mtproContext = new MelbeMex.VellavikContextMenuStrip(this, MelbeMex.VellavikContextMenuStrip.MenuItem.Dist);
        textNumber1.ContextMenuStrip = mtproContext;
        textNumber2.ContextMenuStrip = mtproContext;
        textNumber3.ContextMenuStrip = mtproContext;
        textNumber4.ContextMenuStrip = mtproContext;
        // Wired here rather than in the designer; only the second number field gets this handler.
        textNumber2.TextChanged += new EventHandler(textNumber2_TextChanged);
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }

    /// <summary>
    /// Runs each time the form is shown. A return from a context menu action and every show after
    /// the first leave the controls alone; only the first show resets the panels and reads the
    /// settings.
    /// </summary>
    private void FormSpecialForms_Load(object sender, EventArgs e)
    {
      // Clearing the flag here makes it apply to a single Load, so the next normal show goes
      // through the checks below again.
      if (ActionContext)
      {
        ActionContext = false; // after context menu
        return;
      }
      if (ReuseGuiState)
      {
        return;
      }
      // Set before the reset, so any later show returns early at the check above.
      ReuseGuiState = true; // first time
      //  reset
      tabControl1.Visible = true;

      panel1.Visible = false;
      panelVar4.Visible = false;
      panelVar8.Visible = false;
      panelVar9.Visible = false;
      panelVarZ1.Visible = false;
      // Reads the saved values from SettingsSpecialForms.xml in the ini folder. When the read
      // gives null, a new default object is used, so the Var handlers always have a Settings to
      // bind to.
      Settings = (SettingsSpecialForms)VelraLin.XmlSettings.ReadFromXmlFile(System.IO.Path.Combine(MelbeMex.Global.Params.IniPath, "SettingsSpecialForms.xml"), typeof(SettingsSpecialForms));
      if (Settings == null)
      {
        Settings = new SettingsSpecialForms();
      }
      // OK stays hidden while the variant tab is showing; it is expected to appear once a
      // variant's fields are shown.
      btnOk.Visible = false;
      rbOrient3.Visible = false;
    }

    /// <summary>
    /// Closes the dialog with OK only when checkValueFields passes. Otherwise the form stays open
    /// with focus on a field that failed.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      // check visible fields
      if (checkValueFields())
      {
        // Converts each number field's text to a double, visible or not, so hidden fields still
        // pass through StrToFloatCC.
        Number1 = VelraLin.MtConvert.StrToFloatCC(textNumber1.Text);
        Number2 = VelraLin.MtConvert.StrToFloatCC(textNumber2.Text);
        Number3 = VelraLin.MtConvert.StrToFloatCC(textNumber3.Text);
        Number4 = VelraLin.MtConvert.StrToFloatCC(textNumber4.Text);
        Str1 = textStr1.Text;
        Str2 = textStr2.Text;
        Str3 = textStr3.Text;
        Str4 = textStr4.Text;
        B1 = rb1.Checked;
        B2 = rb2.Checked;
        B3 = rb3.Checked;
        B4 = rb4.Checked;
        Orient1 = rbOrient1.Checked;
        Orient2 = rbOrient2.Checked;
        Orient3 = rbOrient3.Checked;
        LeftSide = textCodeLeftFront.Text;
        MiddleSide = textCodeMiddleFront.Text;
        RightSide = textCodeRightFront.Text;
        // Setting DialogResult on a modal form closes it and returns OK to the ShowDialog caller.
        DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Checks required user-variable names. A row fails when its radio button is visible and
    /// checked and its name field is empty or only whitespace. Every check runs, so with rb1 and
    /// rb2 both failing the user sees two messages, focus ends on textStr2, and the result is
    /// false.
    /// </summary>
    private bool checkValueFields()
    {
      bool OK = true;
      // Prefix for every message; the failing row's label text is appended so the user can tell
      // which field it means.
      string message = LangSupp.MTpro.LoadString("FormSpecialForms.Msg", "Potrebno je določiti uporabniško spremenljivko");
      // Visible is checked first, so a rule left checked on a hidden row cannot block OK.
      if (rb1.Visible && rb1.Checked && string.IsNullOrEmpty(textStr1.Text.Trim()))
      {
        MessageBoxes.ShowInfo(message + " " + lbl1.Text);
        textStr1.Focus(); OK = false;
      }
      if (rb2.Visible && rb2.Checked && string.IsNullOrEmpty(textStr2.Text.Trim()))
      {
        MessageBoxes.ShowInfo(message + " " + lbl2.Text);
        textStr2.Focus(); OK = false;
      }
      if (rb3.Visible && rb3.Checked && string.IsNullOrEmpty(textStr3.Text.Trim()))
      {
        MessageBoxes.ShowInfo(message + " " + lbl3.Text);
        textStr3.Focus(); OK = false;
      }
      if (rb4.Visible && rb4.Checked && string.IsNullOrEmpty(textStr4.Text.Trim()))
      {
        MessageBoxes.ShowInfo(message + " " + lbl4.Text);
        textStr4.Focus(); OK = false;
      }
      // Only VarI1 and VarI2 require a left front code; the middle and right codes are never
      // required.
      if (Button == ButtonSpecial.VarI1 || Button == ButtonSpecial.VarI2)
      {
        if (string.IsNullOrEmpty(textCodeLeftFront.Text.Trim()))
        {
          MessageBoxes.ShowInfo(message + " " + lblCodeLeftFront.Text);
          textCodeLeftFront.Focus(); OK = false;
        }
      }
      return OK;
    }

    /// <summary>
    /// Acts as a Back button. On the variant tab it cancels the dialog; otherwise it goes up one
    /// level. For example, Var4 then Var4b then Cancel returns to panelVar4 with ButtonVar4 set to
    /// None; a second Cancel falls to the last branch and shows the tab; a third closes the dialog.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      if (tabControl1.Visible)
      {
        DialogResult = DialogResult.Cancel;
      }
      else if (ButtonVar4 == ButtonVar4.Var4a
        || ButtonVar4 == ButtonVar4.Var4b
        || ButtonVar4 == ButtonVar4.Var4c
        || ButtonVar4 == ButtonVar4.Var4d)
      {
        // Clearing the sub-variant makes the next Cancel skip this branch and return to the
        // variant tab.
        ButtonVar4 = ButtonVar4.None;
        panel1.Visible = false;
        panelVar4.Visible = true;
        tabControl1.Visible = false;
      }
      else if (ButtonVar8 == ButtonVar8.Var8a || ButtonVar8 == ButtonVar8.Var8b)
      {
        ButtonVar8 = ButtonVar8.None;
        panel1.Visible = false;
        panelVar8.Visible = true;
        tabControl1.Visible = false;
      }
      else if (ButtonVar9 == ButtonVar9.Var9a || ButtonVar9 == ButtonVar9.Var9b)
      {
        ButtonVar9 = ButtonVar9.None;
        panel1.Visible = false;
        panelVar9.Visible = true;
        tabControl1.Visible = false;
      }
      else if (ButtonVarZ == ButtonVarZ.VarZ1a || ButtonVarZ == ButtonVarZ.VarZ1b)
      {
        ButtonVarZ = ButtonVarZ.None;
        panel1.Visible = false;
        panelVarZ1.Visible = true;
        tabControl1.Visible = false;
      }
      else
      {
        // No sub-variant is active, so the user is on a variant's field panel or a sub-variant
        // panel. Clearing Button and hiding every sub-panel returns to the top-level tab.
        Button = ButtonSpecial.None;
        panelVar4.Visible = false;
        panelVar8.Visible = false;
        panelVar9.Visible = false;
        panelVarZ1.Visible = false;
        showHideTabPanel(true);
      }
    }

    /// <summary>
    /// Shows the field panel for Var1: an angle row and a depth row, each with a number, a name
    /// field and a rb radio button, and a left or right orientation. The layout defaults are set
    /// first, and the restored values from Settings.Var1 override them afterwards.
    /// </summary>
    private void btnVar1_Click(object sender, EventArgs e)
    {
      try
      {
        Button = ButtonSpecial.Var1;
        // Switches from the variant tab to the field panel before the rows are set up.
        showHideTabPanel(false);

        lbl1.Text = AngleTranslate;
        lbl2.Text = Depth2Translate;
        lbl3.Text = String.Empty;
        lbl4.Text = String.Empty;
        lbl1.Visible = true;
        lbl1.Enabled = true;
        textNumber1.Visible = true;
        textNumber1.Enabled = true;
        textStr1.Visible = true;
        textStr1.Enabled = true;
        rb1.Visible = true;
        // These Checked values are only defaults; the Settings.Var1 values restored below replace
        // them.
        rb1.Checked = false;
        lbl2.Visible = true;
        lbl2.Enabled = true;
        textNumber2.Visible = true;
        textNumber2.Enabled = true;
        textStr2.Visible = true;
        textStr2.Enabled = true;
        rb2.Visible = true;
        rb2.Checked = true;
        // Rows 3 and 4 are hidden and unchecked, so checkValueFields ignores them for this
        // variant.
        lbl3.Visible = false;
        textNumber3.Visible = false;
        textStr3.Visible = false;
        rb3.Visible = false;
        rb3.Checked = false;
        lbl4.Visible = false;
        textNumber4.Visible = false;
        textStr4.Visible = false;
        rb4.Visible = false;
        rb4.Checked = false;
        rbOrient1.Visible = true;
        // The orientation radio texts are shared across variants and are reset by every Var
        // handler; here they are Left and Right.
        rbOrient1.Text = LeftTranslate;
        rbOrient1.Checked = true;
        rbOrient1.Enabled = true;
        rbOrient2.Visible = true;
        rbOrient2.Text = RightTranslate;
        rbOrient2.Checked = false;
        rbOrient2.Enabled = true;
        rbOrient3.Visible = false;
        rbOrient3.Checked = false;

        grBox1.Visible = true;
        // The group box size is given in design units and scaled by DpiRecalc, so the box keeps
        // the same look at other screen DPIs.
        grBox1.Size = new System.Drawing.Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
        // The top side junction choice is only for Var2, so it is hidden here.
        gBoxVar2TopSideJunction.Visible = false;

        // The front code row is hidden and disabled. Since Button is Var1, checkValueFields does
        // not require a left front code.
        lblCodeLeftFront.Visible = false;
        lblCodeMiddleFront.Visible = false;
        lblCodeRightFront.Visible = false;

        lblCodeLeftFront.Enabled = false;
        lblCodeMiddleFront.Enabled = false;
        lblCodeRightFront.Enabled = false;

        textCodeLeftFront.Visible = false;
        textCodeMiddleFront.Visible = false;
        textCodeRightFront.Visible = false;

        textCodeLeftFront.Enabled = false;
        textCodeMiddleFront.Enabled = false;
        textCodeRightFront.Enabled = false;

        #region bindings
        // Old bindings must be cleared first. WinForms refuses two bindings on the same Text
        // property, and these fields may still be bound to another variant's section.
        textNumber1.DataBindings.Clear();
        // Binds to the Number1 member of Settings.Var1 with formatting on and the G format.
        // OnPropertyChanged writes to Settings on every text change, and the empty null value
        // shows a null source as an empty box.
        textNumber1.DataBindings.Add("Text", Settings, "Var1.Number1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "", "G");

        textNumber2.DataBindings.Clear();
        textNumber2.DataBindings.Add("Text", Settings, "Var1.Number2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "", "G");

        textStr1.DataBindings.Clear();
        // String bindings use no format string. Each variant keeps its own names in Settings, so
        // switching variants restores that variant's text.
        textStr1.DataBindings.Add("Text", Settings, "Var1.Str1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "");

        textStr2.DataBindings.Clear();
        textStr2.DataBindings.Add("Text", Settings, "Var1.Str2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "");

        // Radio states are copied by hand rather than bound. The same copy does not happen in
        // reverse, so Settings.Var1.rb1 is not updated from these controls here.
        rb1.Checked = Settings.Var1.rb1;
        rb2.Checked = Settings.Var1.rb2;

        rbOrient1.Checked = Settings.Var1.Orient1;
        rbOrient2.Checked = Settings.Var1.Orient2;

        // Calls the same handlers a user click would run, so whatever they do for the checked
        // choice also happens for the restored state. If no saved radio is checked, none of them
        // runs.
        if (rb1.Checked)
          rb1_Click(null, null);
        if (rb2.Checked)
          rb2_Click(null, null);
        if (rbOrient1.Checked)
          rbOrient1_Click(null, null);
        if (rbOrient2.Checked)
          rbOrient2_Click(null, null);
        #endregion bindings
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }

    /// <summary>
    /// Same layout as Var1, but the second row is a height, and the top side junction group is
    /// shown with its slant or miter choice restored from Settings.Var2. The fields are bound to
    /// the Var2 section.
    /// </summary>
    private void btnVar2_Click(object sender, EventArgs e)
    {
      try
      {
        Button = ButtonSpecial.Var2;
        showHideTabPanel(false);

        lbl1.Text = AngleTranslate;
        // Second row is labelled as a height rather than the depth used by Var1.
        lbl2.Text = Height2Translate;
        lbl3.Text = String.Empty;
        lbl4.Text = String.Empty;
        lbl1.Visible = true;
        lbl1.Enabled = true;
        textNumber1.Visible = true;
        textNumber1.Enabled = true;
        textStr1.Visible = true;
        textStr1.Enabled = true;
        rb1.Visible = true;
        rb1.Checked = false;
        lbl2.Visible = true;
        lbl2.Enabled = true;
        textNumber2.Visible = true;
        textNumber2.Enabled = true;
        textStr2.Visible = true;
        textStr2.Enabled = true;
        rb2.Visible = true;
        rb2.Checked = true;
        lbl3.Visible = false;
        textNumber3.Visible = false;
        textStr3.Visible = false;
        rb3.Visible = false;
        rb3.Checked = false;
        lbl4.Visible = false;
        textNumber4.Visible = false;
        textStr4.Visible = false;
        rb4.Visible = false;
        rb4.Checked = false;
        rbOrient1.Visible = true;
        rbOrient1.Text = LeftTranslate;
        rbOrient1.Checked = true;
        rbOrient1.Enabled = true;
        rbOrient2.Visible = true;
        rbOrient2.Text = RightTranslate;
        rbOrient2.Checked = false;
        rbOrient2.Enabled = true;
        rbOrient3.Visible = false;
        rbOrient3.Checked = false;

        grBox1.Visible = true;
        grBox1.Size = new System.Drawing.Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
        // Only Var2 shows this group, and its two radio buttons are restored from Settings.Var2
        // below.
        gBoxVar2TopSideJunction.Visible = true;

        lblCodeLeftFront.Visible = false;
        lblCodeMiddleFront.Visible = false;
        lblCodeRightFront.Visible = false;

        lblCodeLeftFront.Enabled = false;
        lblCodeMiddleFront.Enabled = false;
        lblCodeRightFront.Enabled = false;

        textCodeLeftFront.Visible = false;
        textCodeMiddleFront.Visible = false;
        textCodeRightFront.Visible = false;

        textCodeLeftFront.Enabled = false;
        textCodeMiddleFront.Enabled = false;
        textCodeRightFront.Enabled = false;

        #region bindings
        textNumber1.DataBindings.Clear();
        // Rebinding to the Var2 paths makes the shared fields show and edit Var2's own saved
        // values.
        textNumber1.DataBindings.Add("Text", Settings, "Var2.Number1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "", "G");

        textNumber2.DataBindings.Clear();
        textNumber2.DataBindings.Add("Text", Settings, "Var2.Number2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "", "G");

        textStr1.DataBindings.Clear();
        textStr1.DataBindings.Add("Text", Settings, "Var2.Str1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "");

        textStr2.DataBindings.Clear();
        textStr2.DataBindings.Add("Text", Settings, "Var2.Str2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "");

        rb1.Checked = Settings.Var2.rb1;
        rb2.Checked = Settings.Var2.rb2;

        rbOrient1.Checked = Settings.Var2.Orient1;
        rbOrient2.Checked = Settings.Var2.Orient2;

        // Slant and miter are restored, but no click handler is called for them, unlike rb1, rb2
        // and the orientation buttons.
        rbVar2Slant.Checked = Settings.Var2.Slant;
        rbVar2Mitter.Checked = Settings.Var2.Mitter;

        if (rb1.Checked)
          rb1_Click(null, null);
        if (rb2.Checked)
          rb2_Click(null, null);
        if (rbOrient1.Checked)
          rbOrient1_Click(null, null);
        if (rbOrient2.Checked)
          rbOrient2_Click(null, null);
        #endregion bindings
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }

    /// <summary>
    /// Same two-row layout as Var2, without the junction group. The orientation choice is between
    /// tilting back and tilting forward, and the fields are bound to Settings.Var3. Rows 3 and 4
    /// are disabled as well as hidden.
    /// </summary>
    private void btnVar3_Click(object sender, EventArgs e)
    {
      try
      {
        Button = ButtonSpecial.Var3;
        showHideTabPanel(false);

        lbl1.Text = AngleTranslate;
        lbl2.Text = Height2Translate;
        lbl3.Text = String.Empty;
        lbl4.Text = String.Empty;
        lbl1.Visible = true;
        lbl1.Enabled = true;
        textNumber1.Visible = true;
        textNumber1.Enabled = true;
        textStr1.Visible = true;
        textStr1.Enabled = true;
        rb1.Visible = true;
        // Default is the reverse of Var1 and Var2: row 1 starts checked. The values restored below
        // from Settings.Var3 replace it.
        rb1.Checked = true;
        lbl2.Visible = true;
        lbl2.Enabled = true;
        textNumber2.Visible = true;
        textNumber2.Enabled = true;
        textStr2.Visible = true;
        textStr2.Enabled = true;
        rb2.Visible = true;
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
        rbOrient1.Visible = true;
        // These two texts are loaded from the language resources here rather than through a static
        // Translate property.
        rbOrient1.Text = LangSupp.MTpro.LoadString("FormSpecialForms.Back", "Nagib nazaj");
        rbOrient1.Checked = true;
        rbOrient2.Visible = true;
        rbOrient2.Text = LangSupp.MTpro.LoadString("FormSpecialForms.Front", "Nagib naprej");
        rbOrient2.Checked = false;
        rbOrient3.Visible = false;
        rbOrient3.Checked = false;

        grBox1.Visible = true;
        grBox1.Size = new System.Drawing.Size(Global.DpiRecalc(220), Global.DpiRecalc(69));
        gBoxVar2TopSideJunction.Visible = false;

        lblCodeLeftFront.Visible = false;
        lblCodeMiddleFront.Visible = false;
        lblCodeRightFront.Visible = false;

        lblCodeLeftFront.Enabled = false;
        lblCodeMiddleFront.Enabled = false;
        lblCodeRightFront.Enabled = false;

        textCodeLeftFront.Visible = false;
        textCodeMiddleFront.Visible = false;
        textCodeRightFront.Visible = false;

        textCodeLeftFront.Enabled = false;
        textCodeMiddleFront.Enabled = false;
        textCodeRightFront.Enabled = false;

        #region bindings
        textNumber1.DataBindings.Clear();
        // Var3 has its own section in Settings, so its angle and height are kept apart from Var2's
        // even though both use the same labels.
        textNumber1.DataBindings.Add("Text", Settings, "Var3.Number1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "", "G");

        textNumber2.DataBindings.Clear();
        textNumber2.DataBindings.Add("Text", Settings, "Var3.Number2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "", "G");

        textStr1.DataBindings.Clear();
        textStr1.DataBindings.Add("Text", Settings, "Var3.Str1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "");

        textStr2.DataBindings.Clear();
        textStr2.DataBindings.Add("Text", Settings, "Var3.Str2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "");

        rb1.Checked = Settings.Var3.rb1;
        rb2.Checked = Settings.Var3.rb2;

        rbOrient1.Checked = Settings.Var3.Orient1;
        rbOrient2.Checked = Settings.Var3.Orient2;

        if (rb1.Checked)
          rb1_Click(null, null);
        if (rb2.Checked)
          rb2_Click(null, null);
        if (rbOrient1.Checked)
          rbOrient1_Click(null, null);
        if (rbOrient2.Checked)
          rbOrient2_Click(null, null);
        #endregion bindings
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }

    #region ButtonVar4
    /// <summary>
    /// Var4 has sub-variants. Instead of the field panel, it hides the variant tab and shows
    /// panelVar4, where the user picks Var4a to Var4d; ButtonVar4 stays at its current value until
    /// one is picked.
    /// </summary>
    private void btnVar4_Click(object sender, EventArgs e)
    {
      this.Button = ButtonSpecial.Var4;

      // With the tab hidden and no sub-variant set, Cancel from here falls to its last branch and
      // returns to the variant tab.
      tabControl1.Visible = false;
      panelVar4.Visible = true;
      gBoxVar2TopSideJunction.Visible = false;
    }

    #endregion ButtonVar4
  }
}
