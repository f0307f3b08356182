/*
 * Draws a panel outline with four edges and four corners, and keeps it in step with the current
 * row of a bound data source. RefreshPicture reads the four edge thicknesses from that row and
 * writes them into the labels. It then shows a solid or alternate picture for each edge that has a
 * thickness, and chooses one of three pictures for each corner. Clicking a corner cycles its
 * stored type, writes it back to the row and enables the form's save button. The img_v fields are
 * the corner state shared by RefreshPicture, SetVogImg and the click handlers. DataSource and
 * FieldCorner must be set before any corner is refreshed or clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using VelraLin;

namespace MelbeMex
{
	/// <summary>
	/// The 271×151 panel holds four thickness labels around a 200×101 edgePanel2 placed at (30,24).
	/// edgePanel2 contains every edge and corner picture, so the picture coordinates below are
	/// relative to it.
	/// </summary>
	internal class PanelEdgeAll : Panel
	{
		/// <summary>
		/// lblRL and lblRD are rotated labels at x=15 and x=232, to the left and right of
		/// edgePanel2; lblRS sits below it at y=128 and lblRZ above it at y=6.
		/// </summary>
		VellavikLabelRotate lblRL;
		VellavikLabelRotate lblRD;
		Label lblRS;
		Label lblRZ;
		EdgePanel edgePanel2;
		/// <summary>
		/// Each edge has two pictures with the same bounds, a plain one and a _crtice one; the
		/// SetVisible methods show at most one of each pair.
		/// </summary>
		public PictureBox picZ;
		/// <summary>
		/// Each corner has three overlapping pictures with suffixes L, B and G; SetVogImg shows at
		/// most one of them, the one matching the corner's type.
		/// </summary>
		public PlanlesPictureBox pic_V4B;
		public PictureBox picL;
		public PlanlesPictureBox pic_V3L;
		public PictureBox picS;
		public PlanlesPictureBox pic_V2G;
		public PictureBox picD;
		public PlanlesPictureBox pic_V2B;
		public PlanlesPictureBox pic_V1B;
		public PlanlesPictureBox pic_V4G;
		public PlanlesPictureBox pic_V4L;
		public PlanlesPictureBox pic_V3B;
		public PlanlesPictureBox pic_V2L;
		public PlanlesPictureBox pic_V1L;
		public PlanlesPictureBox pic_V3G;
		public PlanlesPictureBox pic_V1G;
		public PictureBox Pic_D_crtice;
		public PictureBox Pic_L_crtice;
		public PictureBox Pic_S_crtice;
		public PictureBox Pic_Z_crtice;

		/// <summary>
		/// Current type of each corner, numbered 1 to 4; RefreshPicture loads them from the row,
		/// clicks advance them, and SetVogImg reads them to decide whether to write the row.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		VogalTypes img_v1 { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		VogalTypes img_v2 { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		VogalTypes img_v3 { get; set; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		VogalTypes img_v4 { get; set; }

		/// <summary>
		/// The form's save button: a ToolStripButton or a Button.
		/// </summary>
		public Component SaveButton { get; set; }

		/// <summary>
		/// Enables whichever kind of save control was assigned; a null SaveButton, or a component
		/// that is neither a ToolStripItem nor a Control, is left untouched.
		/// </summary>
		private void EnableSave()
		{
			if (SaveButton is ToolStripItem)
				((ToolStripItem)SaveButton).Enabled = true;
			else if (SaveButton is Control)
				((Control)SaveButton).Enabled = true;
		}

		/// <summary>
		/// Its Current item is cast to DataRowView by SetVogImg and the click handlers, so it must
		/// be a DataRowView or null; the property itself must be set before those run.
		/// </summary>
		public BindingSource DataSource { get; set; }

		/// <summary>
		/// Prefix of the corner columns that are written; the corner number 1 to 4 is appended
		/// directly, so a prefix "X" writes column "X1". This is separate from the fieldName passed
		/// to RefreshPicture.
		/// </summary>
		public string FieldCorner { get; set; }

		public PanelEdgeAll()
		{
			// Double buffering reduces flicker while many overlapping pictures are shown and
			// hidden together.
			DoubleBuffered = true;
			// Starting every corner at None means the first SetVogImg call for a corner will write
			// its value into the row.
			this.img_v1 = this.img_v2 = this.img_v3 =
			this.img_v4 = VogalTypes.None;

			lblRL = new VellavikLabelRotate();
			lblRD = new VellavikLabelRotate();
			lblRS = new Label();
			lblRZ = new Label();
			edgePanel2 = new EdgePanel();
			picZ = new PictureBox();
			pic_V4B = new PlanlesPictureBox();
			picL = new PictureBox();
			pic_V3L = new PlanlesPictureBox();
			picS = new PictureBox();
			pic_V2G = new PlanlesPictureBox();
			picD = new PictureBox();
			pic_V2B = new PlanlesPictureBox();
			pic_V1B = new PlanlesPictureBox();
			pic_V4G = new PlanlesPictureBox();
			pic_V4L = new PlanlesPictureBox();
			pic_V3B = new PlanlesPictureBox();
			pic_V2L = new PlanlesPictureBox();
			pic_V1L = new PlanlesPictureBox();
			pic_V3G = new PlanlesPictureBox();
			pic_V1G = new PlanlesPictureBox();
			Pic_D_crtice = new PictureBox();
			Pic_L_crtice = new PictureBox();
			Pic_S_crtice = new PictureBox();
			Pic_Z_crtice = new PictureBox();

			// Every edge and corner picture starts hidden; only RefreshPicture, through SetVisible
			// and SetVogImg, decides which ones appear.
			picZ.Visible = false;
			pic_V4B.Visible = false;
			picL.Visible = false;
			pic_V3L.Visible = false;
			picS.Visible = false;
			pic_V2G.Visible = false;
			picD.Visible = false;
			pic_V2B.Visible = false;
			pic_V1B.Visible = false;
			pic_V4G.Visible = false;
			pic_V4L.Visible = false;
			pic_V3B.Visible = false;
			pic_V2L.Visible = false;
			pic_V1L.Visible = false;
			pic_V3G.Visible = false;
			pic_V1G.Visible = false;
			Pic_D_crtice.Visible = false;
			Pic_L_crtice.Visible = false;
			Pic_S_crtice.Visible = false;
			Pic_Z_crtice.Visible = false;

			((System.ComponentModel.ISupportInitialize)(this.picZ)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V4B)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V3L)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V2G)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V2B)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V1B)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V4G)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V4L)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V3B)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V2L)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V1L)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V3G)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V1G)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic_D_crtice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic_L_crtice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic_S_crtice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic_Z_crtice)).BeginInit();
			// Layout stays suspended until every child has been added and positioned, so the panel
			// is laid out once instead of after each change.
			this.SuspendLayout();

			// Panel
			this.Controls.Add(this.lblRL);
			this.Controls.Add(this.lblRD);
			this.Controls.Add(this.lblRS);
			this.Controls.Add(this.lblRZ);
			this.Controls.Add(this.edgePanel2);
			// The control name differs from the class name; code that looks controls up by name
			// would have to use "PanelAll".
			this.Name = "PanelAll";
			this.Size = new System.Drawing.Size(271, 151);
			this.TabIndex = 0;

			// lblRL
			this.lblRL.Location = new System.Drawing.Point(15, 48);
			this.lblRL.Name = "lblRL";
			this.lblRL.Size = new System.Drawing.Size(80, 15);
			this.lblRL.TabIndex = 179;
			// Keeps only the first two characters of the localized caption and appends "=0.0 mm",
			// so the default "RL:" becomes "RL=0.0 mm"; the loaded text must have at least two
			// characters for Substring to succeed.
			this.lblRL.NewText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElemProperties.RL", "RL:").Substring(0, 2) + "=0.0 mm";
			this.lblRL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// The rotated labels are given their text through NewText and drawn turned 270
			// degrees, so they read vertically beside the left and right edges.
			this.lblRL.RotateAngle = 270;
			// 
			// lblRD
			// 
			this.lblRD.Location = new System.Drawing.Point(232, 48);
			this.lblRD.Name = "lblRD";
			this.lblRD.Size = new System.Drawing.Size(80, 15);
			this.lblRD.TabIndex = 178;
			this.lblRD.NewText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElemProperties.RD", "RD:").Substring(0, 2) + "=0.0 mm";
			this.lblRD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRD.RotateAngle = 270;
			// 
			// lblRS
			// 
			this.lblRS.Location = new System.Drawing.Point(87, 128);
			this.lblRS.Name = "lblRS";
			this.lblRS.Size = new System.Drawing.Size(81, 15);
			this.lblRS.TabIndex = 177;
			this.lblRS.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElemProperties.RS", "RS:").Substring(0, 2) + "=0.0 mm";
			this.lblRS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRZ
			// 
			this.lblRZ.Location = new System.Drawing.Point(87, 6);
			this.lblRZ.Name = "lblRZ";
			this.lblRZ.Size = new System.Drawing.Size(81, 15);
			this.lblRZ.TabIndex = 176;
			this.lblRZ.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElemProperties.RZ", "RZ:").Substring(0, 2) + "=0.0 mm";
			this.lblRZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// edgePanel2
			// 
			this.edgePanel2.Controls.Add(this.picZ);
			this.edgePanel2.Controls.Add(this.pic_V4B);
			this.edgePanel2.Controls.Add(this.picL);
			this.edgePanel2.Controls.Add(this.pic_V3L);
			this.edgePanel2.Controls.Add(this.picS);
			this.edgePanel2.Controls.Add(this.pic_V2G);
			this.edgePanel2.Controls.Add(this.picD);
			this.edgePanel2.Controls.Add(this.pic_V2B);
			this.edgePanel2.Controls.Add(this.pic_V1B);
			this.edgePanel2.Controls.Add(this.pic_V4G);
			this.edgePanel2.Controls.Add(this.pic_V4L);
			this.edgePanel2.Controls.Add(this.pic_V3B);
			this.edgePanel2.Controls.Add(this.pic_V2L);
			this.edgePanel2.Controls.Add(this.pic_V1L);
			this.edgePanel2.Controls.Add(this.pic_V3G);
			this.edgePanel2.Controls.Add(this.pic_V1G);
			this.edgePanel2.Controls.Add(this.Pic_Z_crtice);
			this.edgePanel2.Controls.Add(this.Pic_L_crtice);
			this.edgePanel2.Controls.Add(this.Pic_S_crtice);
			this.edgePanel2.Controls.Add(this.Pic_D_crtice);
			this.edgePanel2.Location = new System.Drawing.Point(30, 24);
			this.edgePanel2.Name = "edgePanel2";
			this.edgePanel2.Size = new System.Drawing.Size(200, 101);
			this.edgePanel2.TabIndex = 175;

			// picZ
			// 
			this.picZ.Image = global::MelbeMex.Properties.Resources.Pic_Z;
			this.picZ.SizeMode = PictureBoxSizeMode.StretchImage;
			this.picZ.Location = new System.Drawing.Point(20, 19);
			this.picZ.Margin = new System.Windows.Forms.Padding(0);
			this.picZ.Name = "picZ";
			this.picZ.Size = new System.Drawing.Size(160, 2);
			this.picZ.TabIndex = 141;
			this.picZ.TabStop = false;
			// 
			// Pic_Z_crtice
			// 
			this.Pic_Z_crtice.Image = global::MelbeMex.Properties.Resources.Pic_Z_crtice;
			this.Pic_Z_crtice.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.Pic_Z_crtice.Location = new System.Drawing.Point(20, 19);
			this.Pic_Z_crtice.Margin = new System.Windows.Forms.Padding(0);
			this.Pic_Z_crtice.Name = "Pic_Z_crtice";
			this.Pic_Z_crtice.Size = new System.Drawing.Size(160, 2);
			this.Pic_Z_crtice.TabIndex = 141;
			this.Pic_Z_crtice.TabStop = false;
			// 
			// pic_V4B
			// 
			this.pic_V4B.Image = global::MelbeMex.Properties.Resources.Pic_V4B;
			this.pic_V4B.Location = new System.Drawing.Point(3, 2);
			this.pic_V4B.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.pic_V4B.Name = "pic_V4B";
			this.pic_V4B.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.pic_V4B.Size = new System.Drawing.Size(18, 18);
			this.pic_V4B.TabIndex = 167;
			this.pic_V4B.TabStop = false;
			// 
			// picL
			// 
			this.picL.Image = global::MelbeMex.Properties.Resources.Pic_L;
			this.picL.Location = new System.Drawing.Point(19, 19);
			this.picL.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.picL.Margin = new System.Windows.Forms.Padding(0);
			this.picL.Name = "picL";
			this.picL.Size = new System.Drawing.Size(2, 63);
			this.picL.TabIndex = 143;
			this.picL.TabStop = false;
			// 
			// Pic_L_crtice
			// 
			this.Pic_L_crtice.Image = global::MelbeMex.Properties.Resources.Pic_L_crtice;
			this.Pic_L_crtice.Location = new System.Drawing.Point(19, 19);
			this.Pic_L_crtice.SizeMode = PictureBoxSizeMode.StretchImage;
			this.Pic_L_crtice.Margin = new System.Windows.Forms.Padding(0);
			this.Pic_L_crtice.Name = "Pic_L_crtice";
			this.Pic_L_crtice.Size = new System.Drawing.Size(2, 63);
			this.Pic_L_crtice.TabIndex = 143;
			this.Pic_L_crtice.TabStop = false;
			// 
			// pic_V3L
			// 
			this.pic_V3L.Image = global::MelbeMex.Properties.Resources.Pic_V3L;
			this.pic_V3L.Location = new System.Drawing.Point(180, 3);
			this.pic_V3L.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.pic_V3L.Name = "pic_V3L";
			this.pic_V3L.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
			this.pic_V3L.Size = new System.Drawing.Size(18, 18);
			this.pic_V3L.TabIndex = 160;
			this.pic_V3L.TabStop = false;
			// 
			// picS
			// 
			this.picS.Image = global::MelbeMex.Properties.Resources.Pic_S;
			// The bottom edge at y=80 mirrors the top edge at y=19, with the same 160×2 size.
			this.picS.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.picS.Location = new System.Drawing.Point(20, 80);
			this.picS.Margin = new System.Windows.Forms.Padding(0);
			this.picS.Name = "picS";
			this.picS.Size = new System.Drawing.Size(160, 2);
			this.picS.TabIndex = 142;
			this.picS.TabStop = false;
			// 
			// Pic_S_crtice
			// 
			this.Pic_S_crtice.Image = global::MelbeMex.Properties.Resources.Pic_S_crtice;
			this.Pic_S_crtice.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.Pic_S_crtice.Location = new System.Drawing.Point(20, 80);
			this.Pic_S_crtice.Margin = new System.Windows.Forms.Padding(0);
			this.Pic_S_crtice.Name = "Pic_S_crtice";
			this.Pic_S_crtice.Size = new System.Drawing.Size(160, 2);
			this.Pic_S_crtice.TabIndex = 142;
			this.Pic_S_crtice.TabStop = false;
			// 
			// pic_V2G
			// 
			this.pic_V2G.Image = global::MelbeMex.Properties.Resources.Pic_V2G;
			this.pic_V2G.Location = new System.Drawing.Point(180, 81);
			this.pic_V2G.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.pic_V2G.Name = "pic_V2G";
			this.pic_V2G.Size = new System.Drawing.Size(18, 18);
			this.pic_V2G.TabIndex = 151;
			this.pic_V2G.TabStop = false;
			// 
			// picD
			// 
			this.picD.Image = global::MelbeMex.Properties.Resources.Pic_D;
			this.picD.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.picD.Location = new System.Drawing.Point(179, 19);
			this.picD.Margin = new System.Windows.Forms.Padding(0);
			this.picD.Name = "picD";
			this.picD.Size = new System.Drawing.Size(2, 63);
			this.picD.TabIndex = 144;
			this.picD.TabStop = false;
			// 
			// Pic_D_crtice
			// 
			this.Pic_D_crtice.Image = global::MelbeMex.Properties.Resources.Pic_D_crtice;
			this.Pic_D_crtice.Location = new System.Drawing.Point(179, 19);
			this.Pic_D_crtice.SizeMode = PictureBoxSizeMode.StretchImage;	
			this.Pic_D_crtice.Margin = new System.Windows.Forms.Padding(0);
			this.Pic_D_crtice.Name = "Pic_D_crtice";
			this.Pic_D_crtice.Size = new System.Drawing.Size(2, 63);
			this.Pic_D_crtice.TabIndex = 144;
			this.Pic_D_crtice.TabStop = false;
			// 
			// pic_V2B
			// 
			this.pic_V2B.Image = global::MelbeMex.Properties.Resources.Pic_V2B;
			this.pic_V2B.Location = new System.Drawing.Point(179, 82);
			this.pic_V2B.Name = "pic_V2B";
			this.pic_V2B.Size = new System.Drawing.Size(18, 17);
			this.pic_V2B.TabIndex = 150;
			this.pic_V2B.TabStop = false;
			// 
			// pic_V1B
			// 
			this.pic_V1B.Image = global::MelbeMex.Properties.Resources.Pic_V1B;
			this.pic_V1B.Location = new System.Drawing.Point(3, 80);
			this.pic_V1B.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.pic_V1B.Name = "pic_V1B";
			this.pic_V1B.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.pic_V1B.Size = new System.Drawing.Size(18, 19);
			this.pic_V1B.TabIndex = 143;
			this.pic_V1B.TabStop = false;
			// 
			// pic_V4G
			// 
			this.pic_V4G.Image = global::MelbeMex.Properties.Resources.Pic_V4G;
			this.pic_V4G.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.pic_V4G.Location = new System.Drawing.Point(2, 2);
			this.pic_V4G.Name = "pic_V4G";
			this.pic_V4G.Size = new System.Drawing.Size(18, 18);
			this.pic_V4G.TabIndex = 166;
			this.pic_V4G.TabStop = false;
			// 
			// pic_V4L
			// 
			this.pic_V4L.Image = global::MelbeMex.Properties.Resources.Pic_V4L;
			this.pic_V4L.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.pic_V4L.Location = new System.Drawing.Point(2, 3);
			this.pic_V4L.Name = "pic_V4L";
			this.pic_V4L.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
			this.pic_V4L.Size = new System.Drawing.Size(18, 18);
			this.pic_V4L.TabIndex = 165;
			this.pic_V4L.TabStop = false;
			// 
			// pic_V3B
			// 
			this.pic_V3B.Image = global::MelbeMex.Properties.Resources.Pic_V3B;
			this.pic_V3B.Location = new System.Drawing.Point(179, 2);
			this.pic_V3B.Name = "pic_V3B";
			this.pic_V3B.Size = new System.Drawing.Size(18, 17);
			this.pic_V3B.TabIndex = 161;
			this.pic_V3B.TabStop = false;
			// 
			// pic_V2L
			// 
			this.pic_V2L.Image = global::MelbeMex.Properties.Resources.Pic_V2L;
			this.pic_V2L.Location = new System.Drawing.Point(180, 80);
			this.pic_V2L.Name = "pic_V2L";
			this.pic_V2L.Size = new System.Drawing.Size(18, 19);
			this.pic_V2L.TabIndex = 152;
			this.pic_V2L.TabStop = false;
			// 
			// pic_V1L
			// 
			this.pic_V1L.Image = global::MelbeMex.Properties.Resources.Pic_V1L;
			this.pic_V1L.Location = new System.Drawing.Point(2, 80);
			this.pic_V1L.Name = "pic_V1L";
			this.pic_V1L.Size = new System.Drawing.Size(21, 19);
			this.pic_V1L.TabIndex = 141;
			this.pic_V1L.TabStop = false;
			// 
			// pic_V3G
			// 
			this.pic_V3G.Image = global::MelbeMex.Properties.Resources.Pic_V3G;
			this.pic_V3G.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.pic_V3G.Location = new System.Drawing.Point(180, 2);
			this.pic_V3G.Name = "pic_V3G";
			this.pic_V3G.Size = new System.Drawing.Size(18, 18);
			this.pic_V3G.TabIndex = 159;
			this.pic_V3G.TabStop = false;
			// 
			// pic_V1G
			// 
			this.pic_V1G.Image = global::MelbeMex.Properties.Resources.Pic_V1G;
			this.pic_V1G.SizeMode = PictureBoxSizeMode.StretchImage;			
			this.pic_V1G.Location = new System.Drawing.Point(2, 81);
			this.pic_V1G.Name = "pic_V1G";
			this.pic_V1G.Size = new System.Drawing.Size(19, 18);
			this.pic_V1G.TabIndex = 142;
			this.pic_V1G.TabStop = false;

			((System.ComponentModel.ISupportInitialize)(this.picZ)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V4B)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V3L)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V2G)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V2B)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V1B)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V4G)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V4L)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V3B)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V2L)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V1L)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V3G)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_V1G)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic_Z_crtice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic_L_crtice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic_S_crtice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic_D_crtice)).EndInit();
			// Passing false skips an immediate layout pass, since all bounds were set explicitly
			// above.
			this.ResumeLayout(false);

			// All three pictures of a corner share one handler, so clicking whichever one is
			// visible advances that corner. A corner whose pictures are all hidden offers nothing
			// to click.
			this.pic_V1L.MouseClick += new MouseEventHandler(this.pic_V1_MouseClick);
			this.pic_V1B.MouseClick += new MouseEventHandler(this.pic_V1_MouseClick);
			this.pic_V1G.MouseClick += new MouseEventHandler(this.pic_V1_MouseClick);
			this.pic_V2L.MouseClick += new MouseEventHandler(this.pic_V2_MouseClick);
			this.pic_V2B.MouseClick += new MouseEventHandler(this.pic_V2_MouseClick);
			this.pic_V2G.MouseClick += new MouseEventHandler(this.pic_V2_MouseClick);
			this.pic_V3L.MouseClick += new MouseEventHandler(this.pic_V3_MouseClick);
			this.pic_V3B.MouseClick += new MouseEventHandler(this.pic_V3_MouseClick);
			this.pic_V3G.MouseClick += new MouseEventHandler(this.pic_V3_MouseClick);
			this.pic_V4L.MouseClick += new MouseEventHandler(this.pic_V4_MouseClick);
			this.pic_V4B.MouseClick += new MouseEventHandler(this.pic_V4_MouseClick);
			this.pic_V4G.MouseClick += new MouseEventHandler(this.pic_V4_MouseClick);
		}

		/// <summary>
		/// Hides both top-edge pictures first so that they can never be visible together, then
		/// shows the alternate one when nalimekRZ is 1 and the plain one for any other value.
		/// Passing visible=false leaves both hidden.
		/// </summary>
		void SetVisibleZ(bool visible, int nalimekRZ)
		{
			Pic_Z_crtice.Visible = false;
			picZ.Visible = false;
			
			if (nalimekRZ == 1) {
				Pic_Z_crtice.Visible = visible;
			} else {
				picZ.Visible = visible;
			}
		}

		/// <summary>
		/// Same rule for the bottom edge: 1 selects Pic_S_crtice, any other value selects picS, and
		/// both are hidden first.
		/// </summary>
		void SetVisibleS(bool visible, int nalimekRS)
		{
			Pic_S_crtice.Visible = false;
			picS.Visible = false;
			
			if (nalimekRS == 1) {
				Pic_S_crtice.Visible = visible;
			} else {
				picS.Visible = visible;
			}
		}

		/// <summary>
		/// Same rule for the left edge pair, chosen by nalimekRL.
		/// </summary>
		void SetVisibleL(bool visible, int nalimekRL)
		{
			Pic_L_crtice.Visible = false;
			picL.Visible = false;
			
			if (nalimekRL == 1) {
				Pic_L_crtice.Visible = visible;
			} else {
				picL.Visible = visible;
			}
		}

		/// <summary>
		/// Same rule for the right edge pair, chosen by nalimekRD.
		/// </summary>
		void SetVisibleD(bool visible, int nalimekRD)
		{
			Pic_D_crtice.Visible = false;
			picD.Visible = false;
			
			if (nalimekRD == 1) {
				Pic_D_crtice.Visible = visible;
			} else {
				picD.Visible = visible;
			}
		}

		/// <summary>
		/// Shows the corner picture matching vogType and hides the other two, so None or any other
		/// unlisted type hides all three. It writes the type into column FieldCorner+number only
		/// when the corner's stored type was None or forceWrite is true. It then stores the type as
		/// the corner's new state.
		/// </summary>
		void SetVogImg(int vog_no, VogalTypes vogType, bool forceWrite = false)
		{
			// A null Current, such as an empty source, still updates the pictures and state but
			// skips the row write.
			DataRowView current = (DataRowView)this.DataSource.Current;
			switch (vog_no)
			{
				case 1:
					{
						pic_V1L.Visible = (vogType == VogalTypes.L);
						pic_V1B.Visible = (vogType == VogalTypes.B);
						pic_V1G.Visible = (vogType == VogalTypes.G);
						if (current != null) {
							// Comparing against the state held before the assignment below lets
							// unforced calls fill an unset corner without overwriting a value
							// already loaded from the row.
							if (this.img_v1 == VogalTypes.None || forceWrite) {
								current[this.FieldCorner + "1"] = vogType;
							}
						}
						// The assignment comes after the write check; reversing the order would
						// make the None test look at the new value instead of the previous one.
						img_v1 = vogType;
						break;
					}
				case 2:
					{
						pic_V2L.Visible = (vogType == VogalTypes.L);
						pic_V2B.Visible = (vogType == VogalTypes.B);
						pic_V2G.Visible = (vogType == VogalTypes.G);
						if (current != null) {
							if (this.img_v2 == VogalTypes.None || forceWrite) {
								current[this.FieldCorner + "2"] = vogType;
							}
						}
						img_v2 = vogType;
						break;
					}
				case 3:
					{
						pic_V3L.Visible = (vogType == VogalTypes.L);
						pic_V3B.Visible = (vogType == VogalTypes.B);
						pic_V3G.Visible = (vogType == VogalTypes.G);
						if (current != null) {
							if (this.img_v3 == VogalTypes.None || forceWrite) {
								current[this.FieldCorner + "3"] = vogType;
							}
						}
						img_v3 = vogType;
						break;
					}
				case 4:
					{
						pic_V4L.Visible = (vogType == VogalTypes.L);
						pic_V4B.Visible = (vogType == VogalTypes.B);
						pic_V4G.Visible = (vogType == VogalTypes.G);
						if (current != null) {
							if (this.img_v4 == VogalTypes.None || forceWrite) {
								current[this.FieldCorner + "4"] = vogType;
							}
						}
						img_v4 = vogType;
						break;
					}
				// Corner numbers outside 1 to 4 change nothing.
				default:
					return;
			}
		}

		/// <summary>
		/// Advances corner 1 to the next type, redraws it, enables saving and stores the new type
		/// in the row. The explicit write below runs whether or not SetVogImg's guard allowed its
		/// own write.
		/// </summary>
		void pic_V1_MouseClick(object sender, MouseEventArgs e)
		{
			// The integer value cycles through 0, 1 and 2 only; for example 1 becomes 2 and 2
			// becomes 0. The state is updated before SetVogImg, so SetVogImg compares against the
			// new value.
			img_v1 = (VogalTypes)(((int)img_v1 + 1) % 3);
			this.SetVogImg(1, img_v1);
			EnableSave();
			DataRowView current = (DataRowView)this.DataSource.Current;
			if (current != null)
			{
				// This write makes the row hold the clicked value even when SetVogImg skipped
				// writing because the corner was not None.
				current[FieldCorner + "1"] = img_v1;
			}
		}

		/// <summary>
		/// Corner 2 counterpart of pic_V1_MouseClick, using img_v2 and column FieldCorner+"2".
		/// </summary>
		void pic_V2_MouseClick(object sender, MouseEventArgs e)
		{
			img_v2 = (VogalTypes)(((int)img_v2 + 1) % 3);
			this.SetVogImg(2, img_v2);
			EnableSave();
			DataRowView current = (DataRowView)this.DataSource.Current;
			if (current != null)
			{
				current[FieldCorner + "2"] = img_v2;
			}
		}

		/// <summary>
		/// Corner 3 counterpart, using img_v3 and column FieldCorner+"3".
		/// </summary>
		void pic_V3_MouseClick(object sender, MouseEventArgs e)
		{
			img_v3 = (VogalTypes)(((int)img_v3 + 1) % 3);
			this.SetVogImg(3, img_v3);
			EnableSave();
			DataRowView current = (DataRowView)this.DataSource.Current;
			if (current != null)
			{
				current[FieldCorner + "3"] = img_v3;
			}
		}

		/// <summary>
		/// Corner 4 counterpart, using img_v4 and column FieldCorner+"4".
		/// </summary>
		void pic_V4_MouseClick(object sender, MouseEventArgs e)
		{
			img_v4 = (VogalTypes)(((int)img_v4 + 1) % 3);
			this.SetVogImg(4, img_v4);
			EnableSave();
			DataRowView current = (DataRowView)this.DataSource.Current;
			if (current != null)
			{
				current[FieldCorner + "4"] = img_v4;
			}
		}

		/// <summary>
		/// Hides every edge and corner picture and resets the labels, without touching the row or
		/// the stored corner states.
		/// </summary>
		public void SetDefaultValue()
		{
			picZ.Visible = false;
			pic_V4B.Visible = false;
			picL.Visible = false;
			pic_V3L.Visible = false;
			picS.Visible = false;
			pic_V2G.Visible = false;
			picD.Visible = false;
			pic_V2B.Visible = false;
			pic_V1B.Visible = false;
			pic_V4G.Visible = false;
			pic_V4L.Visible = false;
			pic_V3B.Visible = false;
			pic_V2L.Visible = false;
			pic_V1L.Visible = false;
			pic_V3G.Visible = false;
			pic_V1G.Visible = false;
			Pic_D_crtice.Visible = false;
			Pic_L_crtice.Visible = false;
			Pic_S_crtice.Visible = false;
			Pic_Z_crtice.Visible = false;

			// Unlike the constructor's captions, these texts have no localized prefix, only "0.0
			// mm".
			this.lblRS.Text = "0.0 mm";
			this.lblRD.NewText = "0.0 mm";
			this.lblRL.NewText = "0.0 mm";
			this.lblRZ.Text = "0.0 mm";
		}

		/// <summary>
		/// Rebuilds the whole drawing from one row. Column names are fieldName plus a suffix: _EF_,
		/// _EB_, _EL_ and _ER_ feed the bottom, top, left and right edges, and _CORNER1 to _CORNER4
		/// feed the corners. A null row, or Global.Obdevan being true, leaves the display
		/// unchanged.
		/// </summary>
		public void RefreshPicture(DataRowView current, string fieldName)
		{			
			if (Global.Obdevan) { return; }
			if (current == null) { return; }

			// Starts from the thickness column; it is replaced below unless the material maps to
			// M3 or KM3.
			double d = MtConvert.StrToFloatCC(current[fieldName + "_EF_THK"].ToString());
			string material = MATERIALS.GetWUn(current[fieldName + "_EF_MAT"].ToString());
			// For M3 or KM3 the typed _THK value is kept; for any other material the thickness
			// comes from MATERIALS.GetThick for that material, ignoring the _THK column.
			bool isWood = (material == "M3" || material == "KM3");
			if (isWood==false)
				d = MtConvert.StrToFloatCC(MATERIALS.GetThick(current[fieldName + "_EF_MAT"].ToString()));

			// The same thickness rule is repeated for the top (_EB_), left (_EL_) and right (_ER_)
			// edges, giving d2, d3 and d4.
			double d2 = MtConvert.StrToFloatCC(current[fieldName + "_EB_THK"].ToString());
			material = MATERIALS.GetWUn(current[fieldName + "_EB_MAT"].ToString());
			isWood = (material == "M3" || material == "KM3");
			if (isWood==false)
				d2 = MtConvert.StrToFloatCC(MATERIALS.GetThick(current[fieldName + "_EB_MAT"].ToString()));

			double d3 = MtConvert.StrToFloatCC(current[fieldName + "_EL_THK"].ToString());
			material = MATERIALS.GetWUn(current[fieldName + "_EL_MAT"].ToString());
			isWood = (material == "M3" || material == "KM3");
			if (isWood==false)
				d3 = MtConvert.StrToFloatCC(MATERIALS.GetThick(current[fieldName + "_EL_MAT"].ToString()));

			double d4 = MtConvert.StrToFloatCC(current[fieldName + "_ER_THK"].ToString());
			material = MATERIALS.GetWUn(current[fieldName + "_ER_MAT"].ToString());
			isWood = (material == "M3" || material == "KM3");
			if (isWood==false)
				d4 = MtConvert.StrToFloatCC(MATERIALS.GetThick(current[fieldName + "_ER_MAT"].ToString()));

			// Each label shows the localized caption with ':' turned into '='. For example, a
			// caption "RS:" and d=2 give "RS=2 mm".
			this.lblRS.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElements.lblEL_EF_MAT").Replace(":", "=") + d.ToString() + " mm";
			this.lblRZ.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElements.lblEL_EB_MAT").Replace(":", "=") + d2.ToString() + " mm";
			this.lblRL.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElements.lblEL_EL_MAT").Replace(":", "=") + d3.ToString() + " mm";
			this.lblRD.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElements.lblEL_ER_MAT").Replace(":", "=") + d4.ToString() + " mm";
			// The rotated labels draw NewText, so the text just set is copied into it for them to
			// show.
			this.lblRL.NewText = this.lblRL.Text;
			this.lblRD.NewText = this.lblRD.Text;

			// An _BA value of 1 selects the _crtice picture for that edge; any other value,
			// including text StrToInt cannot read, selects the plain picture.
			int nalimekRS = MtConvert.StrToInt(current[fieldName + "_EF_BA"].ToString());
			int nalimekRZ = MtConvert.StrToInt(current[fieldName + "_EB_BA"].ToString());
			int nalimekRL = MtConvert.StrToInt(current[fieldName + "_EL_BA"].ToString());
			int nalimekRD = MtConvert.StrToInt(current[fieldName + "_ER_BA"].ToString());
			// An edge is shown only when its thickness is non-zero.
			this.SetVisibleS((d != 0.0), nalimekRS);
			this.SetVisibleZ((d2 != 0.0), nalimekRZ);
			this.SetVisibleL((d3 != 0.0), nalimekRL);
			this.SetVisibleD((d4 != 0.0), nalimekRD);

			// The stored corner types are loaded first, so the rules below can keep a value the
			// user chose earlier.
			this.img_v1 = (VogalTypes)MtConvert.StrToInt(current[fieldName + "_CORNER1"].ToString());
			this.img_v2 = (VogalTypes)MtConvert.StrToInt(current[fieldName + "_CORNER2"].ToString());
			this.img_v3 = (VogalTypes)MtConvert.StrToInt(current[fieldName + "_CORNER3"].ToString());
			this.img_v4 = (VogalTypes)MtConvert.StrToInt(current[fieldName + "_CORNER4"].ToString());

			// For each corner exactly one of the four rule groups below applies, depending on
			// which of its two edges have a thickness. Corner 1 joins the bottom (d) and left (d3)
			// edges, corner 2 bottom and right (d4), corner 3 top (d2) and right, corner 4 top and
			// left. When both edges are zero, the corner is forced to None and hidden.
			if (d == 0.0 && d3 == 0.0)
				this.SetVogImg(1, VogalTypes.None, true);
			if (d == 0.0 && d4 == 0.0)
				this.SetVogImg(2, VogalTypes.None, true);
			if (d2 == 0.0 && d4 == 0.0)
				this.SetVogImg(3, VogalTypes.None, true);
			if (d2 == 0.0 && d3 == 0.0)
				this.SetVogImg(4, VogalTypes.None, true);
			// When only the bottom or top edge has a thickness, the corner is forced to L and
			// written to the row. For example d=18 and d3=0 makes corner 1 L.
			if (d != 0.0 && d3 == 0.0)
				this.SetVogImg(1, VogalTypes.L, true);
			if (d != 0.0 && d4 == 0.0)
				this.SetVogImg(2, VogalTypes.L, true);
			if (d2 != 0.0 && d4 == 0.0)
				this.SetVogImg(3, VogalTypes.L, true);
			if (d2 != 0.0 && d3 == 0.0)
				this.SetVogImg(4, VogalTypes.L, true);
			// When only the left or right edge has a thickness, the corner is forced to B and
			// written. For example d=0 and d3=2 makes corner 1 B.
			if (d3 != 0.0 && d == 0.0)
				this.SetVogImg(1, VogalTypes.B, true);
			if (d4 != 0.0 && d == 0.0)
				this.SetVogImg(2, VogalTypes.B, true);
			if (d4 != 0.0 && d2 == 0.0)
				this.SetVogImg(3, VogalTypes.B, true);
			if (d3 != 0.0 && d2 == 0.0)
				this.SetVogImg(4, VogalTypes.B, true);

			// When both edges have a thickness, the stored type is kept, or L is used if it was
			// None. Since the call is not forced, the row is written only in the None case.
			if (d != 0.0 && d3 != 0.0)
				this.SetVogImg(1, (this.img_v1 == VogalTypes.None) ? VogalTypes.L : this.img_v1, false);
			if (d != 0.0 && d4 != 0.0)
				this.SetVogImg(2, (this.img_v2 == VogalTypes.None) ? VogalTypes.L : this.img_v2, false);
			if (d2 != 0.0 && d4 != 0.0)
				this.SetVogImg(3, (this.img_v3 == VogalTypes.None) ? VogalTypes.L : this.img_v3, false);
			if (d2 != 0.0 && d3 != 0.0)
				this.SetVogImg(4, (this.img_v4 == VogalTypes.None) ? VogalTypes.L : this.img_v4, false);
		}
	}
}
