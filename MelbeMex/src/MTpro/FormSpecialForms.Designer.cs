using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MelbeMex;
using AlsaZo;

namespace MTpro
{
    public partial class FormSpecialForms : Form, IFormContextMenuAction
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MTpro.FormSpecialForms));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnVar11 = new System.Windows.Forms.Button();
            this.btnVar10 = new System.Windows.Forms.Button();
            this.btnVar9 = new System.Windows.Forms.Button();
            this.btnVar8 = new System.Windows.Forms.Button();
            this.btnVar7 = new System.Windows.Forms.Button();
            this.btnVar6 = new System.Windows.Forms.Button();
            this.btnVar5 = new System.Windows.Forms.Button();
            this.btnVar4 = new System.Windows.Forms.Button();
            this.btnVar3 = new System.Windows.Forms.Button();
            this.btnVar2 = new System.Windows.Forms.Button();
            this.btnVar1 = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnVarZ3 = new System.Windows.Forms.Button();
            this.btnVarZ2 = new System.Windows.Forms.Button();
            this.btnVarZ1 = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnVarI2 = new System.Windows.Forms.Button();
            this.btnVarI1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gBoxVar2TopSideJunction = new System.Windows.Forms.GroupBox();
            this.picVar2mitter = new System.Windows.Forms.PictureBox();
            this.picVar2slant = new System.Windows.Forms.PictureBox();
            this.rbVar2Mitter = new System.Windows.Forms.RadioButton();
            this.rbVar2Slant = new System.Windows.Forms.RadioButton();
            this.grBox1 = new System.Windows.Forms.GroupBox();
            this.rbOrient3 = new System.Windows.Forms.RadioButton();
            this.rbOrient2 = new System.Windows.Forms.RadioButton();
            this.rbOrient1 = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textCodeRightFront = new MelbeMex.TextBoxButton();
            this.textCodeMiddleFront = new MelbeMex.TextBoxButton();
            this.textCodeLeftFront = new MelbeMex.TextBoxButton();
            this.lblCodeRightFront = new System.Windows.Forms.Label();
            this.lblCodeMiddleFront = new System.Windows.Forms.Label();
            this.lblCodeLeftFront = new System.Windows.Forms.Label();
            this.rb4 = new System.Windows.Forms.RadioButton();
            this.rb3 = new System.Windows.Forms.RadioButton();
            this.rb2 = new System.Windows.Forms.RadioButton();
            this.rb1 = new System.Windows.Forms.RadioButton();
            this.textStr4 = new MelbeMex.TextBoxButton();
            this.textStr3 = new MelbeMex.TextBoxButton();
            this.textStr2 = new MelbeMex.TextBoxButton();
            this.textStr1 = new MelbeMex.TextBoxButton();
            this.textNumber4 = new System.Windows.Forms.TextBox();
            this.textNumber3 = new System.Windows.Forms.TextBox();
            this.textNumber2 = new System.Windows.Forms.TextBox();
            this.textNumber1 = new System.Windows.Forms.TextBox();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.panelVar4 = new System.Windows.Forms.Panel();
            this.btnVar4d = new System.Windows.Forms.Button();
            this.btnVar4c = new System.Windows.Forms.Button();
            this.btnVar4b = new System.Windows.Forms.Button();
            this.btnVar4a = new System.Windows.Forms.Button();
            this.panelVar8 = new System.Windows.Forms.Panel();
            this.btnVar8b = new System.Windows.Forms.Button();
            this.btnVar8a = new System.Windows.Forms.Button();
            this.panelVar9 = new System.Windows.Forms.Panel();
            this.btnVar9b = new System.Windows.Forms.Button();
            this.btnVar9a = new System.Windows.Forms.Button();
            this.panelVarZ1 = new System.Windows.Forms.Panel();
            this.btnVarZ1b = new System.Windows.Forms.Button();
            this.btnVarZ1a = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gBoxVar2TopSideJunction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVar2mitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVar2slant)).BeginInit();
            this.grBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelVar4.SuspendLayout();
            this.panelVar8.SuspendLayout();
            this.panelVar9.SuspendLayout();
            this.panelVarZ1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(390, 438);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 24);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "[Create]";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(466, 438);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 24);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "[Cancel]";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(9, 10);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(532, 422);
            this.tabControl1.TabIndex = 13;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.btnVar11);
            this.tabPage1.Controls.Add(this.btnVar10);
            this.tabPage1.Controls.Add(this.btnVar9);
            this.tabPage1.Controls.Add(this.btnVar8);
            this.tabPage1.Controls.Add(this.btnVar7);
            this.tabPage1.Controls.Add(this.btnVar6);
            this.tabPage1.Controls.Add(this.btnVar5);
            this.tabPage1.Controls.Add(this.btnVar4);
            this.tabPage1.Controls.Add(this.btnVar3);
            this.tabPage1.Controls.Add(this.btnVar2);
            this.tabPage1.Controls.Add(this.btnVar1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(2);
            this.tabPage1.Size = new System.Drawing.Size(524, 396);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Odrezi";
            // 
            // btnVar11
            // 
            this.btnVar11.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar11.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar11.FlatAppearance.BorderSize = 2;
            this.btnVar11.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar11.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar11.Image = global::MelbeMex.Properties.Resources.Var11;
            this.btnVar11.Location = new System.Drawing.Point(16, 230);
            this.btnVar11.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar11.Name = "btnVar11";
            this.btnVar11.Size = new System.Drawing.Size(96, 106);
            this.btnVar11.TabIndex = 10;
            this.btnVar11.UseVisualStyleBackColor = false;
            this.btnVar11.Click += new System.EventHandler(this.btnVar11_Click);
            // 
            // btnVar10
            // 
            this.btnVar10.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar10.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar10.FlatAppearance.BorderSize = 2;
            this.btnVar10.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar10.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar10.Image = global::MelbeMex.Properties.Resources.Var10;
            this.btnVar10.Location = new System.Drawing.Point(418, 120);
            this.btnVar10.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar10.Name = "btnVar10";
            this.btnVar10.Size = new System.Drawing.Size(96, 106);
            this.btnVar10.TabIndex = 9;
            this.btnVar10.UseVisualStyleBackColor = false;
            this.btnVar10.Click += new System.EventHandler(this.btnVar10_Click);
            // 
            // btnVar9
            // 
            this.btnVar9.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar9.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar9.FlatAppearance.BorderSize = 2;
            this.btnVar9.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar9.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar9.Image = global::MelbeMex.Properties.Resources.Var9;
            this.btnVar9.Location = new System.Drawing.Point(317, 120);
            this.btnVar9.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar9.Name = "btnVar9";
            this.btnVar9.Size = new System.Drawing.Size(96, 106);
            this.btnVar9.TabIndex = 8;
            this.btnVar9.UseVisualStyleBackColor = false;
            this.btnVar9.Click += new System.EventHandler(this.btnVar9_Click);
            // 
            // btnVar8
            // 
            this.btnVar8.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar8.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar8.FlatAppearance.BorderSize = 2;
            this.btnVar8.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar8.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar8.Image = global::MelbeMex.Properties.Resources.Var8;
            this.btnVar8.Location = new System.Drawing.Point(217, 120);
            this.btnVar8.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar8.Name = "btnVar8";
            this.btnVar8.Size = new System.Drawing.Size(96, 106);
            this.btnVar8.TabIndex = 7;
            this.btnVar8.UseVisualStyleBackColor = false;
            this.btnVar8.Click += new System.EventHandler(this.btnVar8_Click);
            // 
            // btnVar7
            // 
            this.btnVar7.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar7.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar7.FlatAppearance.BorderSize = 2;
            this.btnVar7.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar7.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar7.Image = global::MelbeMex.Properties.Resources.Var7;
            this.btnVar7.Location = new System.Drawing.Point(116, 120);
            this.btnVar7.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar7.Name = "btnVar7";
            this.btnVar7.Size = new System.Drawing.Size(96, 106);
            this.btnVar7.TabIndex = 6;
            this.btnVar7.UseVisualStyleBackColor = false;
            this.btnVar7.Click += new System.EventHandler(this.btnVar7_Click);
            // 
            // btnVar6
            // 
            this.btnVar6.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar6.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar6.FlatAppearance.BorderSize = 2;
            this.btnVar6.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar6.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar6.Image = global::MelbeMex.Properties.Resources.Var6;
            this.btnVar6.Location = new System.Drawing.Point(16, 120);
            this.btnVar6.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar6.Name = "btnVar6";
            this.btnVar6.Size = new System.Drawing.Size(96, 106);
            this.btnVar6.TabIndex = 5;
            this.btnVar6.UseVisualStyleBackColor = false;
            this.btnVar6.Click += new System.EventHandler(this.btnVar6_Click);
            // 
            // btnVar5
            // 
            this.btnVar5.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar5.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar5.FlatAppearance.BorderSize = 2;
            this.btnVar5.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar5.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar5.Image = global::MelbeMex.Properties.Resources.Var5;
            this.btnVar5.Location = new System.Drawing.Point(418, 9);
            this.btnVar5.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar5.Name = "btnVar5";
            this.btnVar5.Size = new System.Drawing.Size(96, 106);
            this.btnVar5.TabIndex = 4;
            this.btnVar5.UseVisualStyleBackColor = false;
            this.btnVar5.Click += new System.EventHandler(this.btnVar5_Click);
            // 
            // btnVar4
            // 
            this.btnVar4.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar4.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar4.FlatAppearance.BorderSize = 2;
            this.btnVar4.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar4.Image = global::MelbeMex.Properties.Resources.Var4;
            this.btnVar4.Location = new System.Drawing.Point(317, 9);
            this.btnVar4.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar4.Name = "btnVar4";
            this.btnVar4.Size = new System.Drawing.Size(96, 106);
            this.btnVar4.TabIndex = 3;
            this.btnVar4.UseVisualStyleBackColor = false;
            this.btnVar4.Click += new System.EventHandler(this.btnVar4_Click);
            // 
            // btnVar3
            // 
            this.btnVar3.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar3.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar3.FlatAppearance.BorderSize = 2;
            this.btnVar3.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar3.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar3.Image = global::MelbeMex.Properties.Resources.Var3;
            this.btnVar3.Location = new System.Drawing.Point(217, 9);
            this.btnVar3.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar3.Name = "btnVar3";
            this.btnVar3.Size = new System.Drawing.Size(96, 106);
            this.btnVar3.TabIndex = 2;
            this.btnVar3.UseVisualStyleBackColor = false;
            this.btnVar3.Click += new System.EventHandler(this.btnVar3_Click);
            // 
            // btnVar2
            // 
            this.btnVar2.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar2.FlatAppearance.BorderSize = 2;
            this.btnVar2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar2.Image = global::MelbeMex.Properties.Resources.Var2;
            this.btnVar2.Location = new System.Drawing.Point(116, 9);
            this.btnVar2.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar2.Name = "btnVar2";
            this.btnVar2.Size = new System.Drawing.Size(96, 106);
            this.btnVar2.TabIndex = 1;
            this.btnVar2.UseVisualStyleBackColor = false;
            this.btnVar2.Click += new System.EventHandler(this.btnVar2_Click);
            // 
            // btnVar1
            // 
            this.btnVar1.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar1.FlatAppearance.BorderSize = 2;
            this.btnVar1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar1.Image = global::MelbeMex.Properties.Resources.Var1;
            this.btnVar1.Location = new System.Drawing.Point(16, 9);
            this.btnVar1.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar1.Name = "btnVar1";
            this.btnVar1.Size = new System.Drawing.Size(96, 106);
            this.btnVar1.TabIndex = 0;
            this.btnVar1.UseVisualStyleBackColor = false;
            this.btnVar1.Click += new System.EventHandler(this.btnVar1_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnVarZ3);
            this.tabPage2.Controls.Add(this.btnVarZ2);
            this.tabPage2.Controls.Add(this.btnVarZ1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(2);
            this.tabPage2.Size = new System.Drawing.Size(524, 396);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Zaokrožitve";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnVarZ3
            // 
            this.btnVarZ3.BackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ3.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVarZ3.FlatAppearance.BorderSize = 2;
            this.btnVarZ3.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ3.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVarZ3.Image = global::MelbeMex.Properties.Resources.VarZ3;
            this.btnVarZ3.Location = new System.Drawing.Point(217, 9);
            this.btnVarZ3.Margin = new System.Windows.Forms.Padding(2);
            this.btnVarZ3.Name = "btnVarZ3";
            this.btnVarZ3.Size = new System.Drawing.Size(96, 106);
            this.btnVarZ3.TabIndex = 3;
            this.btnVarZ3.UseVisualStyleBackColor = false;
            this.btnVarZ3.Click += new System.EventHandler(this.btnVarZ3_Click);
            // 
            // btnVarZ2
            // 
            this.btnVarZ2.BackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVarZ2.FlatAppearance.BorderSize = 2;
            this.btnVarZ2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVarZ2.Image = global::MelbeMex.Properties.Resources.VarZ2;
            this.btnVarZ2.Location = new System.Drawing.Point(116, 9);
            this.btnVarZ2.Margin = new System.Windows.Forms.Padding(2);
            this.btnVarZ2.Name = "btnVarZ2";
            this.btnVarZ2.Size = new System.Drawing.Size(96, 106);
            this.btnVarZ2.TabIndex = 2;
            this.btnVarZ2.UseVisualStyleBackColor = false;
            this.btnVarZ2.Click += new System.EventHandler(this.btnVarZ2_Click);
            // 
            // btnVarZ1
            // 
            this.btnVarZ1.BackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1.FlatAppearance.BorderSize = 2;
            this.btnVarZ1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVarZ1.Image = global::MelbeMex.Properties.Resources.VarZ1;
            this.btnVarZ1.Location = new System.Drawing.Point(16, 9);
            this.btnVarZ1.Margin = new System.Windows.Forms.Padding(2);
            this.btnVarZ1.Name = "btnVarZ1";
            this.btnVarZ1.Size = new System.Drawing.Size(96, 106);
            this.btnVarZ1.TabIndex = 1;
            this.btnVarZ1.UseVisualStyleBackColor = false;
            this.btnVarZ1.Click += new System.EventHandler(this.btnVarZ1_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnVarI2);
            this.tabPage3.Controls.Add(this.btnVarI1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(524, 396);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Izrezi";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnVarI2
            // 
            this.btnVarI2.BackColor = System.Drawing.SystemColors.Control;
            this.btnVarI2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVarI2.FlatAppearance.BorderSize = 2;
            this.btnVarI2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVarI2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVarI2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVarI2.Image = global::MelbeMex.Properties.Resources.VarI2;
            this.btnVarI2.Location = new System.Drawing.Point(116, 9);
            this.btnVarI2.Margin = new System.Windows.Forms.Padding(2);
            this.btnVarI2.Name = "btnVarI2";
            this.btnVarI2.Size = new System.Drawing.Size(96, 106);
            this.btnVarI2.TabIndex = 4;
            this.btnVarI2.UseVisualStyleBackColor = false;
            this.btnVarI2.Click += new System.EventHandler(this.btnVarI2_Click);
            // 
            // btnVarI1
            // 
            this.btnVarI1.BackColor = System.Drawing.SystemColors.Control;
            this.btnVarI1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVarI1.FlatAppearance.BorderSize = 2;
            this.btnVarI1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVarI1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVarI1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVarI1.Image = global::MelbeMex.Properties.Resources.VarI1;
            this.btnVarI1.Location = new System.Drawing.Point(16, 9);
            this.btnVarI1.Margin = new System.Windows.Forms.Padding(2);
            this.btnVarI1.Name = "btnVarI1";
            this.btnVarI1.Size = new System.Drawing.Size(96, 106);
            this.btnVarI1.TabIndex = 3;
            this.btnVarI1.UseVisualStyleBackColor = false;
            this.btnVarI1.Click += new System.EventHandler(this.btnVarI1_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.gBoxVar2TopSideJunction);
            this.panel1.Controls.Add(this.grBox1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.textCodeRightFront);
            this.panel1.Controls.Add(this.textCodeMiddleFront);
            this.panel1.Controls.Add(this.textCodeLeftFront);
            this.panel1.Controls.Add(this.lblCodeRightFront);
            this.panel1.Controls.Add(this.lblCodeMiddleFront);
            this.panel1.Controls.Add(this.lblCodeLeftFront);
            this.panel1.Controls.Add(this.rb4);
            this.panel1.Controls.Add(this.rb3);
            this.panel1.Controls.Add(this.rb2);
            this.panel1.Controls.Add(this.rb1);
            this.panel1.Controls.Add(this.textStr4);
            this.panel1.Controls.Add(this.textStr3);
            this.panel1.Controls.Add(this.textStr2);
            this.panel1.Controls.Add(this.textStr1);
            this.panel1.Controls.Add(this.textNumber4);
            this.panel1.Controls.Add(this.textNumber3);
            this.panel1.Controls.Add(this.textNumber2);
            this.panel1.Controls.Add(this.textNumber1);
            this.panel1.Controls.Add(this.lbl4);
            this.panel1.Controls.Add(this.lbl3);
            this.panel1.Controls.Add(this.lbl2);
            this.panel1.Controls.Add(this.lbl1);
            this.panel1.Location = new System.Drawing.Point(9, 10);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(532, 428);
            this.panel1.TabIndex = 14;
            this.panel1.VisibleChanged += new System.EventHandler(this.panel1_VisibleChanged);
            // 
            // gBoxVar2TopSideJunction
            // 
            this.gBoxVar2TopSideJunction.Controls.Add(this.picVar2mitter);
            this.gBoxVar2TopSideJunction.Controls.Add(this.picVar2slant);
            this.gBoxVar2TopSideJunction.Controls.Add(this.rbVar2Mitter);
            this.gBoxVar2TopSideJunction.Controls.Add(this.rbVar2Slant);
            this.gBoxVar2TopSideJunction.Location = new System.Drawing.Point(302, 102);
            this.gBoxVar2TopSideJunction.Name = "gBoxVar2TopSideJunction";
            this.gBoxVar2TopSideJunction.Size = new System.Drawing.Size(221, 143);
            this.gBoxVar2TopSideJunction.TabIndex = 27;
            this.gBoxVar2TopSideJunction.TabStop = false;
            this.gBoxVar2TopSideJunction.Text = "Spoj strop - stranica";
            // 
            // picVar2mitter
            // 
            this.picVar2mitter.Image = global::MelbeMex.Properties.Resources.Var2mitter;
            this.picVar2mitter.Location = new System.Drawing.Point(111, 19);
            this.picVar2mitter.Name = "picVar2mitter";
            this.picVar2mitter.Size = new System.Drawing.Size(100, 100);
            this.picVar2mitter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picVar2mitter.TabIndex = 30;
            this.picVar2mitter.TabStop = false;
            // 
            // picVar2slant
            // 
            this.picVar2slant.Image = global::MelbeMex.Properties.Resources.Var2slant;
            this.picVar2slant.Location = new System.Drawing.Point(5, 19);
            this.picVar2slant.Name = "picVar2slant";
            this.picVar2slant.Size = new System.Drawing.Size(100, 100);
            this.picVar2slant.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picVar2slant.TabIndex = 29;
            this.picVar2slant.TabStop = false;
            // 
            // rbVar2Mitter
            // 
            this.rbVar2Mitter.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbVar2Mitter.Location = new System.Drawing.Point(111, 121);
            this.rbVar2Mitter.Name = "rbVar2Mitter";
            this.rbVar2Mitter.Size = new System.Drawing.Size(100, 17);
            this.rbVar2Mitter.TabIndex = 28;
            this.rbVar2Mitter.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbVar2Mitter.UseVisualStyleBackColor = true;
            // 
            // rbVar2Slant
            // 
            this.rbVar2Slant.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbVar2Slant.Checked = true;
            this.rbVar2Slant.Location = new System.Drawing.Point(6, 121);
            this.rbVar2Slant.Name = "rbVar2Slant";
            this.rbVar2Slant.Size = new System.Drawing.Size(99, 16);
            this.rbVar2Slant.TabIndex = 27;
            this.rbVar2Slant.TabStop = true;
            this.rbVar2Slant.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbVar2Slant.UseVisualStyleBackColor = true;
            // 
            // grBox1
            // 
            this.grBox1.Controls.Add(this.rbOrient3);
            this.grBox1.Controls.Add(this.rbOrient2);
            this.grBox1.Controls.Add(this.rbOrient1);
            this.grBox1.Location = new System.Drawing.Point(302, 6);
            this.grBox1.Margin = new System.Windows.Forms.Padding(2);
            this.grBox1.Name = "grBox1";
            this.grBox1.Padding = new System.Windows.Forms.Padding(2);
            this.grBox1.Size = new System.Drawing.Size(168, 89);
            this.grBox1.TabIndex = 14;
            this.grBox1.TabStop = false;
            this.grBox1.Text = "Orientacija";
            // 
            // rbOrient3
            // 
            this.rbOrient3.AutoSize = true;
            this.rbOrient3.Location = new System.Drawing.Point(6, 64);
            this.rbOrient3.Margin = new System.Windows.Forms.Padding(2);
            this.rbOrient3.Name = "rbOrient3";
            this.rbOrient3.Size = new System.Drawing.Size(40, 17);
            this.rbOrient3.TabIndex = 2;
            this.rbOrient3.TabStop = true;
            this.rbOrient3.Text = "xxx";
            this.rbOrient3.UseVisualStyleBackColor = true;
            this.rbOrient3.Click += new System.EventHandler(this.rbOrient3_Click);
            // 
            // rbOrient2
            // 
            this.rbOrient2.AutoSize = true;
            this.rbOrient2.Location = new System.Drawing.Point(6, 42);
            this.rbOrient2.Margin = new System.Windows.Forms.Padding(2);
            this.rbOrient2.Name = "rbOrient2";
            this.rbOrient2.Size = new System.Drawing.Size(40, 17);
            this.rbOrient2.TabIndex = 1;
            this.rbOrient2.TabStop = true;
            this.rbOrient2.Text = "xxx";
            this.rbOrient2.UseVisualStyleBackColor = true;
            this.rbOrient2.Click += new System.EventHandler(this.rbOrient2_Click);
            // 
            // rbOrient1
            // 
            this.rbOrient1.AutoSize = true;
            this.rbOrient1.Location = new System.Drawing.Point(6, 20);
            this.rbOrient1.Margin = new System.Windows.Forms.Padding(2);
            this.rbOrient1.Name = "rbOrient1";
            this.rbOrient1.Size = new System.Drawing.Size(40, 17);
            this.rbOrient1.TabIndex = 0;
            this.rbOrient1.TabStop = true;
            this.rbOrient1.Text = "xxx";
            this.rbOrient1.UseVisualStyleBackColor = true;
            this.rbOrient1.Click += new System.EventHandler(this.rbOrient1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 106);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(298, 316);
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            // 
            // textCodeRightFront
            // 
            this.textCodeRightFront.Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textCodeRightFront.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textCodeRightFront.Button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.textCodeRightFront.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this.textCodeRightFront.Button.Location = new System.Drawing.Point(99, 0);
            this.textCodeRightFront.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textCodeRightFront.Button.Name = "textCodeRightFront_btn";
            this.textCodeRightFront.Button.Size = new System.Drawing.Size(14, 16);
            this.textCodeRightFront.Button.TabIndex = 0;
            this.textCodeRightFront.Button.TabStop = false;
            this.textCodeRightFront.Button.UseVisualStyleBackColor = true;
            this.textCodeRightFront.Location = new System.Drawing.Point(407, 107);
            this.textCodeRightFront.Margin = new System.Windows.Forms.Padding(2);
            this.textCodeRightFront.Name = "textCodeRightFront";
            this.textCodeRightFront.RightMargin = 0;
            this.textCodeRightFront.Size = new System.Drawing.Size(117, 20);
            this.textCodeRightFront.TabIndex = 22;
            // 
            // textCodeMiddleFront
            // 
            this.textCodeMiddleFront.Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textCodeMiddleFront.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textCodeMiddleFront.Button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.textCodeMiddleFront.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this.textCodeMiddleFront.Button.Location = new System.Drawing.Point(99, 0);
            this.textCodeMiddleFront.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textCodeMiddleFront.Button.Name = "textCodeMiddleFront_btn";
            this.textCodeMiddleFront.Button.Size = new System.Drawing.Size(14, 16);
            this.textCodeMiddleFront.Button.TabIndex = 0;
            this.textCodeMiddleFront.Button.TabStop = false;
            this.textCodeMiddleFront.Button.UseVisualStyleBackColor = true;
            this.textCodeMiddleFront.Location = new System.Drawing.Point(407, 132);
            this.textCodeMiddleFront.Margin = new System.Windows.Forms.Padding(2);
            this.textCodeMiddleFront.Name = "textCodeMiddleFront";
            this.textCodeMiddleFront.RightMargin = 0;
            this.textCodeMiddleFront.Size = new System.Drawing.Size(117, 20);
            this.textCodeMiddleFront.TabIndex = 21;
            // 
            // textCodeLeftFront
            // 
            this.textCodeLeftFront.Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textCodeLeftFront.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textCodeLeftFront.Button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.textCodeLeftFront.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            this.textCodeLeftFront.Button.Location = new System.Drawing.Point(99, 0);
            this.textCodeLeftFront.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textCodeLeftFront.Button.Name = "textCodeLeftFront_btn";
            this.textCodeLeftFront.Button.Size = new System.Drawing.Size(14, 16);
            this.textCodeLeftFront.Button.TabIndex = 0;
            this.textCodeLeftFront.Button.TabStop = false;
            this.textCodeLeftFront.Button.UseVisualStyleBackColor = true;
            this.textCodeLeftFront.Location = new System.Drawing.Point(407, 107);
            this.textCodeLeftFront.Margin = new System.Windows.Forms.Padding(2);
            this.textCodeLeftFront.Name = "textCodeLeftFront";
            this.textCodeLeftFront.RightMargin = 0;
            this.textCodeLeftFront.Size = new System.Drawing.Size(117, 20);
            this.textCodeLeftFront.TabIndex = 20;
            // 
            // lblCodeRightFront
            // 
            this.lblCodeRightFront.AutoSize = true;
            this.lblCodeRightFront.Location = new System.Drawing.Point(300, 110);
            this.lblCodeRightFront.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCodeRightFront.Name = "lblCodeRightFront";
            this.lblCodeRightFront.Size = new System.Drawing.Size(87, 13);
            this.lblCodeRightFront.TabIndex = 19;
            this.lblCodeRightFront.Text = "Šifa desne fronte";
            // 
            // lblCodeMiddleFront
            // 
            this.lblCodeMiddleFront.AutoSize = true;
            this.lblCodeMiddleFront.Location = new System.Drawing.Point(300, 134);
            this.lblCodeMiddleFront.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCodeMiddleFront.Name = "lblCodeMiddleFront";
            this.lblCodeMiddleFront.Size = new System.Drawing.Size(95, 13);
            this.lblCodeMiddleFront.TabIndex = 18;
            this.lblCodeMiddleFront.Text = "Šifa vmesne fronte";
            // 
            // lblCodeLeftFront
            // 
            this.lblCodeLeftFront.AutoSize = true;
            this.lblCodeLeftFront.Location = new System.Drawing.Point(300, 110);
            this.lblCodeLeftFront.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCodeLeftFront.Name = "lblCodeLeftFront";
            this.lblCodeLeftFront.Size = new System.Drawing.Size(78, 13);
            this.lblCodeLeftFront.TabIndex = 17;
            this.lblCodeLeftFront.Text = "Šifa leve fronte";
            // 
            // rb4
            // 
            this.rb4.AutoSize = true;
            this.rb4.Location = new System.Drawing.Point(248, 86);
            this.rb4.Margin = new System.Windows.Forms.Padding(2);
            this.rb4.Name = "rb4";
            this.rb4.Size = new System.Drawing.Size(14, 13);
            this.rb4.TabIndex = 16;
            this.rb4.UseVisualStyleBackColor = true;
            this.rb4.Click += new System.EventHandler(this.rb4_Click);
            // 
            // rb3
            // 
            this.rb3.AutoSize = true;
            this.rb3.Location = new System.Drawing.Point(248, 62);
            this.rb3.Margin = new System.Windows.Forms.Padding(2);
            this.rb3.Name = "rb3";
            this.rb3.Size = new System.Drawing.Size(14, 13);
            this.rb3.TabIndex = 15;
            this.rb3.UseVisualStyleBackColor = true;
            this.rb3.Click += new System.EventHandler(this.rb3_Click);
            // 
            // rb2
            // 
            this.rb2.AutoSize = true;
            this.rb2.Location = new System.Drawing.Point(248, 37);
            this.rb2.Margin = new System.Windows.Forms.Padding(2);
            this.rb2.Name = "rb2";
            this.rb2.Size = new System.Drawing.Size(14, 13);
            this.rb2.TabIndex = 13;
            this.rb2.UseVisualStyleBackColor = true;
            this.rb2.Click += new System.EventHandler(this.rb2_Click);
            // 
            // rb1
            // 
            this.rb1.AutoSize = true;
            this.rb1.Location = new System.Drawing.Point(248, 13);
            this.rb1.Margin = new System.Windows.Forms.Padding(2);
            this.rb1.Name = "rb1";
            this.rb1.Size = new System.Drawing.Size(14, 13);
            this.rb1.TabIndex = 12;
            this.rb1.UseVisualStyleBackColor = true;
            this.rb1.Click += new System.EventHandler(this.rb1_Click);
            // 
            // textStr4
            // 
            this.textStr4.Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textStr4.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textStr4.Button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.textStr4.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            this.textStr4.Button.Location = new System.Drawing.Point(68, 0);
            this.textStr4.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textStr4.Button.Name = "textStr4_btn";
            this.textStr4.Button.Size = new System.Drawing.Size(14, 16);
            this.textStr4.Button.TabIndex = 0;
            this.textStr4.Button.TabStop = false;
            this.textStr4.Button.UseVisualStyleBackColor = true;
            this.textStr4.Location = new System.Drawing.Point(157, 84);
            this.textStr4.Margin = new System.Windows.Forms.Padding(2);
            this.textStr4.Name = "textStr4";
            this.textStr4.RightMargin = 0;
            this.textStr4.Size = new System.Drawing.Size(86, 20);
            this.textStr4.TabIndex = 11;
            // 
            // textStr3
            // 
            this.textStr3.Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textStr3.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textStr3.Button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.textStr3.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image4")));
            this.textStr3.Button.Location = new System.Drawing.Point(68, 0);
            this.textStr3.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textStr3.Button.Name = "textStr3_btn";
            this.textStr3.Button.Size = new System.Drawing.Size(14, 16);
            this.textStr3.Button.TabIndex = 0;
            this.textStr3.Button.TabStop = false;
            this.textStr3.Button.UseVisualStyleBackColor = true;
            this.textStr3.Location = new System.Drawing.Point(157, 59);
            this.textStr3.Margin = new System.Windows.Forms.Padding(2);
            this.textStr3.Name = "textStr3";
            this.textStr3.RightMargin = 0;
            this.textStr3.Size = new System.Drawing.Size(86, 20);
            this.textStr3.TabIndex = 10;
            // 
            // textStr2
            // 
            this.textStr2.Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textStr2.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textStr2.Button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.textStr2.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image5")));
            this.textStr2.Button.Location = new System.Drawing.Point(68, 0);
            this.textStr2.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textStr2.Button.Name = "textStr2_btn";
            this.textStr2.Button.Size = new System.Drawing.Size(14, 16);
            this.textStr2.Button.TabIndex = 0;
            this.textStr2.Button.TabStop = false;
            this.textStr2.Button.UseVisualStyleBackColor = true;
            this.textStr2.Location = new System.Drawing.Point(157, 35);
            this.textStr2.Margin = new System.Windows.Forms.Padding(2);
            this.textStr2.Name = "textStr2";
            this.textStr2.RightMargin = 0;
            this.textStr2.Size = new System.Drawing.Size(86, 20);
            this.textStr2.TabIndex = 9;
            // 
            // textStr1
            // 
            this.textStr1.Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textStr1.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textStr1.Button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.textStr1.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image6")));
            this.textStr1.Button.Location = new System.Drawing.Point(68, 0);
            this.textStr1.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textStr1.Button.Name = "textStr1_btn";
            this.textStr1.Button.Size = new System.Drawing.Size(14, 16);
            this.textStr1.Button.TabIndex = 0;
            this.textStr1.Button.TabStop = false;
            this.textStr1.Button.UseVisualStyleBackColor = true;
            this.textStr1.Location = new System.Drawing.Point(157, 10);
            this.textStr1.Margin = new System.Windows.Forms.Padding(2);
            this.textStr1.Name = "textStr1";
            this.textStr1.RightMargin = 0;
            this.textStr1.Size = new System.Drawing.Size(86, 20);
            this.textStr1.TabIndex = 8;
            // 
            // textNumber4
            // 
            this.textNumber4.Location = new System.Drawing.Point(101, 84);
            this.textNumber4.Margin = new System.Windows.Forms.Padding(2);
            this.textNumber4.Name = "textNumber4";
            this.textNumber4.Size = new System.Drawing.Size(52, 20);
            this.textNumber4.TabIndex = 7;
            this.textNumber4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textNumber3
            // 
            this.textNumber3.Location = new System.Drawing.Point(101, 59);
            this.textNumber3.Margin = new System.Windows.Forms.Padding(2);
            this.textNumber3.Name = "textNumber3";
            this.textNumber3.Size = new System.Drawing.Size(52, 20);
            this.textNumber3.TabIndex = 6;
            this.textNumber3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textNumber2
            // 
            this.textNumber2.Location = new System.Drawing.Point(101, 35);
            this.textNumber2.Margin = new System.Windows.Forms.Padding(2);
            this.textNumber2.Name = "textNumber2";
            this.textNumber2.Size = new System.Drawing.Size(52, 20);
            this.textNumber2.TabIndex = 5;
            this.textNumber2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textNumber1
            // 
            this.textNumber1.Location = new System.Drawing.Point(101, 10);
            this.textNumber1.Margin = new System.Windows.Forms.Padding(2);
            this.textNumber1.Name = "textNumber1";
            this.textNumber1.Size = new System.Drawing.Size(52, 20);
            this.textNumber1.TabIndex = 4;
            this.textNumber1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(8, 86);
            this.lbl4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(22, 13);
            this.lbl4.TabIndex = 3;
            this.lbl4.Text = "xxx";
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(8, 62);
            this.lbl3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(22, 13);
            this.lbl3.TabIndex = 2;
            this.lbl3.Text = "xxx";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(8, 37);
            this.lbl2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(22, 13);
            this.lbl2.TabIndex = 1;
            this.lbl2.Text = "xxx";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(8, 13);
            this.lbl1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(22, 13);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "xxx";
            // 
            // panelVar4
            // 
            this.panelVar4.Controls.Add(this.btnVar4d);
            this.panelVar4.Controls.Add(this.btnVar4c);
            this.panelVar4.Controls.Add(this.btnVar4b);
            this.panelVar4.Controls.Add(this.btnVar4a);
            this.panelVar4.Location = new System.Drawing.Point(9, 10);
            this.panelVar4.Margin = new System.Windows.Forms.Padding(2);
            this.panelVar4.Name = "panelVar4";
            this.panelVar4.Size = new System.Drawing.Size(532, 428);
            this.panelVar4.TabIndex = 15;
            // 
            // btnVar4d
            // 
            this.btnVar4d.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar4d.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar4d.FlatAppearance.BorderSize = 2;
            this.btnVar4d.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4d.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4d.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar4d.Image = global::MelbeMex.Properties.Resources.Var4d;
            this.btnVar4d.Location = new System.Drawing.Point(311, 11);
            this.btnVar4d.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar4d.Name = "btnVar4d";
            this.btnVar4d.Size = new System.Drawing.Size(96, 106);
            this.btnVar4d.TabIndex = 7;
            this.btnVar4d.UseVisualStyleBackColor = false;
            this.btnVar4d.Visible = false;
            this.btnVar4d.Click += new System.EventHandler(this.btnVar4d_Click);
            // 
            // btnVar4c
            // 
            this.btnVar4c.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar4c.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar4c.FlatAppearance.BorderSize = 2;
            this.btnVar4c.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4c.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4c.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar4c.Image = global::MelbeMex.Properties.Resources.Var4c;
            this.btnVar4c.Location = new System.Drawing.Point(211, 11);
            this.btnVar4c.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar4c.Name = "btnVar4c";
            this.btnVar4c.Size = new System.Drawing.Size(96, 106);
            this.btnVar4c.TabIndex = 6;
            this.btnVar4c.UseVisualStyleBackColor = false;
            this.btnVar4c.Click += new System.EventHandler(this.btnVar4c_Click);
            // 
            // btnVar4b
            // 
            this.btnVar4b.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar4b.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar4b.FlatAppearance.BorderSize = 2;
            this.btnVar4b.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4b.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4b.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar4b.Image = global::MelbeMex.Properties.Resources.Var4b;
            this.btnVar4b.Location = new System.Drawing.Point(110, 11);
            this.btnVar4b.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar4b.Name = "btnVar4b";
            this.btnVar4b.Size = new System.Drawing.Size(96, 106);
            this.btnVar4b.TabIndex = 5;
            this.btnVar4b.UseVisualStyleBackColor = false;
            this.btnVar4b.Click += new System.EventHandler(this.btnVar4b_Click);
            // 
            // btnVar4a
            // 
            this.btnVar4a.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar4a.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar4a.FlatAppearance.BorderSize = 2;
            this.btnVar4a.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4a.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar4a.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar4a.Image = global::MelbeMex.Properties.Resources.Var4a;
            this.btnVar4a.Location = new System.Drawing.Point(8, 11);
            this.btnVar4a.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar4a.Name = "btnVar4a";
            this.btnVar4a.Size = new System.Drawing.Size(96, 106);
            this.btnVar4a.TabIndex = 4;
            this.btnVar4a.UseVisualStyleBackColor = false;
            this.btnVar4a.Click += new System.EventHandler(this.btnVar4a_Click);
            // 
            // panelVar8
            // 
            this.panelVar8.Controls.Add(this.btnVar8b);
            this.panelVar8.Controls.Add(this.btnVar8a);
            this.panelVar8.Location = new System.Drawing.Point(9, 10);
            this.panelVar8.Margin = new System.Windows.Forms.Padding(2);
            this.panelVar8.Name = "panelVar8";
            this.panelVar8.Size = new System.Drawing.Size(532, 428);
            this.panelVar8.TabIndex = 16;
            // 
            // btnVar8b
            // 
            this.btnVar8b.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar8b.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar8b.FlatAppearance.BorderSize = 2;
            this.btnVar8b.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar8b.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar8b.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar8b.Image = global::MelbeMex.Properties.Resources.Var8b;
            this.btnVar8b.Location = new System.Drawing.Point(110, 11);
            this.btnVar8b.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar8b.Name = "btnVar8b";
            this.btnVar8b.Size = new System.Drawing.Size(96, 106);
            this.btnVar8b.TabIndex = 5;
            this.btnVar8b.UseVisualStyleBackColor = false;
            this.btnVar8b.Click += new System.EventHandler(this.btnVar8b_Click);
            // 
            // btnVar8a
            // 
            this.btnVar8a.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar8a.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar8a.FlatAppearance.BorderSize = 2;
            this.btnVar8a.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar8a.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar8a.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar8a.Image = global::MelbeMex.Properties.Resources.Var8a;
            this.btnVar8a.Location = new System.Drawing.Point(8, 11);
            this.btnVar8a.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar8a.Name = "btnVar8a";
            this.btnVar8a.Size = new System.Drawing.Size(96, 106);
            this.btnVar8a.TabIndex = 4;
            this.btnVar8a.UseVisualStyleBackColor = false;
            this.btnVar8a.Click += new System.EventHandler(this.btnVar8a_Click);
            // 
            // panelVar9
            // 
            this.panelVar9.Controls.Add(this.btnVar9b);
            this.panelVar9.Controls.Add(this.btnVar9a);
            this.panelVar9.Location = new System.Drawing.Point(9, 10);
            this.panelVar9.Margin = new System.Windows.Forms.Padding(2);
            this.panelVar9.Name = "panelVar9";
            this.panelVar9.Size = new System.Drawing.Size(532, 428);
            this.panelVar9.TabIndex = 17;
            // 
            // btnVar9b
            // 
            this.btnVar9b.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar9b.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar9b.FlatAppearance.BorderSize = 2;
            this.btnVar9b.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar9b.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar9b.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar9b.Image = global::MelbeMex.Properties.Resources.Var9b;
            this.btnVar9b.Location = new System.Drawing.Point(110, 11);
            this.btnVar9b.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar9b.Name = "btnVar9b";
            this.btnVar9b.Size = new System.Drawing.Size(96, 106);
            this.btnVar9b.TabIndex = 5;
            this.btnVar9b.UseVisualStyleBackColor = false;
            this.btnVar9b.Click += new System.EventHandler(this.btnVar9b_Click);
            // 
            // btnVar9a
            // 
            this.btnVar9a.BackColor = System.Drawing.SystemColors.Control;
            this.btnVar9a.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVar9a.FlatAppearance.BorderSize = 2;
            this.btnVar9a.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVar9a.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVar9a.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVar9a.Image = global::MelbeMex.Properties.Resources.Var9a;
            this.btnVar9a.Location = new System.Drawing.Point(8, 11);
            this.btnVar9a.Margin = new System.Windows.Forms.Padding(2);
            this.btnVar9a.Name = "btnVar9a";
            this.btnVar9a.Size = new System.Drawing.Size(96, 106);
            this.btnVar9a.TabIndex = 4;
            this.btnVar9a.UseVisualStyleBackColor = false;
            this.btnVar9a.Click += new System.EventHandler(this.btnVar9a_Click);
            // 
            // panelVarZ1
            // 
            this.panelVarZ1.Controls.Add(this.btnVarZ1b);
            this.panelVarZ1.Controls.Add(this.btnVarZ1a);
            this.panelVarZ1.Location = new System.Drawing.Point(9, 10);
            this.panelVarZ1.Margin = new System.Windows.Forms.Padding(2);
            this.panelVarZ1.Name = "panelVarZ1";
            this.panelVarZ1.Size = new System.Drawing.Size(532, 428);
            this.panelVarZ1.TabIndex = 18;
            // 
            // btnVarZ1b
            // 
            this.btnVarZ1b.BackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1b.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1b.FlatAppearance.BorderSize = 2;
            this.btnVarZ1b.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1b.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1b.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVarZ1b.Image = global::MelbeMex.Properties.Resources.VarZ1b;
            this.btnVarZ1b.Location = new System.Drawing.Point(110, 11);
            this.btnVarZ1b.Margin = new System.Windows.Forms.Padding(2);
            this.btnVarZ1b.Name = "btnVarZ1b";
            this.btnVarZ1b.Size = new System.Drawing.Size(96, 106);
            this.btnVarZ1b.TabIndex = 5;
            this.btnVarZ1b.UseVisualStyleBackColor = false;
            this.btnVarZ1b.Click += new System.EventHandler(this.btnVarZ1b_Click);
            // 
            // btnVarZ1a
            // 
            this.btnVarZ1a.BackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1a.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1a.FlatAppearance.BorderSize = 2;
            this.btnVarZ1a.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1a.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnVarZ1a.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnVarZ1a.Image = global::MelbeMex.Properties.Resources.VarZ1a;
            this.btnVarZ1a.Location = new System.Drawing.Point(8, 11);
            this.btnVarZ1a.Margin = new System.Windows.Forms.Padding(2);
            this.btnVarZ1a.Name = "btnVarZ1a";
            this.btnVarZ1a.Size = new System.Drawing.Size(96, 106);
            this.btnVarZ1a.TabIndex = 4;
            this.btnVarZ1a.UseVisualStyleBackColor = false;
            this.btnVarZ1a.Click += new System.EventHandler(this.btnVarZ1a_Click);
            // 
            // FormSpecialForms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 473);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelVar4);
            this.Controls.Add(this.panelVar8);
            this.Controls.Add(this.panelVar9);
            this.Controls.Add(this.panelVarZ1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSpecialForms";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Posebne oblike";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSpecialForms_FormClosed);
            this.Load += new System.EventHandler(this.FormSpecialForms_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gBoxVar2TopSideJunction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picVar2mitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVar2slant)).EndInit();
            this.grBox1.ResumeLayout(false);
            this.grBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelVar4.ResumeLayout(false);
            this.panelVar8.ResumeLayout(false);
            this.panelVar9.ResumeLayout(false);
            this.panelVarZ1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
