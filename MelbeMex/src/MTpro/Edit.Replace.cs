namespace MTpro
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using ElvoRix;
    using ElvoRix.MTpro;
    using AlsaZo;
    using VelraLin;
    using MelbeMex;
    using VelraLin.LanguageSupport;

    /// <summary>
    /// The main class for MTpro edit. Holds action definitions.
    /// </summary>
    public static partial class Edit
    {


        /// <summary>
        /// Lets the user replace the materials of one kind of hole across macros. The runtime type
        /// of the argument picks the kind. The argument is also passed to GetHoles to collect the
        /// matching holes. Their distinct materials go into an identity map that
        /// FormReplaceMatHoles edits. Each collected hole is then rewritten through that map, and
        /// every macro in the list is redrawn.
        /// </summary>
        public static void ReplaceHolesMaterial( HoleNode type )
        {
            // Declared outside the using block so the chosen macro list outlives the scope dialog.
            MTproMacroList mtpmcl = null;
            using( var dialog = new CustomMessageBox( CustomMessageBoxTypes.TwoButtons ) )
            {
                dialog.Message = LangSupp.MTpro.LoadString("Msg.HowManyMaterials", "Koliko materialov želite zamenjati?");
                dialog.Btn1Text = LangSupp.MTpro.LoadString("Msg.All", "Vse");//"All"
                dialog.Btn1Tag = ButtonActions.All;
                dialog.Btn2Text = LangSupp.MTpro.LoadString("Msg.Board", "Na omari");// "One board";
                dialog.Btn2Tag = ButtonActions.One;
                // Cancel ends the method before anything is collected or changed.
                if( dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                // Any button other than All, including One, limits the work to the macro returned
                // by ClickMacro.
                if( dialog.ButtonAction == ButtonActions.All )
                {
                    mtpmcl = new MTproMacroList( true, true, false );
                }
                else
                {
                    mtpmcl = new MTproMacroList( MTproMacro.ClickMacro() );
                }
                // An empty macro list returns here, before any hole lists are built.
                if( mtpmcl.Count == 0 )
                {
                    return;
                }
            }

            // Only the list that matches the runtime type of the argument is filled; the others
            // stay empty. The write-back after the dialog walks the same list, so exactly the
            // holes collected here are changed.
            List<MTHandle> MtHandles = new List<MTHandle>();
            List<MTconnHinge> MtHinges = new List<MTconnHinge>();
            List<MTconnConnector> MtConns = new List<MTconnConnector>();
            List<MTLeg> MtLegs = new List<MTLeg>();
            List<MTLift> MtLifts = new List<MTLift>();

            // This is rebuilt from the whole accumulated hole list on every macro pass, so after
            // the loop it holds the distinct materials of all macros. For example, if macro A has
            // handles M1 and M2 and macro B has M2 and M3, it reads [M1, M2] after A and [M1, M2,
            // M3] after B.
            List<string> materials = new List<string>();

            // Stays None when the argument matches none of the five branches. The map is then
            // empty, and the method stops at the no-material message.
            DrillTypes dType = DrillTypes.None;

            foreach( MTproMacro mac in mtpmcl )
            {
                if( type is MTHandle )
                {
                    MtHandles.AddRange( mac.NodeData.GetHoles( type ).Select( n => n as MTHandle ).ToList() );
                    materials = MtHandles.Select( hole => hole.Mat.Value ).Distinct().ToList();
                    dType = DrillTypes.Handle;
                }
                else if( type is MTconnHinge )
                {
                    MtHinges.AddRange( mac.NodeData.GetHoles( type ).Select( n => n as MTconnHinge ).ToList() );
                    materials = MtHinges.Select( hole => hole.Mat.Value ).Distinct().ToList();
                    dType = DrillTypes.Hinge;
                }
                else if( type is MTconnConnector )
                {
                    MtConns.AddRange( mac.NodeData.GetHoles( type ).Select( n => n as MTconnConnector ).ToList() );
                    materials = MtConns.Select( hole => hole.Mat.Value ).Distinct().ToList();
                    dType = DrillTypes.Connector;
                }
                else if( type is MTLeg )
                {
                    MtLegs.AddRange( mac.NodeData.GetHoles( type ).Select( n => n as MTLeg ).ToList() );
                    materials = MtLegs.Select( hole => hole.Mat.Value ).Distinct().ToList();
                    // Legs carry a second material in MatAddOn, and both sets go into one list. A
                    // material used both as Mat and as MatAddOn is kept only once, so each key
                    // goes into MatRetDictionary a single time.
                    materials = materials.Union( MtLegs.Select( hole => hole.MatAddOn.Value ) ).ToList();
                    // A leg without an add-on material would otherwise add an empty key. Only the
                    // leg branch strips empty strings.
                    materials.RemoveAll( str => string.IsNullOrEmpty( str ) );
                    dType = DrillTypes.Leg;
                }
                else if( type is MTLift )
                {
                    MtLifts.AddRange( mac.NodeData.GetHoles( type ).Select( n => n as MTLift ).ToList() );
                    materials = MtLifts.Select( hole => hole.Mat.Value ).Distinct().ToList();
                    dType = DrillTypes.Lift;
                }
            }

            // Each material starts mapped to itself. After the dialog closes, the code reads this
            // same dictionary to find which keys now map to a different material.
            Dictionary<string, string> MatRetDictionary = new Dictionary<string, string>();
            foreach( string material in materials )
            {
                // Add throws on a duplicate key. The distinct or union step above ensures each
                // material is added once.
                MatRetDictionary.Add( material, material );
            }

            // No collected hole had a material, so the user is told and nothing else happens.
            if( MatRetDictionary.Count == 0 )
            {
                MessageBox.Show( LangSupp.MTpro.LoadString( "Msg.NoMatHoleToExchange", "Ni nobenega materiala želenega tipa izvrtine." ) );
                return;
            }

            using( FormReplaceMatHoles dialog = new FormReplaceMatHoles() )
            {
                dialog.Dictionary = MatRetDictionary;
                // Filter is reset first so that only the drill-type condition below applies. The
                // integer value of the drill type enum goes into the MAT_DRILL condition.
                dialog.Filter = string.Empty;

                if( dType != DrillTypes.None )
                {
                    dialog.Filter = "MAT_DRILL=" + ( (int)dType ).ToString();
                }

                if( dType == DrillTypes.Connector )
                {
                    // Connectors may also be picked from dowel materials or from materials
                    // whose MAT_W_UN is 'CON'.
                    dialog.Filter += " OR MAT_DRILL=" + ( (int)DrillTypes.Dowel ).ToString() + " OR MAT_W_UN='CON'";
                }
                // Cancel leaves every hole untouched and skips the redraw and Savecount.
                if( dialog.ShowDialog() == DialogResult.Cancel )
                {
                    return;
                }

                // If every key still maps to itself, nothing was replaced. For example, with 3
                // materials and one changed, the count is 2, not 3, so the write-back runs. With
                // none changed, the count is 3 and the method returns without redrawing.
                if (MatRetDictionary.Count(d => d.Key == d.Value) == materials.Count)
                {
                    return;
                }

                // Each hole looks up its current material as a key. Every collected hole
                // contributed its material to the map, so the lookup finds an entry.
                if ( type is MTHandle )
                {
                    foreach( MTHandle hole in MtHandles )
                    {
                        hole.Mat.Value = MatRetDictionary[hole.Mat.Value];
                    }
                }
                else if( type is MTconnHinge )
                {
                    foreach( MTconnHinge hole in MtHinges )
                    {
                        hole.Mat.Value = MatRetDictionary[hole.Mat.Value];
                    }
                }
                else if( type is MTconnConnector )
                {
                    foreach( MTconnConnector hole in MtConns )
                    {
                        hole.Mat.Value = MatRetDictionary[hole.Mat.Value];
                    }
                }
                else if( type is MTLeg )
                {
                    foreach( MTLeg hole in MtLegs )
                    {
                        hole.Mat.Value = MatRetDictionary[hole.Mat.Value];
                        // Hig is taken from the height of the new leg material, loaded by key.
                        hole.Parameters["Hig"].Value = new MelbeMex.MaterialLeg(
                            hole.Mat.Value, null, null, 0 ).Height;
                        // When an add-on material exists, it is remapped too. Its height then
                        // overwrites Hig, so the add-on decides the final height.
                        if( !string.IsNullOrEmpty( hole.MatAddOn.StringValue ) )
                        {
                            hole.MatAddOn.Value = MatRetDictionary[hole.MatAddOn.Value];
                            hole.Parameters["Hig"].Value = new MelbeMex.MaterialLeg(
                                hole.MatAddOn.Value, null, null, 0 ).Height;
                        }
                    }
                }
                else if( type is MTLift )
                {
                    foreach( MTLift hole in MtLifts )
                    {
                        hole.Mat.Value = MatRetDictionary[hole.Mat.Value];
                    }
                }
            }

            // Every macro in the list is redrawn, including macros with no matching holes, before
            // the save counter is bumped and the completion message is shown.
            foreach( MTproMacro mac in mtpmcl )
            {
                mac.Redraw(false);
            }

            Megacad.Savecount();
            MessageBox.Show( LangSupp.MTpro.LoadString( "Msg.EndReplecement", "Zamenjava je končana!" ) );//"Zamenjava je končana!"
        }

        /// <summary>
        /// Replaces drawer components in three scopes: all macros, the clicked macro, or one
        /// clicked drawer. Each drawer whose material the user remaps is rebuilt from the mtsx
        /// template of the new material. Free parameters and position formulas are carried over
        /// from the old drawer, the old drawer's entities and node are deleted, and the new node is
        /// appended under the same parent.
        /// </summary>
        public static void ReplaceDrawers()
        {
            MTproMacroList mtpmcl = null;
            MTproMacro clickMac = null;
            List<string> materials = new List<string>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            using (CustomMessageBox dialog = new CustomMessageBox(CustomMessageBoxTypes.ThreeButtons))
            {
                dialog.Message = LangSupp.MTpro.LoadString("Msg.Predali", "Koliko vodil predalov želite zamenjati?");
                dialog.Btn1Text = LangSupp.MTpro.LoadString("Msg.All", "Vse");
                dialog.Btn1Tag = ButtonActions.All;
                dialog.Btn2Text = LangSupp.MTpro.LoadString("Msg.Board", "Na omari");
                dialog.Btn2Tag = ButtonActions.One;
                dialog.Btn3Text = LangSupp.MTpro.LoadString("Msg.Individually", "Posamezno");
                dialog.Btn3Tag = ButtonActions.Selected;
                if( dialog.ShowDialog() == DialogResult.Cancel )
                {
                    return;
                }

                if (dialog.ButtonAction == ButtonActions.All)
                {
                    mtpmcl = new MTproMacroList(true, true, false);
                }
                else if (dialog.ButtonAction == ButtonActions.One)
                {
                    mtpmcl = new MTproMacroList(MTproMacro.ClickMacro());
                }
                else if (dialog.ButtonAction == ButtonActions.Selected)
                {
                    // The individual scope needs a clicked entity, and a null result ends the
                    // method.
                    clickMac = MTproMacro.ClickEntity();
                    if (clickMac == null)
                    {
                        return;
                    }
                    mtpmcl = new MTproMacroList(clickMac);
                }
                else
                {
                    // Any other button action ends the method without changes.
                    return;
                }
                if (mtpmcl.Count == 0)
                {
                    return;
                }
                if (dialog.ButtonAction == ButtonActions.Selected)
                {
                    // The drawer parent of the static SelectedNode must be a DrawerComplexNode, or
                    // the method returns. DrawersList is then replaced by a one-item list, so the
                    // replace loop below touches only this drawer.
                    if (!((MTproMacro.SelectedNode.GetDrawerParent() is DrawerComplexNode selected)))
                    {
                        return;
                    }
                    clickMac.DrawersList = new List<NodeObject>();
                    clickMac.DrawersList.Add(selected);
                    materials.Add(selected.MatV.Value);
                }
                else
                {
                    foreach (MTproMacro mac in mtpmcl)
                    {
                        // Called before DrawersList is read for this macro.
                        mac.PrepareForExChangeDrawers();

                        foreach (NodeObject drawer in mac.DrawersList)
                        {
                            // Each drawer is cast to DrawerComplexNode to read its material key.
                            materials.Add((drawer as DrawerComplexNode).MatV.Value);
                        }
                        // Rebuilt after each macro, so the final list is distinct across all
                        // macros.
                        materials = materials.Select(matDrive => matDrive).Distinct().ToList();
                    }
                }
                // Identity map. The replace loop uses it both to find the new material and to skip
                // drawers whose entry is unchanged.
                foreach (string material in materials)
                {
                    dictionary.Add(material, material);
                }
            }

            using( FormReplaceMatHoles dialog = new FormReplaceMatHoles() )
            {
                dialog.Dictionary = dictionary;
                dialog.Filter = string.Empty;
                // Here a full query is supplied instead of a Filter. It limits the choices to
                // drawer-type materials joined with their hole records. The $XXX$ placeholder is
                // passed on in the text as written.
                dialog.SelectSQL = "SELECT * FROM MATERIALS JOIN MATHOLES " +
                            " ON MAT_KEY = MH_MAT_KEY " +
                            " LEFT JOIN IMAGES " +
                            " ON MAT_IMAGE_ID = IMG_ID WHERE MH_HOLE_TYPE = 4 AND " +
                            "(MH_INT1 = $XXX$) AND " +
                            "MAT_DRILL=" + ( (int)DrillTypes.Drawer ).ToString() +
                            " ORDER BY MAT_KEY;";
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                // No key was remapped, so no drawer is rebuilt and Savecount is not called.
                if (dictionary.Count(d => d.Key == d.Value) == materials.Count)
                {
                    return;
                }
            }

            foreach (MTproMacro mac in mtpmcl)
            {
                foreach (DrawerComplexNode drawercm in mac.DrawersList)
                {
                    string matV = drawercm.MatV.Value;

                    // A drawer whose material is unchanged keeps its node and entities.
                    if( matV == dictionary[matV] )
                    {
                        continue;
                    }

                    matV = dictionary[matV];
                    // Loads the new material to get its template element name and parameter list.
                    MaterialDrawer mat = new MaterialDrawer( matV, null, null, 0);
                    string source = Path.Combine(MelbeMex.Global.Params.MtsxPath, mat.MtsxElement );
                    // The extension is forced to mtsx. For example, an element named Slide
                    // resolves to Slide.mtsx in MtsxPath, and any other extension it had is
                    // replaced.
                    source = Path.ChangeExtension( source, "mtsx" );
                    Mtsx mtsx = null;
                    mtsx = Mtsx.Create( source );
                    // If no template can be created, this drawer is skipped and keeps its old
                    // material.
                    if( mtsx == null )
                    {
                        continue;
                    }

                    // Material parameters with a non-blank name that the template also has
                    // overwrite the template. Both Value and Formula are set, and the formula is
                    // formatted from the value.
                    foreach( MtsxParam param in mat.MtsxParameters )
                    {
                        if( !string.IsNullOrWhiteSpace( param.Name ) && mtsx.NodeData.Parameters.Contains( param.Name ) )
                        {
                            mtsx.NodeData.Parameters[param.Name].Value = param.Value;
                            mtsx.NodeData.Parameters[param.Name].Formula = MtConvert.FormatUni(param.Value);
                        }
                    }

                    // Only old-drawer parameters without a formula are copied, as plain values.
                    // MatV is skipped because it holds the old material, and the new material is
                    // set explicitly below. The null check skips names the template lacks.
                    foreach( Parameter param in drawercm.Parameters.Where( p => string.IsNullOrEmpty( p.Formula ) ).ToList() )
                    {
                        if( param.Name == "MatV" )
                        {
                            continue;
                        }
                        Parameter newParam = mtsx.NodeData.Parameters[param.Name];
                        if( newParam != null )
                        {
                            newParam.Value = param.Value;
                        }
                    }
                    // The template node is cloned rather than inserted. MatV gets the new key, and
                    // position, size, Info and OfLon formulas come from the old drawer, so the new
                    // drawer is laid out like the old one.
                    NodeObject newDrawerNO = mtsx.NodeData.Clone();
                    ( newDrawerNO as DrawerComplexNode ).MatV.Value = matV;
                    ( newDrawerNO as DrawerComplexNode ).X.Formula = drawercm.X.Formula;
                    ( newDrawerNO as DrawerComplexNode ).Y.Formula = drawercm.Y.Formula;
                    ( newDrawerNO as DrawerComplexNode ).Z.Formula = drawercm.Z.Formula;
                    ( newDrawerNO as DrawerComplexNode ).W.Formula = drawercm.W.Formula;
                    ( newDrawerNO as DrawerComplexNode ).D.Formula = drawercm.D.Formula;
                    ( newDrawerNO as DrawerComplexNode ).H.Formula = drawercm.H.Formula;
                    ( newDrawerNO as DrawerComplexNode ).Info.Formula = drawercm.Info.Formula;
                    ( newDrawerNO as DrawerComplexNode ).OfLon.Formula = drawercm.OfLon.Formula;

                    // The old drawer's entity ids are gathered first and deleted one by one, then
                    // its node is removed from the tree, before the clone is added to the old
                    // parent and appended to the macro.
                    List<uint> delEnts = new List<uint>();
                    mac.ListDelete( drawercm, delEnts );
                    delEnts.ForEach( e => mac.DeleteEnties( e ) );

                    drawercm.Remove( true );

                    mac.Append( drawercm.Parent.Nodes.Add( newDrawerNO, false ), null, false, false );

                    // Embedded data is saved after each replaced drawer.
                    mac.SaveEmbededData();
                }
            }
            // Called once after all macros, even if every drawer was skipped. No completion
            // message is shown here.
            Megacad.Savecount();
        }

        /// <summary>
        /// Replaces handle-profile materials in all macros or the clicked one. The profile nodes of
        /// each macro are collected and their distinct materials are remapped in
        /// FormReplaceMatHoles. Each profile is then rebuilt from the outline files of its
        /// material, its element infos are updated, and each macro that had profiles is fully
        /// redrawn.
        /// </summary>
        public static void ReplaceHandleProfiles()
        {
            MTproMacroList mtpmcl = null;
            using( CustomMessageBox dialog = new CustomMessageBox( CustomMessageBoxTypes.TwoButtons ) )
            {
                dialog.Message = LangSupp.MTpro.LoadString("Msg.HandleProfiles", "Koliko ročajev želite zamenjati?");
                dialog.Btn1Text = LangSupp.MTpro.LoadString("Msg.All", "Vse");
                dialog.Btn1Tag = ButtonActions.All;
                dialog.Btn2Text = LangSupp.MTpro.LoadString("Msg.Board", "Na omari");
                dialog.Btn2Tag = ButtonActions.One;
                if( dialog.ShowDialog() == DialogResult.Cancel )
                {
                    return;
                }

                if( dialog.ButtonAction == ButtonActions.All )
                {
                    mtpmcl = new MTproMacroList( true, true, false );
                }
                else
                {
                    mtpmcl = new MTproMacroList( MTproMacro.ClickMacro() );
                }
                if( mtpmcl.Count == 0 )
                {
                    return;
                }
            }

            List<string> materials = new List<string>();
            // Pairs each macro with its profile nodes, so the write-back visits the same nodes
            // without querying them again.
            List<Tuple<MTproMacro,List<ElementNode>>> macNodes = new List<Tuple<MTproMacro, List<ElementNode>>>();
            foreach( MTproMacro mac in mtpmcl )
            {
                List<ElementNode> nodes = new List<ElementNode>();
                nodes = mac.NodeData.GetElements( MelbeMex.ElementTypes.HandleProfile );
                foreach( ElementNode node in nodes )
                {
                    // Each handle-profile element is treated as a ProfilNode, keyed by the string
                    // value of Mat.
                    materials.Add( ( node as ProfilNode ).Mat.StringValue );
                }
                macNodes.Add( new Tuple<MTproMacro, List<ElementNode>>( mac, nodes ) );
            }

            // With no profiles found, the method returns silently, unlike the hole replacement,
            // which shows a message.
            if( materials.Count == 0 )
            {
                return;
            }
            materials = materials.Select( matHP => matHP ).Distinct().ToList();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach( string material in materials )
            {
                dictionary.Add( material, material );
            }
            using( FormReplaceMatHoles dialog = new FormReplaceMatHoles() )
            {
                dialog.Dictionary = dictionary;
                dialog.Filter = string.Empty;
                // The base material query is extended with a handle-profile drill-type condition
                // and the $YYY$ and $ZZZ$ placeholders as written, then ordered by key.
                dialog.SelectSQL = FormLookup.SelectMaterialsWithHoles;
                dialog.SelectSQL += "WHERE MAT_DRILL=" + ( (int)DrillTypes.HandleProfile ).ToString() +
             " AND MH_HOLE_TYPE = 1 AND " +
             "       MH_INT1=$YYY$ AND " +
             "       MH_INT2=$ZZZ$";
                dialog.SelectSQL += " ORDER BY MAT_KEY";
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                // Nothing remapped means no profile, element info or redraw is touched.
                if( dictionary.Count( d=> d.Key == d.Value) == materials.Count)
                {
                    return;
                }
            }

            // The element info table is loaded once and reused for every profile of every macro.
            EInfoList dt = new ElvoRix.EInfoList(null, EInfoListTypes.Table);
            dt.GetElemInfoList();

            foreach( Tuple<MTproMacro, List<ElementNode>> t in macNodes )
            {
                MTproMacro mac = t.Item1;
                List<ElementNode> nodes = t.Item2;

                foreach( ProfilNode pn in nodes )
                {
                    // Every profile is rewritten here, including those whose material maps to
                    // itself. Nothing is skipped, unlike in the drawer replacement.
                    string matKey = pn.Mat.StringValue;

                    matKey = dictionary[matKey];
                    
                    MaterialHandleProfile mtHP = new MaterialHandleProfile( matKey, null, null, 0 );
                    // Mat takes the key of the loaded material in both Formula and Value.
                    pn.Mat.Formula = mtHP.Key;
                    pn.Mat.Value = mtHP.Key;

                    string source = mtHP.Macro;
                    source = Path.Combine( MelbeMex.Global.Params.MacPath, source );
                    AlsaZo.CMegaPolyLine dxf = Macro.GetPolylineFromMacFile(source);

                    // When the outline file of the material yields a polyline, the profile is
                    // activated and takes its points. Otherwise its points are cleared and Act is
                    // set to 0.
                    if( dxf != null )
                    {
                        pn.Act.Value = 1.0;
                        pn.Ppt.FromArray( dxf.ppt );
                        pn.SetWT();
                    }
                    else
                    {
                        pn.Ppt.Value = "";
                        pn.Act.Value = 0.0;
                    }
                    // Element infos matching this macro name, element and Eid get the new material
                    // key and push the change.
                    foreach( EInfo ei in dt.GetEinfosIID( mac.NodeData.Name, pn.Elem.StringValue, pn.Eid ) )
                    {
                        ei.Mat1key = mtHP.Key;
                        ei.ExChangeInfo();
                    }

                    string sourceCut = mtHP.MacroCut;
                    sourceCut = Path.Combine( MelbeMex.Global.Params.MacPath, sourceCut );
                    AlsaZo.CMegaPolyLine dxfCut = Macro.GetPolylineFromMacFile( sourceCut );
                    if( dxfCut != null )
                    {
                        // The cut outline is applied to the node at index 1 among the children of
                        // the profile's grandparent. If the cut file yields no polyline, that body
                        // is left as it was.
                        ProfilNode body = pn.Parent.Parent.Nodes[1] as ProfilNode;
                        body.Ppt.FromArray( dxfCut.ppt );
                        body.SetWT();
                    }
                }
                // Only macros that actually had handle profiles get the full redraw.
                if( nodes.Count > 0 )
                {
                    mac.RedrawFull();
                }
            }
            Megacad.Savecount();
            MessageBox.Show( LangSupp.MTpro.LoadString( "Msg.EndReplecement", "Zamenjava je končana!" ) );//"Zamenjava je končana!"
        }

        #region MTproFunc - Edit Element

        /// <summary>
        /// Method for editing an element of MTproMacroobject (MTproJoblist).
        /// </summary>
        private static void EditElementFunc()
        {
            // The entity filter uses the cuboid type flag, so clicks are looked up as cuboid macro
            // entities.
            MtEntity mte = new MtEntity( MegaTypeFlags.MEGAMTCUBOID );

            // One edit form is reused for every click in the loop.
            using (FormEditElement fee = new FormEditElement())
            {
                // Keeps accepting clicks until ClickLoopMac returns false.
                while( mte.ClickLoopMac() )
                {
                    MTproMacro macro = MTproMacro.Create( mte );
                    // A click with no macro ends the whole edit session, while a non-cuboid node
                    // only moves on to the next click.
                    if( macro == null )
                    {
                        return;
                    }
                    ElementNode en = macro.GetNode( mte ) as ElementNode;
                    if( en == null || !( en is CuboidNode ) )
                    {
                        continue;
                    }

                    // The current Ks of the element is handed to the form before it is shown.
                    fee.Ks = en.Ks.ValueInt;

                    if( fee.ShowDialog() == DialogResult.OK )
                    {
                        double len = fee.Len;
                        double wid = fee.Wid;
                        double thk = fee.Thk;

                        // A zero entry leaves its dimension as it was, and each nonzero entry is
                        // applied to its dimension with AddValue.
                        if( len != 0 )
                        {
                            en.L.AddValue( len, "" );
                        }

                        if( wid != 0 )
                        {
                            en.W.AddValue( wid, "" );
                        }

                        if( thk != 0 )
                        {
                            en.T.AddValue( thk, "" );
                        }

                        // The redraw and Savecount run only when the three entered values do not
                        // sum to zero.
                        if( len + thk + wid != 0 )
                        {
                            macro.Redraw( false );
                            Megacad.Savecount();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
