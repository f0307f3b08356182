/*
 * Turns the open drawing into a serialisable tree of entities and macros and builds it back, and
 * exports the drawing's 3D objects as a GammaRAY scene. MegacadXml walks the drawing with an
 * entity callback; a stack of open macros decides whether each entity goes to the top-level list
 * or into the macro that encloses it. Reconstruct reverses this by creating each macro first and
 * then creating its children under the new macro id. MegaRAY converts each visible 3D body through
 * MRadf and MRobject into planes of MRvertex points, then emits materials, geometry, camera,
 * lights and the .tgf/.par files, in that order.
 */
using ElvoRix;
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static MTpro.MegacadXml;


namespace MTpro
{
    /// <summary>
    /// Serialisable snapshot of the drawing: Items holds top-level entries, and macro entries carry
    /// their own children, so the nesting of the drawing is kept in the tree.
    /// </summary>
    public class MegacadXml
    {

        public ElvoRix.Mgt Mgt { get; set; }
        public List<MegacadXmlItem> Items { get; set; }
        #region entity

        public MegacadXml()
        {
            Items = new List<MegacadXmlItem>();
            stackList = new List<Macro3D>();
        }

        /// <summary>
        /// Macros that have been entered but not yet closed during the entity loop; the last
        /// element is the innermost open macro and receives plain entities and nested 3D macros.
        /// </summary>
        List<Macro3D> stackList;

        /// <summary>
        /// Items is cleared first so that a second save does not append the drawing a second time
        /// to the entries left from the first one.
        /// </summary>
        public void Save()
        {
            //clear existing list
            Items.Clear();
            //fill MegaCAD entities
            FillList();

            XmlSettings.WriteToXmlFile(@"F:\poppro.xml", this);
        }

        /// <summary>
        /// Nothing is rebuilt unless the dialog is confirmed and the chosen file exists; the
        /// deserialised object then recreates its items with idPrev 0, so top-level macros go at
        /// the end of the drawing.
        /// </summary>
        public static void Read()
        {
            using (OpenFileDialog fd = new OpenFileDialog())
            {
                fd.Title = "Select MegaCAD XML file";
                fd.Filter = "XML files|*.xml";
                if (fd.ShowDialog() == DialogResult.OK && File.Exists(fd.FileName))
                {
                    MegacadXml item = (MegacadXml)XmlSettings.ReadFromXmlFile(fd.FileName, typeof(MegacadXml));

                    //reconstruct
                    item.Reconstruct();

                }
            }
        }

