using System;
using System.Linq;
using System.Windows.Forms;

namespace MelbeMex
{
    partial class UcLookup
    {
        public void LoadData(VelraLin.LanguageSupport.Languages? lang = null)
        {
            try
            {
                if (looktype != LookupTypes.LookupOrders && looktype != LookupTypes.Orders)
                {
                    lblFilterCode.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookup.txtFilterCode", "Po šifri");
                    lblFilterCode2.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookup.txtFilterCode2", "Po šifri 2");
                    lblFilterDesc2.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookup.txtFilterDesc2", "Po opisu 2/nazivu 2");
                    lblFilterDesc.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookup.txtFilterDesc", "Po opisu/nazivu");
                }

                matElemArtLen = VelraLin.MtConvert.StrToInt(SETTINGS.GetValue("MatElemArtLen")); 

                lblFilterCode2.Visible = looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials || looktype == LookupTypes.Stock;
                txtFilterCode2.Visible = looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials || looktype == LookupTypes.Stock;
                lblMS_SUPP_NR.Visible = looktype == LookupTypes.Materials;
                textBoxMS_SUPP_NR.Visible = looktype == LookupTypes.Materials;
                lblMAT_MANUF_KEY_FILTER.Visible = looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials;
                txtMAT_MANUF_KEY.Visible = looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials;
                lblFilterDesc2.Visible = looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials || looktype == LookupTypes.Workers || looktype == LookupTypes.LookupWorkers;
                txtFilterDesc2.Visible = looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials || looktype == LookupTypes.Workers || looktype == LookupTypes.LookupWorkers;
                if (looktype == LookupTypes.LookupMaterials)
                {
                    SetChbVisible();
                }

                if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders)
                {
                    lblFilterDesc.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                    lblFilterDesc2.Anchor = AnchorStyles.Left | AnchorStyles.Top;

                    lblFilterCust.Visible = true;
                    lblFilterProject.Visible = true;

                    lblFilterCode.Visible = true;
                    lblFilterCode2.Visible = true;
                    lblFilterDesc.Visible = true;
                    lblFilterDesc2.Visible = true;
                    txtFilterProject.Visible = true;
                    txtFilterCust.Visible = true;
                    txtFilterDesc2.Visible = true;
                    txtFilterCode2.Visible = true;

                    //Nastavljanje velikosti in lokacij textbox-ov
                    lblFilterCode.Location = new System.Drawing.Point(Global.DpiRecalc(12), Global.DpiRecalc(20));
                    txtFilterCode.Location = new System.Drawing.Point(Global.DpiRecalc(15), Global.DpiRecalc(37));
                    txtFilterCode.Size = new System.Drawing.Size(Global.DpiRecalc(133), Global.DpiRecalc(20));
                    
                    lblFilterCode2.Location = new System.Drawing.Point(Global.DpiRecalc(177), Global.DpiRecalc(20));
                    txtFilterCode2.Location = new System.Drawing.Point(Global.DpiRecalc(180), Global.DpiRecalc(37));
                    txtFilterCode2.Size = new System.Drawing.Size(Global.DpiRecalc(133), Global.DpiRecalc(20));

                    lblFilterProject.Location = new System.Drawing.Point(Global.DpiRecalc(342), Global.DpiRecalc(20));
                    txtFilterProject.Location = new System.Drawing.Point(Global.DpiRecalc(345), Global.DpiRecalc(37));
                    txtFilterProject.Size = new System.Drawing.Size(Global.DpiRecalc(133), Global.DpiRecalc(20));
                    
                    lblFilterCust.Location = new System.Drawing.Point(Global.DpiRecalc(507), Global.DpiRecalc(20));
                    txtFilterCust.Location = new System.Drawing.Point(Global.DpiRecalc(510), Global.DpiRecalc(37));
                    txtFilterCust.Size = new System.Drawing.Size(Global.DpiRecalc(133), Global.DpiRecalc(20));
                    
                    lblFilterDesc.Location = new System.Drawing.Point(Global.DpiRecalc(672), Global.DpiRecalc(20));
                    txtFilterDesc.Location = new System.Drawing.Point(Global.DpiRecalc(675), Global.DpiRecalc(37));
                    txtFilterDesc.Size = new System.Drawing.Size(Global.DpiRecalc(133), Global.DpiRecalc(20));
                    txtFilterDesc.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                    
                    lblFilterDesc2.Location = new System.Drawing.Point(Global.DpiRecalc(837), Global.DpiRecalc(20));
                    txtFilterDesc2.Location = new System.Drawing.Point(Global.DpiRecalc(840), Global.DpiRecalc(37));
                    txtFilterDesc2.Size = new System.Drawing.Size(Global.DpiRecalc(133), Global.DpiRecalc(20));
                    txtFilterDesc2.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                }
                else
                {
                    txtFilterCode.TabIndex = 1;
                    txtFilterCode2.TabIndex = 2;
                    txtFilterDesc.TabIndex = 3;
                    txtFilterDesc2.TabIndex = 4;
                    if (looktype == LookupTypes.Materials)
                    {
                        lblFilterCode.Location = new System.Drawing.Point(Global.DpiRecalc(12), Global.DpiRecalc(22));
                        txtFilterCode.Location = new System.Drawing.Point(Global.DpiRecalc(15), Global.DpiRecalc(42));

                        lblFilterCode2.Location = new System.Drawing.Point(Global.DpiRecalc(173), Global.DpiRecalc(22));
                        txtFilterCode2.Location = new System.Drawing.Point(Global.DpiRecalc(176), Global.DpiRecalc(42));

                        lblMS_SUPP_NR.Location = new System.Drawing.Point(Global.DpiRecalc(334), Global.DpiRecalc(22));
                        textBoxMS_SUPP_NR.Location = new System.Drawing.Point(Global.DpiRecalc(337), Global.DpiRecalc(42));

                        lblMAT_MANUF_KEY_FILTER.Location = new System.Drawing.Point(Global.DpiRecalc(445), Global.DpiRecalc(22));
                        txtMAT_MANUF_KEY.Location = new System.Drawing.Point(Global.DpiRecalc(448), Global.DpiRecalc(42));

                        lblFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(326), Global.DpiRecalc(22));
                        lblFilterDesc.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        txtFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(323), Global.DpiRecalc(42));
                        txtFilterDesc.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        lblFilterDesc2.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        txtFilterDesc2.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        lblFilterDesc2.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(166), Global.DpiRecalc(22));
                        txtFilterDesc2.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(163), Global.DpiRecalc(42));

                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        lblMAT_MANUF_KEY_FILTER.Location = new System.Drawing.Point(Global.DpiRecalc(445), Global.DpiRecalc(22));
                        txtMAT_MANUF_KEY.Location = new System.Drawing.Point(Global.DpiRecalc(448), txtFilterCode2.Location.Y);
                        lblMAT_MANUF_KEY_FILTER.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMaterials.lblMAT_MANUF_KEY_FILTER", "Proizvajalčeva šifra");

                    }
                    else if (looktype == LookupTypes.Workers || looktype == LookupTypes.LookupWorkers)
                    {
                        lblFilterCode.Location = new System.Drawing.Point(Global.DpiRecalc(12), Global.DpiRecalc(22));
                        txtFilterCode.Location = new System.Drawing.Point(Global.DpiRecalc(15), Global.DpiRecalc(42));
                        lblFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(340), Global.DpiRecalc(22));
                        lblFilterDesc.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        txtFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(340), Global.DpiRecalc(42));
                        txtFilterDesc.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        lblFilterDesc2.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(168), Global.DpiRecalc(22));
                        txtFilterDesc2.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(165), Global.DpiRecalc(42));
                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        lblFilterDesc.Visible = txtFilterDesc.Visible = lblFilterDesc2.Visible = txtFilterDesc2.Visible = true;
                        lblFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(323), Global.DpiRecalc(22));
                        lblFilterDesc.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        txtFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(320), Global.DpiRecalc(42));
                        txtFilterDesc.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        lblFilterDesc2.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        txtFilterDesc2.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        lblFilterDesc2.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(163), Global.DpiRecalc(22));
                        txtFilterDesc2.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(160), Global.DpiRecalc(42));
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        lblFilterDesc.Visible = txtFilterDesc.Visible = lblFilterDesc2.Visible = txtFilterDesc2.Visible = true;
                        lblFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(320), Global.DpiRecalc(22));
                        lblFilterDesc.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        txtFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(320), Global.DpiRecalc(42));
                        txtFilterDesc.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        lblFilterDesc2.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        txtFilterDesc2.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                        lblFilterDesc2.Location = new System.Drawing.Point(txtFilterDesc.Location.X + txtFilterDesc.Width + Global.DpiRecalc(3), Global.DpiRecalc(22));
                        txtFilterDesc2.Location = new System.Drawing.Point(txtFilterDesc.Location.X + txtFilterDesc.Width + Global.DpiRecalc(5), Global.DpiRecalc(42));
                        txtFilterDesc2.Width = txtFilterDesc2.Width - Global.DpiRecalc(7);
                    }
                    else if (looktype != LookupTypes.LookupMaterials && looktype != LookupTypes.LookupOrders && looktype != LookupTypes.Orders)
                    {
                        lblFilterCode.Location = new System.Drawing.Point(Global.DpiRecalc(22), Global.DpiRecalc(22));
                        txtFilterCode.Location = new System.Drawing.Point(Global.DpiRecalc(25), Global.DpiRecalc(42));
                        lblFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(170), Global.DpiRecalc(22));
                        txtFilterDesc.Location = new System.Drawing.Point(groupBox1.Width - Global.DpiRecalc(170), Global.DpiRecalc(42));
                    }
                }
                string cs = Global.DB.ConnectionString;
                if (lang != null)
                {
                    cs = FBconnect.GetNewConnectionString(cs, lang);
                }
                using (FirebirdSql.Data.FirebirdClient.FbConnection dbconn = new FirebirdSql.Data.FirebirdClient.FbConnection(cs))
                {
                    dbconn.Open();
                    FirebirdSql.Data.FirebirdClient.FbCommand qSQL = null;
                    //Materials
                    if (looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials)
                    {
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT  MA_ID, MA_DESC FROM MATART where MA_PAR_ID = -1 order by MA_IDX ASCENDING", dbconn);
                    }
                    //Elements
                    else if (looktype == LookupTypes.Elements || looktype == LookupTypes.LookupElements)
                    {
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT EA_ID AS MA_ID, EA_DESC as MA_DESC FROM ELEMART where EA_PAR_ID = -1 order by EA_IDX ASCENDING", dbconn);
                    }
                    //Orders
                    else if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders || looktype == LookupTypes.PrintOrders)
                    {
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT distinct extract(YEAR from cast(OR_DATE_OFF as date)) as MA_DESC, extract(YEAR from cast(OR_DATE_OFF as date)) as MA_ID FROM ORDERS where OR_DATE_OFF > '01.01.1759' order by OR_DATE_OFF DESC", dbconn);
                    }
                    //Workers
                    else if (looktype == LookupTypes.Workers || looktype == LookupTypes.LookupWorkers)
                    {
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT 0 as MA_ID,  WG_DESC as MA_DESC  FROM  WORKGROUP ORDER BY WG_KEY", dbconn);
                    }
                    //Suppliers
                    else if (looktype == LookupTypes.Suppliers || looktype == LookupTypes.LookupSuppliers)
                    {
                        tabControlFirst.Visible = false;
                        return;
                    }
                    //Customers
                    else if (looktype == LookupTypes.Customers)
                    {
                        tabControlFirst.Visible = false;
                        return;
                    }
                    //Positions
                    else if (looktype == LookupTypes.LookupPositions)
                    {
                        dataGridView1.MultiSelect = true;
                        tabControlFirst.Visible = false;
                        return;
                    }
                    //Activities
                    else if (looktype == LookupTypes.Activities || looktype == LookupTypes.LookupActivities)
                    {
                        tabControlFour.Visible = false;
                        tabControlFive.Visible = false;
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT  AA_ID AS MA_ID, AA_DESC AS MA_DESC FROM ACTART WHERE AA_PAR_ID = -1 ORDER BY AA_IDX ASCENDING", dbconn);
                    }
                    else if (looktype == LookupTypes.LookupCurrency)
                    {
                        tabControlFirst.Visible = false;
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT CUR_KEY as MA_ID, CUR_VAL as MA_DESC FROM CURRENCY ORDER BY CUR_KEY", dbconn);
                        return;
                    }
                    else if (looktype == LookupTypes.LookupUnits)
                    {
                        tabControlFirst.Visible = false;
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT UN_KEY as MA_ID, UN_DESC as MA_DESC FROM UNITS ORDER BY UN_KEY", dbconn);
                        return;
                    }
                    else if (looktype == LookupTypes.Stock)
                    {
                        dataGridView1.ReadOnly = false;

                        TabPage tabPage = new TabPage();
                        tabPage.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.AllStock", "Vse zaloge");
                        tabPage.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.AllStock", "Vse zaloge");
                        tabPage.Name = "AllStock";
                        tabControlFirst.Controls.Add(tabPage);

                        tabPage = new TabPage();
                        tabPage.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.PozStock", "Pozitivne količine");
                        tabPage.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.PozStock", "Pozitivne količine");

                        tabPage.Name = "PozStock";
                        tabControlFirst.Controls.Add(tabPage);

                        tabPage = new TabPage();
                        tabPage.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.NegStock", "Negativne količine");
                        tabPage.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.NegStock", "Negativne količine");
                        tabPage.Name = "NegStock";
                        tabControlFirst.Controls.Add(tabPage);

                        tabPage = new TabPage();
                        tabPage.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.RequierdMinStock", "Potrebne minimalne zaloge");
                        tabPage.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.RequierdMinStock", "Potrebne minimalne zaloge");
                        tabPage.Name = "RequierdMinStock";
                        tabControlFirst.Controls.Add(tabPage);
                        
                        tabPage = new TabPage();
                        tabPage.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.MinStock", "Prekoračene minimalne zaloge");
                        tabPage.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMatStock.MinStock", "Prekoračene minimalne zaloge");
                        tabPage.Name = "MinStock";
                        tabControlFirst.Controls.Add(tabPage);

                        tabControlFirst.Controls.RemoveAt(0);
                        return;
                    }
                    else if (looktype == LookupTypes.LookupPostCode)
                    {
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT PN_POST as MA_ID,PN_TOWN as MA_DESC FROM POSTNUMBERS ORDER BY PN_POST", dbconn);
                        tabControlFirst.Visible = false;
                        return;
                    }
                    else if (looktype == LookupTypes.LookupCountryCode)
                    {
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT CCD_COUNTRY_K as MA_ID, CCD_COUNTRY as MA_DESC FROM COUNTRYCODES ORDER BY CCD_COUNTRY_K", dbconn);
                        tabControlFirst.Visible = false;
                        return;

                    }
                    //Lists
                    else if ((looktype == LookupTypes.Lists || looktype == LookupTypes.LookupLists))
                    {
                        tableLayoutPanel1.Controls.Remove(groupBox1);
                        tableLayoutPanel1.RowStyles[0].Height = 0f;
                        dataGridView1.Location = new System.Drawing.Point(0, 0);

                        for (int StartItnd = tabControlFirst.TabCount - 1; StartItnd >= 1; StartItnd--)
                        {
                            tabControlFirst.TabPages.RemoveAt(StartItnd);
                        }
                        if (looktype == LookupTypes.LookupLists)
                        {
                            tabControlFirst.Selected -= tabControlFirst_Selected;
                            tabControlFirst.TabPages.Clear();
                            string tabPageName = InputBoxListType.GetDescription(ReportTypes.WorkshopReport);


                            TabPage tabPage = new TabPage();
                            tabPage.Text = tabPageName;
                            tabPage.ToolTipText = tabPageName;
                            tabPage.Name = Convert.ToString(1);
                            tabControlFirst.Controls.Add(tabPage);
                            tabControlFirst.Selected += tabControlFirst_Selected;
                            Filter1.MATART = 1;
                            return;
                        }
                        if (Global.Params.InMegaCAD)
                        {
                            foreach (ReportTypes value in Enum.GetValues(typeof(ReportTypes)))
                            {
                                if ((int)value != 0 && value != ReportTypes.WorkshopReport && value != ReportTypes.OrdersReport && value != ReportTypes.MaterialsReport && value != ReportTypes.CustomersReport && value != ReportTypes.SuppliersReport && value != ReportTypes.ElementsReport)
                                {
                                    continue;
                                }
                                string tabPageName = InputBoxListType.GetDescription(value);


                                TabPage tabPage = new TabPage();
                                tabPage.Text = tabPageName;
                                tabPage.ToolTipText = tabPageName;
                                tabPage.Name = Convert.ToString((int)value);
                                tabControlFirst.Controls.Add(tabPage);
                            }
                        }
                        else
                        {
                            foreach (ReportTypes value in Enum.GetValues(typeof(ReportTypes)))
                            {
                                string tabPageName = InputBoxListType.GetDescription(value);

                                TabPage tabPage = new TabPage();
                                tabPage.Text = tabPageName;
                                tabPage.ToolTipText = tabPageName;
                                tabPage.Name = Convert.ToString((int)value);
                                tabControlFirst.Controls.Add(tabPage);
                            }
                        }
                        return;
                    }
                    else if (looktype == LookupTypes.LookupMatSupp)
                    {
                        tabControlFirst.Visible = false;
                        return;
                    }
                    else if ((looktype == LookupTypes.Exports || looktype == LookupTypes.LookupExports))
                    {
                        tableLayoutPanel1.Controls.Remove(groupBox1);
                        tableLayoutPanel1.RowStyles[0].Height = 0f;
                        dataGridView1.Location = new System.Drawing.Point(0, 0);
                        tabControlFirst.Visible = false;
                        return;
                    }
                    else if ((looktype == LookupTypes.LookupCnc))
                    {
                        tableLayoutPanel1.Controls.Remove(groupBox1);
                        tableLayoutPanel1.RowStyles[0].Height = 0f;
                        dataGridView1.Location = new System.Drawing.Point(0, 0);
                        tabControlFirst.Visible = false;
                        return;
                    }
                    else if ((looktype == LookupTypes.LookupSupplierPrice))
                    {
                        lblFilterCode.Visible = false;
                        txtFilterCode.Visible = false;
                        tabControlFirst.Visible = false;
                        return;
                    }
                    else if ((looktype == LookupTypes.LookupProjects))
                    {
                        qSQL = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT DISTINCT EXTRACT(YEAR FROM CAST(PR_DATE as date)) as MA_DESC, EXTRACT(YEAR FROM CAST(PR_DATE as date)) as MA_ID FROM PROJECTS ORDER BY PR_DATE DESC", dbconn);
                    }
                    else if ((looktype == LookupTypes.LookupDecor))
                    {
                        lblFilterCode.Visible = false;
                        txtFilterCode.Visible = false;
                        lblFilterDesc.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookup.FindDecore", "Iskanje dekorja");
                        tabControlFirst.Visible = false;
                        return;
                    }

                    FirebirdSql.Data.FirebirdClient.FbDataReader r = qSQL.ExecuteReader();
                    string UpGroup = "";
                    int i = 0;
                    while (r.Read())
                    {
                        TabPage tabPage = AddTabPageString(r, ref UpGroup);
                        tabControlFirst.Controls.Add(tabPage);
                        UpGroup = "";
                        i++;
                    }
                    r.Close();
                    dbconn.Dispose();
                }
                dataGridView1.Focus();
                if (LookUpSettings != null)
                {
                    int MA_ID = 0;
                    if (LookUpSettings.ToString() == "textEL_MAT1_KEY" || LookUpSettings.ToString() == "textEL_MAT2_KEY" || LookUpSettings.ToString() == "textOE_MAT1_KEY" || LookUpSettings.ToString() == "textOE_MAT2_KEY" || LookUpSettings.ToString().Contains("textMatOne_key") || LookUpSettings.ToString().Contains("textMatTwo_key"))
                    {
                        MA_ID = SETTINGS.GetDefaultMatArtID("DefMatArtGR");
                    }
                    else if (LookUpSettings.ToString() == "textEL_EF_MAT" || LookUpSettings.ToString() == "textEL_EB_MAT" || LookUpSettings.ToString() == "textEL_EL_MAT" || LookUpSettings.ToString() == "textEL_ER_MAT" || LookUpSettings.ToString() == "textOE_EF_MAT" || LookUpSettings.ToString() == "textOE_EB_MAT" || LookUpSettings.ToString() == "textOE_EL_MAT" || LookUpSettings.ToString() == "textOE_ER_MAT" || (LookUpSettings.ToString().Contains("textEFmat") || LookUpSettings.ToString().Contains("textEBmat") || LookUpSettings.ToString().Contains("textELmat") || LookUpSettings.ToString().Contains("textERmat")))
                    {
                        MA_ID = SETTINGS.GetDefaultMatArtID("DefMatArtKA");
                    }
                    else if (LookUpSettings.ToString() == "textEL_SUR_F" || LookUpSettings.ToString() == "textEL_SUR_B" || LookUpSettings.ToString() == "textEL_SUR_F2" || LookUpSettings.ToString() == "textEL_SUR_B2" || LookUpSettings.ToString() == "textOE_SUR_F" || LookUpSettings.ToString() == "textOE_SUR_B" || LookUpSettings.ToString() == "textOE_SUR_F2" || LookUpSettings.ToString() == "textOE_SUR_B2" || (LookUpSettings.ToString().Contains("textSFmat") || LookUpSettings.ToString().Contains("textSBmat")))
                    {
                        MA_ID = SETTINGS.GetDefaultMatArtID("DefMatArtOV");
                    }
                    else if (LookUpSettings.ToString() == "textEL_VAR_F" || LookUpSettings.ToString() == "textEL_VAR_B" || LookUpSettings.ToString() == "textOE_VAR_F" || LookUpSettings.ToString() == "textOE_VAR_B" || (LookUpSettings.ToString().Contains("textVFmat") || LookUpSettings.ToString().Contains("textVBmat")))
                    {
                        MA_ID = SETTINGS.GetDefaultMatArtID("DefMatArtLV");
                    }
                    else if (LookUpSettings.ToString() == "EEM_MAT_KEY" || LookUpSettings.ToString() == "OEEM_MAT_KEY")
                    {
                        MA_ID = SETTINGS.GetDefaultMatArtID("DefMatArtSO");
                    }

                    if (MA_ID != 0)
                    {
                        tabControlFirst.SelectedTab = tabControlFirst.TabPages.OfType<TabPage>().FirstOrDefault(tp => tp.Name == MA_ID.ToString());
                    }
                }
                if (looktype == LookupTypes.LookupMaterials)
                {

                    chbLevel1.CheckedChanged -= chbLevel1_CheckedChanged;
                    chbLevel2.CheckedChanged -= chbLevel2_CheckedChanged;
                    chbLevel3.CheckedChanged -= chbLevel3_CheckedChanged;
                    chbTemporay.CheckedChanged -= chbTemporay_CheckedChanged;
                    cmbEditMaterial.SelectedValueChanged -= cmbEditMaterial_SelectedValueChanged;

                    Settings = (VelraLin.SettingsUcLookup)VelraLin.XmlSettings.ReadFromXmlFile(System.IO.Path.Combine(Global.Params.IniPath, "SettingsUcLookupMaterials.xml"), typeof(VelraLin.SettingsUcLookup));

                    if (Settings == null)
                    {
                        Settings = new VelraLin.SettingsUcLookup();
                    }
                    chbTemporay.DataBindings.Add("Checked", Settings, "Temporary", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
                    chbLevel1.DataBindings.Add("Checked", Settings, "Level1", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
                    chbLevel2.DataBindings.Add("Checked", Settings, "Level2", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
                    chbLevel3.DataBindings.Add("Checked", Settings, "Level3", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
                    cmbEditMaterial.SelectedValue = Settings.EditMaterial;

                    chbLevel1.CheckedChanged += chbLevel1_CheckedChanged;
                    chbLevel2.CheckedChanged += chbLevel2_CheckedChanged;
                    chbLevel3.CheckedChanged += chbLevel3_CheckedChanged;
                    chbTemporay.CheckedChanged += chbTemporay_CheckedChanged;
                    cmbEditMaterial.SelectedValueChanged += cmbEditMaterial_SelectedValueChanged;


                    FillTextSearchLookUpMaterials();
                    string textMenu = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookup.chbTemporayContexMenu", "Ponastavi začasne materiale");
                    ContextMenu cm = new ContextMenu();
                    cm.MenuItems.Add(textMenu, new EventHandler(chbTemporay_MouseClick1));
                    chbTemporay.ContextMenu = cm;
                }
                if (looktype == LookupTypes.LookupOrders)
                {
                    if (tabControlFirst.TabCount > 1)
                    {
                        tabControlFirst.SelectedIndex = 1;
                        Orders.Year = tabControlFirst.SelectedTab.Text;
                        FormLookup frmLookup = this.ParentForm as FormLookup;
                        frmLookup.LoadOrders(Orders.Year, Orders.Year, true);
                    }
                }
            }
            catch (SystemException ex)
            {
                Logger.Error(ex.Message.ToString(), "LoadData");
                MessageBox.Show(ex.Message.ToString());
            }

        }
    }
}
