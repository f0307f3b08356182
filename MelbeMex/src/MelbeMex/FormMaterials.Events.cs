/*
 * Wires the materials form's controls to their event handlers and runs the form's Load and Shown
 * steps. InitEvents subscribes handlers for lookup buttons, combo boxes, copy/paste buttons and
 * many hole and variable grids. Most grids share one EditingControlShowing handler, and every
 * drag-target grid shares one DragEnter handler. InitEvents also sets localized tooltips through
 * LangSupp. When the form is opened to copy a material or as a dialog, FormMaterials_Load moves
 * the binding source and the lookup grid to MatKey and switches tabs. FormMaterials_Shown then
 * focuses the lookup grid, loads further grids and translates custom fields, and both handlers
 * report SystemException through MessageBoxes instead of letting it escape.
 */
using System;
using System.Windows.Forms;

using VelraLin.LanguageSupport;


namespace MelbeMex
{
    public partial class FormMaterials : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every subscription here uses +=, so this method must run only once per form instance: a
        /// second call would attach each handler again and every event would then run its handler
        /// twice. Besides subscribing events, it calls HideAllHolePanels partway through and
        /// assigns tooltips near the end, so it has effects beyond wiring.
        /// </summary>
        private void InitEvents()
        {
            // Lookup-style text boxes expose a Button, and it is that button's Click, not the text
            // box's own Click, that is subscribed here and for the other .Button.Click lines
            // below.
            textMAT_KEY.Button.Click += new EventHandler(mAT_KEYTextBox_Button_Click);
            // ART1 to ART4 each get a DropDown and DropDownClosed pair, ART5 gets only DropDown,
            // and the W_UN and O_UN combos get only DropDownClosed, so their behaviour on opening
            // and closing differs.
            cmbMAT_ART1.DropDown += new EventHandler(mAT_ART1ComboBox_DropDown);
            cmbMAT_ART1.DropDownClosed += new EventHandler(mAT_ART1ComboBox_DropDownClosed);
            cmbMAT_ART2.DropDown += new EventHandler(mAT_ART2ComboBox_DropDown);
            cmbMAT_ART2.DropDownClosed += new EventHandler(mAT_ART2ComboBox_DropDownClosed);
            cmbMAT_ART3.DropDown += new EventHandler(mAT_ART3ComboBox_DropDown);
            cmbMAT_ART3.DropDownClosed += new EventHandler(mAT_ART3ComboBox_DropDownClosed);
            cmbMAT_ART4.DropDown += new EventHandler(mAT_ART4ComboBox_DropDown);
            cmbMAT_ART4.DropDownClosed += new EventHandler(mAT_ART4ComboBox_DropDownClosed);
            cmbMAT_ART5.DropDown += new EventHandler(mAT_ART5ComboBox_DropDown);
            cmbMAT_W_UN.DropDownClosed += new EventHandler(mAT_W_UNComboBox_DropDownClosed);
            cmbMAT_O_UN.DropDownClosed += new EventHandler(mAT_O_UNComboBox_DropDownClosed);
            // The picture open and delete buttons and the drill combo are wired here, just before
            // the hole panels are hidden and the grid sections begin.
            btnOpenPicture.Click += new EventHandler(btnOpenPicture_Click);
            btnDeletePicture.Click += new EventHandler(btnDeletePicture_Click);
            cmbMatDrill.DropDownClosed += new EventHandler(cmbMatDrill_DropDownClosed);
            //Hide Hole Panels
            HideAllHolePanels();
            //Connectors Grid
            dgvConnector1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvConnector1_DataError);
            // The two connector grids are wired in parallel, each with its own DataError,
            // CellEndEdit, CellBeginEdit, MouseClick and KeyDown handler. Only
            // EditingControlShowing is shared between them.
            dgvConnector2.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvConnector2_DataError);
            dgvConnector1.CellEndEdit += new DataGridViewCellEventHandler(dgvConnector1_CellEndEdit);
            dgvConnector2.CellEndEdit += new DataGridViewCellEventHandler(dgvConnector2_CellEndEdit);
            dgvConnector1.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvConnector1_CellBeginEdit);
            dgvConnector2.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvConnector2_CellBeginEdit);
            dgvConnector1.MouseClick += new MouseEventHandler(dgvConnector1_MouseClick);
            dgvConnector2.MouseClick += new MouseEventHandler(dgvConnector2_MouseClick);
            dgvConnector1.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvConnector1_KeyDown);
            dgvConnector2.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvConnector2_KeyDown);
            // dgv_EditingControlShowing is attached to nearly every grid in this method, so a
            // change to that handler affects all of them at once.
            dgvConnector1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            dgvConnector2.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            //Hinge Holes
            dgvHingeHoles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvHingeHoles_DataError);
            // Unlike the connector grids, the hinge hole grid gets no CellBeginEdit or CellEndEdit
            // handler, only error, mouse, key and editing-control events.
            dgvHingeHoles.MouseClick += new MouseEventHandler(dgvHingeHoles_MouseClick);
            dgvHingeHoles.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvHingeHoles_KeyDown);
            dgvHingeHoles.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);

            //KingPin Data
            dgvHingeKpnData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvHingeKpnData_DataError);
            // CellFormatting is raised each time a cell is painted, so its handler runs often and
            // should stay cheap.
            dgvHingeKpnData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvHingeKpnData_CellFormatting);
            dgvHingeKpnData.CellEndEdit += new DataGridViewCellEventHandler(dgvHingeKpnData_CellEndEdit);
            dgvHingeKpnData.CellDoubleClick += new DataGridViewCellEventHandler(dgvHingeKpnData_CellDoubleClick);
            // DragDrop reaches a handler only if the grid allows drops and the DragEnter handler,
            // here the shared grid_DragEnter, sets an effect other than None.
            dgvHingeKpnData.DragDrop += new System.Windows.Forms.DragEventHandler(dgvHingeKpnData_DragDrop);
            dgvHingeKpnData.DragEnter += new System.Windows.Forms.DragEventHandler(grid_DragEnter);
            dgvHingeKpnData.MouseClick += new MouseEventHandler(dgvHingeKpnData_MouseClick);
            dgvHingeKpnData.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvHingeKpnData_KeyDown);
            dgvHingeKpnData.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);


            // Two more lookup buttons, for the corner-joint macro and the sibling material, sit
            // between the kingpin and leg sections.
            txtMAT_MACKotneSpone.Button.Click += new EventHandler(txtMAT_MACKotneSpone_Click);

            txtSiblingMat.Button.Click += new System.EventHandler(txtSiblingMat_Click);

            //Leg Holes
            dgvLegHoles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvLegHoles_DataError);
            dgvLegHoles.MouseClick += new MouseEventHandler(dgvLegHoles_MouseClick);
            dgvLegHoles.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvLegHoles_KeyDown);
            dgvLegHoles.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            // The leg macro button is handled by a method whose name does not follow the control's
            // name, so search by method name when tracing it.
            txtLegMacro.Button.Click += new EventHandler(textBoxMarkoNogice_Button_Click);

            //Leg AddOn
            dgvLegAddOn.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvLegAddOn_DataError);
            dgvLegAddOn.MouseClick += new MouseEventHandler(dgvLegAddOn_MouseClick);
            dgvLegAddOn.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvLegAddOn_KeyDown);
            dgvLegAddOn.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            dgvLegAddOn.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvLegAddOn_CellDoubleClick);

            //Dowel
            txtDowelMacro.Button.Click += new EventHandler(txtDowelMacro_Button_Click);

            // Each macro text box below gets only its button's Click handler, with no grid events
            // of its own.
            txtDrawerSlideMacro.Button.Click += new EventHandler(txtDrawerSlideMacro_Button_Click);
            txtHandleMacro.Button.Click += new EventHandler(txtHandleMacro_Button_Click);
            txtSilencerMacro.Button.Click += new EventHandler(txtSilencerMacro_Button_Click);
            txtMakroVezniki.Button.Click += new EventHandler(txtMakroVezniki_Button_Click);
            txtMountingPlateMacro.Button.Click += new EventHandler(txtMountingPlateMacro_Button_Click);

            //MountingPlate
            dgvMountingPlate.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvMountingPlate_DataError);
            dgvMountingPlate.MouseClick += new MouseEventHandler(dgvMountingPlate_MouseClick);
            dgvMountingPlate.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvMountingPlate_KeyDown);
            dgvMountingPlate.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);

            //LiftRelated
            dgvLiftHoles.CellDoubleClick += new DataGridViewCellEventHandler(dgvLiftHoles_CellDoubleClick);
            dgvLiftHoles.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dgvLiftHoles_DataBindingComplete);
            dgvLiftHoles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvLiftHoles_DataError);
            dgvLiftHoles.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvLiftHoles_CellEndEdit);
            dgvLiftHoles.MouseClick += new MouseEventHandler(dgvLiftHoles_MouseClick);
            dgvLiftHoles.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvLiftHoles_KeyDown);
            dgvLiftHoles.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            dgvLiftHoles.DragDrop += new System.Windows.Forms.DragEventHandler(dgvLiftHoles_DragDrop);
            dgvLiftHoles.DragEnter += new System.Windows.Forms.DragEventHandler(grid_DragEnter);
            // The up/down insert buttons for lifts, sliding doors, interior and locks are wired
            // separately from their grids.
            btnLiftInsUp.Click += new System.EventHandler(btnLiftInsUp_Click);
            btnLiftInsDown.Click += new System.EventHandler(btnLiftInsDown_Click);
            //LockRelated
            dgvLockHoles.CellDoubleClick += new DataGridViewCellEventHandler(dgvLockHoles_CellDoubleClick);
            dgvLockHoles.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dgvLockHoles_DataBindingComplete);
            dgvLockHoles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvLockHoles_DataError);
            dgvLockHoles.MouseClick += new MouseEventHandler(dgvLockHoles_MouseClick);
            dgvLockHoles.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvLockHoles_CellEndEdit);
            dgvLockHoles.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            // These two lookup buttons belong to the lock section, although they are wired among
            // the lock grid's events.
            txtLockBarElemKey.Button.Click += new System.EventHandler(txtLockBarElemKey_Button_Click);
            txtLockPripiraElemKey.Button.Click += new System.EventHandler(txtLockPripiraElemKey_Button_Click);
            dgvLockHoles.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvLockHoles_KeyDown);
            dgvLockHoles.DragDrop += new System.Windows.Forms.DragEventHandler(dgvLockHoles_DragDrop);
            dgvLockHoles.DragEnter += new System.Windows.Forms.DragEventHandler(grid_DragEnter);

            //DrawerRelated
            //Available Length
            dgvDrawerAvailableLen.CellDoubleClick += new DataGridViewCellEventHandler(dgvDrawerAvailableLen_CellDoubleClick);
            dgvDrawerAvailableLen.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvDrawerAvailableLen_DataError);
            dgvDrawerAvailableLen.MouseClick += new MouseEventHandler(dgvDrawerAvailableLen_MouseClick);
            dgvDrawerAvailableLen.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvDrawerAvailableLen_KeyDown);
            dgvDrawerAvailableLen.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            dgvDrawerAvailableLen.DragDrop += new System.Windows.Forms.DragEventHandler(dgvDrawerAvailabelLen_DragDrop);
            dgvDrawerAvailableLen.DragEnter += new System.Windows.Forms.DragEventHandler(grid_DragEnter);
            //Drawer Front Holes
            dgvDrawerFrontHoles.CellDoubleClick += new DataGridViewCellEventHandler(dgvDrawerFrontHoles_CellDoubleClick);
            dgvDrawerFrontHoles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvDrawerFrontHoles_DataError);
            dgvDrawerFrontHoles.MouseClick += new MouseEventHandler(dgvDrawerFrontHoles_MouseClick);
            dgvDrawerFrontHoles.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvDrawerFrontHoles_KeyDown);
            dgvDrawerFrontHoles.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            dgvDrawerFrontHoles.DragDrop += new System.Windows.Forms.DragEventHandler(dgvDrawerFrontHoles_DragDrop);
            dgvDrawerFrontHoles.DragEnter += new System.Windows.Forms.DragEventHandler(grid_DragEnter);



            //drawer front variables
            dgvDrawerVariables.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvDrawerFrontVariables_DataError);
            dgvDrawerVariables.MouseClick += new MouseEventHandler(dgvDrawerVariables_MouseClick);
            dgvDrawerVariables.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvDrawerVariables_KeyDown);
            dgvDrawerVariables.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            // The drawer variable grid receives both MouseClick and CellMouseClick. The grid-level
            // event also fires for clicks outside cells, while CellMouseClick carries the row and
            // column indexes.
            dgvDrawerVariables.CellMouseClick += new DataGridViewCellMouseEventHandler(dgvDrawerVariables_CellMouseClick);
            // CellEnter runs each time the current cell changes, whether by mouse or keyboard.
            dgvDrawerVariables.CellEnter += new DataGridViewCellEventHandler(dgvTabSpremenljivk_CellEnter);

            // The drawer component lookup buttons are wired here, some through this. and some
            // without it, which makes no difference.
            txtMaterialDrawerMtsxElement.Button.Click += new EventHandler(txtMaterialDrawerMtsxElement_Button_Click);
            txtMaterialDrawerBackHolder.Button.Click += new EventHandler(txtMaterialDrawerBackHolder_Button_Click);
            this.txtMaterialDrawerInnFrontHolder.Button.Click += new EventHandler(txtMaterialDrawerInnFrontHolder_Button_Click);

            this.txtMaterialDrawerLockingDevice.Button.Click += new EventHandler(txtMaterialDrawerLockingDevice_Button_Click);
            this.txtMaterialDrawerMotion.Button.Click += new EventHandler(txtMaterialDrawerMotion_Button_Click);
            this.txtMaterialDrawerTraverseRailing.Button.Click += new EventHandler(txtMaterialDrawerTraverseRailing_Button_Click);

            this.txtMaterialDrawerInnFrontSide.Button.Click += new EventHandler(txtMaterialDrawerInnFrontSide_Button_Click);


            //INTERIOR
            dgvInteriorHoles.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvInteriorHoles_DataBindingComplete);
            dgvInteriorHoles.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInteriorHoles_CellEndEdit);
            dgvInteriorHoles.MouseClick += new MouseEventHandler(dgvInteriorHoles_MouseClick);
            dgvInteriorHoles.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvInteriorHoles_KeyDown);
            dgvInteriorHoles.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);

            dgvInteriorHoles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvInteriorHoles_DataError);
            dgvInteriorHoles.CellDoubleClick += new DataGridViewCellEventHandler(dgvInteriorHoles_CellDoubleClick);
            dgvInteriorHoles.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvInteriorHoles_CellFormatting);
            dgvInteriorHoles.DragDrop += new System.Windows.Forms.DragEventHandler(dgvInteriorHoles_DragDrop);
            dgvInteriorHoles.DragEnter += new System.Windows.Forms.DragEventHandler(grid_DragEnter);


            //SlidingDoors
            dgvSlidingHoles.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvSlidingHoles_DataBindingComplete);
            dgvSlidingHoles.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSlidingHoles_CellEndEdit);
            dgvSlidingHoles.MouseClick += new MouseEventHandler(this.dgvSlidingHoles_MouseClick);
            dgvSlidingHoles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSlidingHoles_KeyDown);
            dgvSlidingHoles.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);

            dgvSlidingHoles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvSlidingHoles_DataError);
            dgvSlidingHoles.CellDoubleClick += new DataGridViewCellEventHandler(dgvSlidingHoles_CellDoubleClick);
            dgvSlidingHoles.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvSlidingHoles_CellFormatting);
            dgvSlidingHoles.DragDrop += new System.Windows.Forms.DragEventHandler(dgvSlidingHoles_DragDrop);
            dgvSlidingHoles.DragEnter += new System.Windows.Forms.DragEventHandler(grid_DragEnter);

            // The sliding door variable grid follows the drawer variable grid's pattern, with
            // KeyDown, MouseClick, CellMouseClick and CellEnter, but no DataError handler.
            dgvSlidingDoorVar.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvSlidingDoorVar_KeyDown);
            dgvSlidingDoorVar.MouseClick += new MouseEventHandler(dgvSlidingDoorVar_MouseClick);
            dgvSlidingDoorVar.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgv_EditingControlShowing);
            dgvSlidingDoorVar.CellMouseClick += new DataGridViewCellMouseEventHandler(dgvSlidingDoorVar_CellMouseClick);
            dgvSlidingDoorVar.CellEnter += new DataGridViewCellEventHandler(dgvSlidingDoorVar_CellEnter); ;
            txtSlidingMtsx.Button.Click += new EventHandler(txtSlidingMtsx_Button_Click);

            // The supplier key lookup button is wired within the sliding door section.
            textMS_SUPP_KEY.Button.Click += new EventHandler(textMS_SUPP_KEY_Button_Click);

            btnSlidingInsUp.Click += new System.EventHandler(btnSlidingInsUp_Click);
            btnSlidingInsDown.Click += new System.EventHandler(btnSlidingInsDown_Click);

            // These three lookup buttons are the material-level macro and material references,
            // wired after the tab-specific sections.
            this.textMAT_MC_MAT.Button.Click += new EventHandler(textMAT_MC_MAT_Click);
            this.textMAT_MR_MAT.Button.Click += new EventHandler(textMAT_MR_MAT_Click);
            this.textMAT_MAC.Button.Click += new EventHandler(textMAT_MAC_Click);

            // Only CellDoubleClick is subscribed for dgvCon here, and the rows-copy button is
            // wired next to it.
            dgvCon.CellDoubleClick += new DataGridViewCellEventHandler(dgvCon_CellDoubleClick);
            btnCopyRows.Click += new System.EventHandler(btnCopyRows_Click);
            //Tooltip
            this.toolTipConCopy.SetToolTip(this.btnConCopy, LangSupp.Data.LoadString("Msg.Copy", "Kopiraj"));
            this.toolTipConDelete.SetToolTip(this.btnConDelete, LangSupp.Data.LoadString("Msg.Delete", "Izbriši"));
            this.toolTipConCopy.SetToolTip(this.btnInteriorCopy, LangSupp.Data.LoadString("Msg.Copy", "Kopiraj"));

            //MAT_SUPP
            dgvMATSUPP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATSUPP_KeyDown);
            dgvMATSUPP.MouseClick += new MouseEventHandler(dgvMATSUPP_MouseClick);

            // Each of the five ART combos has its own KeyDown handler.
            cmbMAT_ART1.KeyDown += new System.Windows.Forms.KeyEventHandler(cmbMAT_ART1_KeyDown);
            cmbMAT_ART2.KeyDown += new System.Windows.Forms.KeyEventHandler(cmbMAT_ART2_KeyDown);
            cmbMAT_ART3.KeyDown += new System.Windows.Forms.KeyEventHandler(cmbMAT_ART3_KeyDown);
            cmbMAT_ART4.KeyDown += new System.Windows.Forms.KeyEventHandler(cmbMAT_ART4_KeyDown);
            cmbMAT_ART5.KeyDown += new System.Windows.Forms.KeyEventHandler(cmbMAT_ART5_KeyDown);

            // All five ART combos send MouseDown, not MouseClick, to one shared handler, so it
            // fires as soon as the button is pressed and must use the sender to tell which combo
            // raised it.
            cmbMAT_ART1.MouseDown += new MouseEventHandler(cmbMAT_ART_MouseClick);
            cmbMAT_ART2.MouseDown += new MouseEventHandler(cmbMAT_ART_MouseClick);
            cmbMAT_ART3.MouseDown += new MouseEventHandler(cmbMAT_ART_MouseClick);
            cmbMAT_ART4.MouseDown += new MouseEventHandler(cmbMAT_ART_MouseClick);
            cmbMAT_ART5.MouseDown += new MouseEventHandler(cmbMAT_ART_MouseClick);

            //tooltip
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
            // ShowAlways makes the tip appear even when the form is not the active window. Each
            // button below gets a new ToolTip instance, and reusing the ToolTip1 variable only
            // reuses the name.
            ToolTip1.ShowAlways = true;
            // Copy buttons get the MTproContextMenuStrip.Copy text and paste buttons get
            // MTproContextMenuStrip.Paste, in pairs per section.
            ToolTip1.SetToolTip(this.btnCopyMATCONTI, LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnPasteMATCONTI, LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnCopyMountingPlate, LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnPasteMountingPlate, LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnCopyKotneSpone, LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnPasteKotneSpone, LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnCopyKotneSponePrekrivanje, LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnPasteKotneSponePrekrivanje, LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnCopyLift, LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnPasteLift, LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnCopyMATACT, LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnPasteMATACT, LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnCopyLock, LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnPasteLock, LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnInteriorCopyRows, LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"));

            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.btnInteriorPasteRows, LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));


            //copy paste
            btnCopyMATCONTI.Click += new EventHandler(btnCopyMATCONTI_Click);
            btnPasteMATCONTI.Click += new EventHandler(btnPasteMATCONTI_Click);

            btnCopyMountingPlate.Click += new EventHandler(btnCopyMountingPlate_Click);
            btnPasteMountingPlate.Click += new EventHandler(btnPasteMountingPlate_Click);

            btnCopyKotneSpone.Click += new EventHandler(btnCopyKotneSpone_Click);
            btnPasteKotneSpone.Click += new EventHandler(btnPasteKotneSpone_Click);

            btnCopyKotneSponePrekrivanje.Click += new EventHandler(btnCopyKotneSponePrekrivanje_Click);
            btnPasteKotneSponePrekrivanje.Click += new EventHandler(btnPasteKotneSponePrekrivanje_Click);

            btnCopyLift.Click += new EventHandler(btnCopyLift_Click);
            btnPasteLift.Click += new EventHandler(btnPasteLift_Click);

            btnCopyMATACT.Click += new EventHandler(btnCopyMATACT_Click);
            btnPasteMATACT.Click += new EventHandler(btnPasteMATACT_Click);

            btnCopyLock.Click += new EventHandler(btnCopyLock_Click);
            btnPasteLock.Click += new EventHandler(btnPasteLock_Click);

            btnInteriorCopyRows.Click += new EventHandler(btnInteriorCopyRows_Click);
            btnInteriorPasteRows.Click += new EventHandler(btnInteriorPasteRows_Click);

            // TextChanged fires on every change to the text, including text set from code such as
            // during binding, not only on user typing.
            txtHandleProfileMacro.TextChanged += new EventHandler(txtHandleProfileMacro_TextChanged);
            // The handle profile section has separate lookup buttons for macro, cut macro and
            // connector material, and the cutting macro button is wired with them.
            txtHandleProfileMacro.Button.Click += new EventHandler(txtHandleProfileMacro_Button_Click);
            txtHandleProfileMacroCut.Button.Click += new EventHandler(txtHandleProfileMacroCut_Button_Click);
            txtHandleProfileMatConnector.Button.Click += new EventHandler(txtHandleProfileConnector_Button_Click);
            txtCuttingMacro.Button.Click += new EventHandler(txtCuttingMacro_Button_Click);

            // The description field is the only plain text box here with a KeyDown handler.
            textMAT_DESC.KeyDown += new KeyEventHandler(textMAT_DESC_KeyDown);

            // Two more lock-related lookup buttons are wired here, apart from the main lock
            // section above.
            txtlLockOppositeLock.Button.Click += new EventHandler(txtlLockOppositeLock_Button_Click);
            txtLockBarMatKey.Button.Click += new EventHandler(txtLockBarMatKey_Button_Click);

            // The interior insert and copy buttons come after the handle and lock lookups and are
            // not grouped with the interior grid.
            btnInteriorInsUp.Click += new System.EventHandler(btnInteriorInsUp_Click);
            btnInteriorInsDown.Click += new System.EventHandler(btnInteriorInsDown_Click);

            btnInteriorCopy.Click += new System.EventHandler(btnInteriorCopy_Click);

            // The layer and group buttons are plain button clicks, not lookup text-box buttons.
            btnMAT_LAYER.Click += new System.EventHandler(btnMAT_LAYER_Click);
            btnMAT_GROUP.Click += new System.EventHandler(btnMAT_GROUP_Click);

            txtMAT_MATHATCH.Button.Click += new EventHandler(txtMAT_MATHATCH_Button_Click);

            txtMAT_MC_MAT_NO_EDGE.Button.Click += new EventHandler(txtMAT_MC_MAT_NO_EDGE_Button_Click);

            // The lock up/down insert buttons are the last subscriptions, wired apart from the
            // other lock events.
            btnLockInsUp.Click += new System.EventHandler(btnLockInsUp_Click);
            btnLockInsDown.Click += new System.EventHandler(btnLockInsDown_Click);
        }

        /// <summary>
        /// Load does nothing unless the form was opened for copying or as a material dialog. In
        /// that case it aligns the binding source and the lookup grid with MatKey, then switches
        /// tab.
        /// </summary>
        private void FormMaterials_Load(object sender, EventArgs e)
        {
            try
            {
                if ((showCopyMaterial == true) || (showDialogMaterial == true))
                {
                    // The key is written into textMAT_KEY first, because the Find call on the next
                    // line reads it back from that text box.
                    this.textMAT_KEY.Text = MatKey;
                    // i counts rows alongside the foreach so the matching row can be addressed by
                    // index for selection and scrolling.
                    int i = 0;
                    // BindingSource.Find returns the index of the first item whose MAT_KEY equals
                    // the trimmed key, and that index becomes the current position.
                    this.mATERIALSBindingSource.Position = this.mATERIALSBindingSource.Find("MAT_KEY", this.textMAT_KEY.Text.Trim());
                    // Rows before the first match are deselected, and the loop stops at the match,
                    // so rows after it keep their selection state. Rows whose MAT_KEY cell is null
                    // are skipped but still counted. For example, with keys A, null, B and MatKey
                    // B, row 0 is deselected, row 1 is skipped, and row 2 is selected and scrolled
                    // to.
                    foreach (DataGridViewRow dr in ucLookup1.dataGridView1.Rows)
                    {
                        if (dr.Cells["MAT_KEY"].Value != null)
                        {
                            if (dr.Cells["MAT_KEY"].Value.ToString() == MatKey)
                            {
                                ucLookup1.dataGridView1.Rows[i].Selected = true;
                                // Setting FirstDisplayedScrollingRowIndex scrolls the grid so the
                                // matching row is the top visible row.
                                ucLookup1.dataGridView1.FirstDisplayedScrollingRowIndex = i;
                                break;
                            }
                            else
                            {
                                ucLookup1.dataGridView1.Rows[i].Selected = false;
                            }
                        }
                        i = i + 1;
                    }
                    // The switch to tab index 1 happens even when no row matched MatKey.
                    this.tabControlMaterials.SelectedIndex = 1;

                }
            }
            catch (System.SystemException exSys)
            {
                // Only exceptions derived from SystemException are caught and shown, and other
                // exception types propagate out of the Load event.
                MessageBoxes.ShowErrorException(exSys);
            }
        }

        /// <summary>
        /// Shown is raised once, the first time the form is displayed, after Load has finished.
        /// </summary>
        private void FormMaterials_Shown(object sender, System.EventArgs e)
        {
            try
            {
                // Focus goes to the lookup grid before the other grids are loaded and before field
                // captions are translated.
                ucLookup1.dataGridView1.Focus();
                LoadOtherGrid();

                // Custom field captions for the materials table are translated on the form and on
                // the lookup grid, with null passed as the third argument.
                LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.TableFieldsMaterials, null, ucLookup1.dataGridView1);
            }
            catch (System.SystemException exSys)
            {
                // Failures in focusing, loading or translation are reported the same way as in
                // Load, so the form still opens.
                MessageBoxes.ShowErrorException(exSys);
            }
        }

    }
}