        /// <summary>
        /// Rebuilds the items; a plain macro is made after idPrev (0: at the end), so a nested one
        /// lands inside the macro that holds it.
        /// </summary>
        private void Reconstruct(uint idPrev = 0)
        {
            // Each entry is handled by the first branch that matches: MTpro macro, plain 3D macro,
            // body given as an Adf, and otherwise a plain entity.
            foreach (MegacadXmlItem item in Items)
            {
                //handle Mtpro macro
                if (item.MTproMac != null)
                {
                    //write XML  so save memory load
                    XmlSettings.WriteToXmlList(item.MTproMac.Info, item.MTproMac.BasicInfo);

                    //create MegaCAD macro
                    item.MTproMac.CreateEmptyMacro();
                    //create macro childs ie adf

                    foreach (MegacadXmlItem mitem in item.MTproMac.XmlItems)
                    {
                        // Stays 0 when the child has no Einfo, so the created body then gets iID
                        // 0.
                        ushort id = 0;
                        //einfo
                        if (mitem.Einfo != null) {
                            // The info is stored before the body is created, because the returned
                            // id is written into the body's attributes and links the body to that
                            // info.
                            id = mitem.Einfo.StoreInfo();
                        }
                        //adf
                        if (mitem.Adf != null)
                        {
                            // Skipped when the Adf cannot be turned into a body, so no entity is
                            // created for that child.
                            CMegaObj3D ap = AlsaZo.Megacad.Call.AdfToBody(mitem.Adf);
                            if (ap != null)
                            {
                                //set parent attributes
                                ap.attr = mitem.Ent.attr;
                                ap.appl = mitem.Ent.appl;
                                //set einfo id
                                ap.attr.iID = id;
                                // The macro's id comes from CreateEmptyMacro above, so the macro
                                // has to exist before any child can be placed inside it.
                                ap.CreateAndDispose(item.MTproMac.id);
                            }
                        }
                    }

                    // The node data goes to a temporary file in the data path, and that file is
                    // then embedded in the macro as an entity, after its bodies have been created.
                    CMegaEmbeddedFile mef = new CMegaEmbeddedFile(Path.Combine(MelbeMex.Global.Params.MegacadDataPath, "temp.mtpro"));
                    XmlSettings.WriteToXmlFile(mef.oname, item.MTproMac.NodeData);
                    mef.CreateEntity(item.MTproMac.id);
                }

                else
                    //3D macro
                    if (item.Mac3D != null)
                {
                    //create MegaCAD macro
                    item.Mac3D.CreateEmptyMacro(idPrev);
                    //create macro childs ie adf

                    foreach (MegacadXmlItem mitem in item.Mac3D.XmlItems)
                    {
                        // Same child handling as in the MTpro branch: the stored info id goes into
                        // the body's iID, or 0 when the child has no Einfo.
                        ushort id = 0;
                        //einfo
                        if (mitem.Einfo != null)
                        {
                            id = mitem.Einfo.StoreInfo();
                        }
                        //adf
                        if (mitem.Adf != null)
                        {
                            CMegaObj3D ap = AlsaZo.Megacad.Call.AdfToBody(mitem.Adf);
                            if (ap != null)
                            {
                                //set parent attributes
                                ap.attr = mitem.Ent.attr;
                                ap.appl = mitem.Ent.appl;
                                //set einfo id
                                ap.attr.iID = id;
                                ap.CreateAndDispose(item.Mac3D.id);
                            }
                        }
                        else if (mitem.Mac3D != null)
                        {
                            // A nested plain macro is rebuilt with its own children inside this one.
                            new MegacadXml { Items = { mitem } }.Reconstruct(item.Mac3D.id);
                        }
                        else
                        {
                            // Neither an Adf nor a nested macro, so the saved entity is recreated
                            // as it is, under the current macro's id.
                            mitem.Ent.CreateEntity(item.Mac3D.id);
                        }
                    }
                }

                else
                    //entities
                    if (item.Adf != null)
                {
                    //we have to force it since object was read from serge - no attributes
                    CMegaObj3D ap = AlsaZo.Megacad.Call.AdfToBody(item.Adf);
                    // A top-level body takes its attributes and application data from the saved
                    // entity and is created with no parent macro.
                    if (ap != null)
                    {
                        //set parent attributes
                        ap.attr = item.Ent.attr;
                        ap.appl = item.Ent.appl;
                        ap.CreateAndDispose();
                    }
                }
                else
                {
                    item.Ent.CreateEntity();
                }
            }

            // Runs once per Reconstruct call, so a nested macro rebuilt through the recursive call
            // also triggers a zoom.
            Megacad.AutoZoom();
        }

        //entity callback

        AlsaZo.CB_Return callback(CMegaEntity ent, object objPara)
        {
            //check if macro
            if (ent.type == MegaType.MACRO)
            {
                //if it's MTpro than add it directy
                ElvoRix.MTpro.MTproMacro m = new ElvoRix.MTpro.MTproMacro(ent as CMegaMacro, true);
                // A macro whose BasicInfo is filled counts as an MTpro macro. It is always added
                // to the top-level list, even while another macro is open, and it is still pushed
                // so that its children land in its XmlItems.
                if (m.BasicInfo != null)
                {
                    Items.Add(new MegacadXmlItem(m));
                    //set the macro on stack
                    stackList.Add(m);
                }
                //else use standard 3D macro
                else
                {
                    //all others
                    Macro3D macro = new Macro3D(ent as CMegaMacro, false);
                    // With no open macro this 3D macro is top level; otherwise it becomes a child
                    // of the innermost open macro, and in both cases it is pushed to collect its
                    // own children.
                    if (stackList.Count == 0)
                    {
                        Items.Add(new MegacadXmlItem(macro));
                    }
                    else
                    {
                        stackList.Last().XmlItems.Add(new MegacadXmlItem(macro));
                    }
                    stackList.Add(macro);
                }

                return CB_Return.OK;
            }
            //if macro delete from list
            else if (ent.type == MegaType.MAC_END)
            {
                // A macro end closes the innermost open macro; popping the last element keeps the
                // stack matched to the nesting.
                stackList.Remove(stackList.Last());
                return CB_Return.OK;
            }
            //it's END macro
            else if (ent.type == MegaType.END)
            {
                // END entities are not stored; every branch returns OK so the loop goes on through
                // the whole drawing.
                return CB_Return.OK;
            }

            else //standard object
            {
                if (stackList.Count > 0)
                {
                    // A plain entity belongs to the innermost open macro, or goes to the top level
                    // when no macro is open.
                    stackList.Last().XmlItems.Add(new MegacadXmlItem(ent));
                }
                else
                {
                    Items.Add(new MegacadXmlItem(ent));
                }
            }

            return CB_Return.OK;
        }

        private void FillList()
        {
            // Walks every entity type in drawing order and calls the callback for each one. This
            // order, with MACRO before its children and MAC_END after them, is what the stack
            // depends on.
            AlsaZo.Megacad.Call.EntityLoopEx(MegaTypeFlags.ALL, new AlsaZo.EntityCallback(callback), null);



        }
        #endregion entity
    }


    #region gamma
    /// <summary>
    /// Holds the export settings. ProjectsPath comes from the configured GammaRAY path, and
    /// StartMegaRay defaults to true.
    /// </summary>
    public class SettingsFormMegaRAY
    {
        public SettingsFormMegaRAY()
        {
            // With no path set, the constructor returns early, so ProjectsPath stays null and
            // StartMegaRay stays false.
            if (string.IsNullOrEmpty(MelbeMex.Global.Params.MRpath))
            {
                MessageBox.Show("MegaRAY Path not defined!");
                return;
            }
            // Takes the grandparent of the configured path and appends Jobs; for example
            // C:\A\B\bin gives C:\A\Jobs\.
            ProjectsPath = Path.Combine((Directory.GetParent(MelbeMex.Global.Params.MRpath).Parent.FullName), @"Jobs\");

            StartMegaRay = true;
        }
        public string ProjectsPath { get; set; }
        public bool StartMegaRay { get; set; }
    }

    public class MegaRAY
    {
        /// <summary>
        /// All 3D objects found in the drawing, invisible ones included; it is filled by
        /// GetEntityData and must not be used before that call.
        /// </summary>
        private EntityList pObjects;
        List<MRobject> mrObjects;
        /// <summary>
        /// Bounding box of all transformed vertices in drawing units. FillGeometryData fills it,
        /// and the camera and light placement read it.
        /// </summary>
        double minX, maxX, minY, maxY, minZ, maxZ; //extremne mere objekta   

        /// <summary>
        /// The extremes start at ±9.9999999999e+09 so that the first vertex compared replaces every
        /// one of them.
        /// </summary>
        public MegaRAY()
        {
            mrObjects = new List<MRobject>();
            minX = 9.9999999999e+09;
            minY = 9.9999999999e+09;
            minZ = 9.9999999999e+09;
            maxX = -9.9999999999e+09;
            maxY = -9.9999999999e+09;
            maxZ = -9.9999999999e+09;
        }


        public void RenderAllEntities() //Function that renders the selected parts/area 
        {
            // Create a form instance
            using (FormMegaRAY formMega = new FormMegaRAY())
            {
                //show form
                if (formMega.ShowDialog() != DialogResult.OK)
                { return; }

                // The empty check counts every 3D object, so a drawing with only invisible bodies
                // still gets past it.
                GetEntityData();
                if (pObjects.Items.Count == 0)
                {
                    MessageBox.Show(LangSupp.MTpro.LoadString("NoObjects", "Na risbi ni 3D objektov!"));
                    return;
                }
                // The order matters: materials must exist before the geometry looks up their
                // indices, and the bounding box is only complete after FillGeometryData, which the
                // camera and lights read.
                WriteMaterials();
                FillGeometryData();
                WriteCamera();
                WriteLights();
                GammaRayTgf.FileOperations.SetVertexTypeVertexWithoutNormalWithTexture();
                WriteOrigin();
                // Returns the job path without an extension; StartGammaRay adds .tgf to it.
                string fname = WriteTGFFile(formMega.ProjectsPath);

                MessageBox.Show(LangSupp.MTpro.LoadString("Ready", "Podatki so pripravljeni!"));
                if (formMega.StartMegaRay)
                    StartGammaRay(fname);
            }
        }

        private void GetEntityData()
        {
            pObjects = new EntityList(MegaTypeFlags.MTF_OBJ3D);
            pObjects.EntityLoop();

            MRadf adf;
            int cnt = 1;
            MRobject obj;
            foreach (CMegaEntity entity in pObjects.Items)
            {
                // Invisible bodies are skipped before the counter, so the progress number counts
                // visible bodies only.
                if (entity.IsInvisible) continue; //preskoci nevidne

                Megacad.Call.SetFuncText("Processing: " + cnt.ToString());
                cnt++;

                adf = new MRadf(entity);
                obj = adf.ConvertAdfToMR();

                // A body that cannot be converted shows a message and is left out, and the loop
                // goes on with the next entity.
                if (obj == null)
                    System.Windows.Forms.MessageBox.Show("Error converting ADF structure!");
                else
                    mrObjects.Add(obj);
            }

            // Clears the progress text once the loop has finished.
            Megacad.Call.SetFuncText("");
        }
        private void WriteMaterials()
        {
            GammaRayTgf.Definitions.TGF_COLOR color = new GammaRayTgf.Definitions.TGF_COLOR();

            GammaRayTgf.Material.Initialize();

            // Material index handed to the renderer; it starts at 10 and grows by 5 for each new
            // material, so the materials get 10, 15, 20 and so on.
            int I = 10; //barva

            for (int m = 0; m < mrObjects.Count; m++)
            {
                // Several objects can share a material name, so each name is added only once and
                // takes the next index.
                if (!GammaRayTgf.Material.AlreadyExists(mrObjects[m].osn_mat))
                {
                    // Names starting with "Mat_" are colour materials; all others are catalogue
                    // materials.
                    if (mrObjects[m].osn_mat.StartsWith("Mat_", StringComparison.Ordinal))
                    {
                        GammaRayTgf.Material.Properties.Initialize();
                        GammaRayTgf.Material.Properties.Name(mrObjects[m].osn_mat);

                        // osn_mat ima obliko "Mat_000000", inace se ne uporabi Initialize() ki nastavi vse barve na 0.8

                        string[] substr = mrObjects[m].osn_mat.Split('_');
                        // The part after the first underscore is read as hex. For Mat_FF8000 the
                        // value is 0xFF8000; FromArgb gives R 255, G 128, B 0, which scales to
                        // 1.0, about 0.502 and 0.
                        int value = int.Parse(substr[1], NumberStyles.HexNumber);
                        Color c = Color.FromArgb(value);
                        color.red = c.R / 255.0;
                        color.green = c.G / 255.0;
                        color.blue = c.B / 255.0;

                        GammaRayTgf.Material.Properties.SurfaceColor(color);
                    }
                    else
                    {
                        // Catalogue materials keep a white surface colour, so their appearance
                        // comes from the catalogue definition and not from a tint.
                        GammaRayTgf.Material.Properties.InitializeCatalogMaterial();
                        GammaRayTgf.Material.Properties.Name(mrObjects[m].osn_mat);

                        color.red = 1;
                        color.green = 1;
                        color.blue = 1;

                        GammaRayTgf.Material.Properties.SurfaceColor(color);

                    }
                    // The index is set just before Add, so the material stored on this pass gets
                    // the current value of I.
                    GammaRayTgf.Material.Properties.Index(I);

                    GammaRayTgf.Material.Add();
                    I = I + 5;
                } //mrObjects[m].osn_mat
            }
        }
        private void FillGeometryData()
        {
            // Each object becomes one definition, and each plane becomes one facet made of its
            // vertices.
            GammaRayTgf.Geometry.Initialize();

            CPoint3D p;
            string material;

            foreach (MRobject mrObj in mrObjects)
            {
                GammaRayTgf.Geometry.DefinitionStart();

                foreach (MRplane mRplane in mrObj.pListPlanes)
                {
                    material = mRplane.mat;

                    GammaRayTgf.Geometry.FacetStart();
                    foreach (MRvertex mrV in mRplane.pListPoints)
                    {
                        // The local vertex is turned by the object's ecs matrix and then moved by
                        // its origin, which gives drawing coordinates.
                        p = (mrObj.ecs * mrV.pnt.ToVector3D()).ToPoint3D();
                        p += mrObj.ecs.Origin;

                        //calculate min/max values of objects
                        if (p.x < minX) { minX = p.x; }
                        if (p.y < minY) { minY = p.y; }
                        if (p.z < minZ) { minZ = p.z; }
                        if (p.x > maxX) { maxX = p.x; }
                        if (p.y > maxY) { maxY = p.y; }
                        if (p.z > maxZ) { maxZ = p.z; }

                        // Coordinates are divided by 1000 on output. Textured objects pass their u
                        // and v divided the same way, and the others get a fixed 0, 1.
                        if (mrObj.def_texture)
                            GammaRayTgf.Geometry.VertexAdd(p.x / 1000, p.y / 1000, p.z / 1000, mrV.u / 1000, mrV.v / 1000);
                        else
                            GammaRayTgf.Geometry.VertexAdd(p.x / 1000, p.y / 1000, p.z / 1000, 0.0, 1.0);

                        // The md flag decides whether the vertex is joined to the previous one by
                        // a draw or starts a new path with a move.
                        if (mrV.md)
                            GammaRayTgf.Geometry.MoveDrawAddDraw();
                        else
                            GammaRayTgf.Geometry.MoveDrawAddMove();
                    }

                    // The facet's own material name is used for the lookup; WriteMaterials
                    // registers only each object's base material.
                    GammaRayTgf.Geometry.FacetSetIndex(GammaRayTgf.Material.GetIndex(material));
                    GammaRayTgf.Geometry.FacetEnd();
                } // foreach pListPlanes

                GammaRayTgf.Geometry.DefinitionEnd();
            } // foreach mrObjects
        }
        private void WriteCamera()
        {

            GammaRayTgf.Cameras.Initialize();

            GammaRayTgf.Cameras.Properties.Initialize();
            GammaRayTgf.Cameras.Properties.Name("Kamera1");
            // Places the camera 2000 units off the box centre along (cos 45°, −sin 45°), at a
            // fixed height of 1.7. For a box x 0..1000 and y 0..600 this gives x = (500 + 1414.2)
            // / 1000 ≈ 1.914 and y = (300 − 1414.2) / 1000 ≈ −1.114.
            GammaRayTgf.Cameras.Properties.Position(new GammaRayTgf.Definitions.TGF_VECTOR()
            {
                x = ((maxX + minX) / 2 + 2000 * Math.Cos(Math.PI / 4)) / 1000,
                y = ((maxY + minY) / 2 - 2000 * Math.Sin(Math.PI / 4)) / 1000,
                z = (1.7),
            });
            // The camera aims at the box centre, divided by 1000 like the vertices.
            GammaRayTgf.Cameras.Properties.Viewpoint(((maxX + minX) / 1000) / 2, ((maxY + minY) / 1000) / 2, ((maxZ + minZ) / 1000) / 2);
            GammaRayTgf.Cameras.Properties.TypePerspective();
            GammaRayTgf.Cameras.Properties.FocalLength(50);
            GammaRayTgf.Cameras.Add();
        }
        private void WriteLights()
        {
            // Two lights are defined: a grey ambient light at 0.3 with no shadow, and a white
            // point light.
            GammaRayTgf.Light.Initialize();

            //svetloba okolja
            GammaRayTgf.Light.Properties.Initialize();
            GammaRayTgf.Light.Properties.Name("Umgebungslicht");
            GammaRayTgf.Light.Properties.Color(0.3f, 0.3f, 0.3f);
            GammaRayTgf.Light.Properties.TypeAmbient();
            GammaRayTgf.Light.Properties.ShadowOff();
            GammaRayTgf.Light.Add();

            //svetloba od spredaj
            GammaRayTgf.Light.Properties.Initialize();
            GammaRayTgf.Light.Properties.Name("Licht von vorne");
            GammaRayTgf.Light.Properties.TypePoint();
            // The point light sits at the same spot as the camera and points at the box centre, so
            // the scene is lit from the viewer's side.
            GammaRayTgf.Light.Properties.Position(new GammaRayTgf.Definitions.TGF_VECTOR()
            {
                x = ((maxX + minX) / 2 + 2000 * Math.Cos(Math.PI / 4)) / 1000,
                y = ((maxY + minY) / 2 - 2000 * Math.Sin(Math.PI / 4)) / 1000,
                z = (1.7),
            });

            GammaRayTgf.Light.Properties.Direction(((maxX + minX) / 1000) / 2, ((maxY + minY) / 1000) / 2, ((maxZ + minZ) / 1000) / 2);
            GammaRayTgf.Light.Properties.Color(1.0, 1.0, 1.0);
            GammaRayTgf.Light.Properties.IsLightFromCamera();
            GammaRayTgf.Light.Add();
        } //WriteLights
        private void WriteOrigin()
        {
            GammaRayTgf.FileOperations.SetOriginTag("MegaTISCHLER GAMMA-RAY");
        }
        private string WriteTGFFile(string path)
        {
            // The job is named after the current drawing without its extension, or Job when no
            // file name is returned, and is placed in the projects folder.
            string fname = Megacad.Call.GetCurrentFile();
            if (string.IsNullOrEmpty(fname)) { fname = "Job"; }
            fname = Path.GetFileNameWithoutExtension(fname);
            fname = Path.Combine(path, fname);

            GammaRayTgf.FileOperations.WriteTgfFile(fname + ".tgf");
            // The .tgf file is always written. The .par file is written only when none exists yet,
            // or when the user answers No to keeping the existing project settings.
            if (!File.Exists(fname + ".par") ||
                MessageBox.Show(LangSupp.MTpro.LoadString("ProjectExists1", "Projekt s tem imenom že obstaja!") + "\n" +
                                LangSupp.MTpro.LoadString("ProjectExists2", "Želite uporabiti prejšnje nastavitve projekta?"),
                                "",
                                MessageBoxButtons.YesNo)
                                == System.Windows.Forms.DialogResult.No)
                GammaRayTgf.FileOperations.WriteParFile(fname + ".par");

            return fname;
        }
        private void StartGammaRay(string fname)
        {
            string argument;
            string fileName = Path.Combine(MelbeMex.Global.Params.MRpath, "GammaRAY.exe");
            if (!File.Exists(fileName)) { MessageBox.Show("File does not exists: " + fileName); return; }

            // Both the program path and the argument are wrapped in quotes, so paths that contain
            // spaces still reach the process whole.
            fileName = "\"" + fileName + "\"";
            argument = "\"" + fname + ".tgf\"";
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = fileName, Arguments = argument });
        }
    }

    /// <summary>
    /// Wraps one drawing entity while it is converted. It reads the element info through the
    /// entity's iID and records the extents of the body's points.
    /// </summary>
    public class MRadf
    {
        EInfo einfo;
        public CMegaObj3D Ent;
        public CAdf Adf;
        public double minX, minY, minZ, maxX, maxY, maxZ, dol, sir, deb;

        public MRadf(CMegaEntity ent)
        {
            einfo = new EInfo(ent.attr.iID);
            Ent = ent as CMegaObj3D;
        }
        internal MRobject ConvertAdfToMR()
        {
            // Returns null for an entity that is not a 3D object, has id 0, or gives no Adf;
            // GetEntityData then reports an error for it.
            if (Ent == null) return null;
            if (Ent.id == 0) return null;

            Adf = Ent.ToAdf();
            if (Adf == null) return null;

            GetObjectDimension();

            // Entities whose element key is $light$ go to LightData, and all others become mesh
            // objects.
            if (einfo.ElemKey == "$light$") { return LightData(); }
            else { return ObjectData(); }
        }

        private void GetObjectDimension()
        {
            int I;
            double minx, miny, minz, maxx, maxy, maxz;

            // The first point seeds every extreme, so pnt_lst must hold at least one point.
            minx = maxx = Adf.pnt_lst[0].x;
            miny = maxy = Adf.pnt_lst[0].y;
            minz = maxz = Adf.pnt_lst[0].z;

            for (I = 0; I < Adf.pnt_lst.Length; I++)
            {
                if (Adf.pnt_lst[I].x < minx) { minx = Adf.pnt_lst[I].x; }
                if (Adf.pnt_lst[I].y < miny) { miny = Adf.pnt_lst[I].y; }
                if (Adf.pnt_lst[I].z < minz) { minz = Adf.pnt_lst[I].z; }
                if (Adf.pnt_lst[I].x > maxx) { maxx = Adf.pnt_lst[I].x; }
                if (Adf.pnt_lst[I].y > maxy) { maxy = Adf.pnt_lst[I].y; }
                if (Adf.pnt_lst[I].z > maxz) { maxz = Adf.pnt_lst[I].z; }
            }

            // dol, sir and deb are the unrounded spans along x, y and z; only the stored min and
            // max values are rounded.
            dol = Math.Abs(minx - maxx);
            sir = Math.Abs(miny - maxy);
            deb = Math.Abs(minz - maxz);

            minX = Math.Round(minx);
            minY = Math.Round(miny);
            minZ = Math.Round(minz);
            maxX = Math.Round(maxx);
            maxY = Math.Round(maxy);
            maxZ = Math.Round(maxz);
        }
        private MRobject ObjectData()
        {
            MRobject MRo = new MRobject(this, einfo);
            MRo.GetData();
            return MRo;
        }
        private MRobject LightData()
        {
            return null;
        }
    } //MRadf

    /// <summary>
    /// A body ready for export: its planes, its placement matrix ecs, a base material and one
    /// material for each face and edge.
    /// </summary>
    public class MRobject
    {
        MRadf pAdfObj;
        EInfo einfo;
        public List<MRplane> pListPlanes;
        public bool def_texture; //rotirana tekstura
        bool rot90; //mapiranje teksture -rotacija
        public CMat44 ecs;

        public string osn_mat;
        string PSmat, PZmat, LSmat, LZmat, RSmat, RZmat, RLmat, RDmat; //materiali za posamezno stran

        public MRobject(MRadf pAdf, EInfo pEinfo)
        {
            einfo = pEinfo;
            pAdfObj = pAdf;
            pListPlanes = new List<MRplane>();

            // The default base material is the colour form Mat_0, which WriteMaterials reads as
            // black; SetMaterials replaces it.
            osn_mat = "Mat_0";
            rot90 = false;
            def_texture = false;
        }
        internal void GetData()
        {
            // The body's placement matrix is taken here, and FillGeometryData later uses it to
            // move each vertex into drawing coordinates.
            ecs = pAdfObj.Adf.ecs;

            // Runs before the planes are built, because each plane is given the face and edge
            // materials worked out here.
            SetMaterials();

            int I;
            MRplane plane;
            for (I = 0; I < pAdfObj.Adf.pol_lst.Length; I++)
            {
                plane = new MRplane(pAdfObj);
                plane.GetData(ref I);

                plane.CalcTexture(def_texture, rot90);
                plane.SetPlaneMat(osn_mat, PSmat, PZmat, LSmat, LZmat, RSmat, RZmat, RLmat, RDmat);

                pListPlanes.Add(plane);
            }
        }
        private void SetMaterials()
        {
            // Only entities that have an element info id can carry a material key and texture
            // settings; the others always get a colour material.
            if (pAdfObj.Ent.attr.iID > 0) //ima xineto info
            {
                osn_mat = einfo.Mat1key;
                if (string.IsNullOrEmpty(osn_mat))
                {
                    // The colour name uses two hex digits per channel; RGB 255, 128, 0 becomes
                    // Mat_FF8000.
                    osn_mat = "Mat_" + string.Format("{0:X2}{1:X2}{2:X2}",
                                                      pAdfObj.Ent.attr.rgb.R,
                                                      pAdfObj.Ent.attr.rgb.G,
                                                      pAdfObj.Ent.attr.rgb.B);
                }
                else
                {
                    // The texture flags are read only when a material key exists; colour materials
                    // keep both flags false.
                    rot90 = Convert.ToBoolean(einfo.Texture);
                    def_texture = einfo.DefTexture;
                }
            }
            else
            {
                osn_mat = "Mat_" + string.Format("{0:X2}{1:X2}{2:X2}",
                                                      pAdfObj.Ent.attr.rgb.R,
                                                      pAdfObj.Ent.attr.rgb.G,
                                                      pAdfObj.Ent.attr.rgb.B);
            }
            ////to je zato ker je osn_mat mogoce spremenjen v materaial z katerim se bo narejen osn_plan
            osn_mat = GetMRmaterial(osn_mat, "");

            // The order of these calls matters: the RS, RZ, RL and RD lookups fall back to LSmat,
            // LZmat, PSmat and PZmat, so those must already be set.
            PSmat = GetMRmaterial(einfo.SFmat, "");  //Material sprednje strani
            PZmat = GetMRmaterial(einfo.SBmat, "");  //Material zadnje strani
            LSmat = GetMRmaterial(einfo.VFmat, "LS");  //Material sprednjega robu
            LZmat = GetMRmaterial(einfo.VBmat, "LZ");  //Material zadnjega robu
            RSmat = GetMRmaterial(einfo.EFmat, "RS");  //Material leve stranice
            RZmat = GetMRmaterial(einfo.EBmat, "RZ");  //Material desne stranice
            RLmat = GetMRmaterial(einfo.ELmat, "RL");  //Material levega roba
            RDmat = GetMRmaterial(einfo.ERmat, "RD");  //Material desnega roba
        }

        /// <summary>
        /// Maps a drawing material to its renderer material through the MAT_MR_MAT entry and falls
        /// back when that entry is empty. For example, an RS edge with no entry, where LSmat is
        /// empty and PSmat is set, gets PSmat.
        /// </summary>
        private string GetMRmaterial(string mat, string mat_type)
        {
            // When MAT_COL reads back as the default value passed here, LS and LZ return an empty
            // string, so the later edge fallbacks skip them.
            if (MelbeMex.Material.ReadInteger(mat, "MAT_COL", -16777216) == -16777216)
                if (mat_type == "LS" || mat_type == "LZ")
                    return "";
            string Sx = MelbeMex.Material.ReadString(mat, "MAT_MR_MAT", "", false);
            if (Sx == "")
            {
                // Edge types that have no renderer material take the first non-empty one of LSmat,
                // LZmat, PSmat and PZmat, and otherwise the base material.
                if (mat_type == "RS" || mat_type == "RZ" || mat_type == "RL" || mat_type == "RD")
                {
                    if (LSmat != "") { return LSmat; }
                    else if (LZmat != "") { return LZmat; }
                    else if (PSmat != "") { return PSmat; }
                    else if (PZmat != "") { return PZmat; }
                    else { return osn_mat; }
                }
            }

            // Any other type with no renderer entry keeps its own name unchanged.
            if (Sx == "") { return mat; }
            else { return Sx; }
        }
    } //MRobject

    /// <summary>
    /// One point of a plane outline, with its move/draw flag and texture coordinates.
    /// </summary>
    public class MRvertex
    {
        public CPoint3D pnt; //tocka
        public bool md;       //move - draw
        public double u;        //koordinata teksture u
        public double v;        //koordinata teksture v
        public MRvertex()
        {
            // pnt is created here, so a new vertex never holds a null point.
            pnt = new CPoint3D();
        }
    } //MRvertex
    #endregion gamma



} //namespace
