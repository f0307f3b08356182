/*
 * Converts a list of CAD 3D entities into scene objects and appends them to the three output lists
 * given to the constructor. Each object gets its colour, texture rotation, surface material, edge
 * materials and an element type. Element types are read from an Element.dat file that sits beside
 * the materials path. If the camera or light list is still empty afterwards, a default camera and
 * light are added. Finally, the meshes of every object in the output list are initialized,
 * including objects that were already there.
 */
using System;
using System.Linq;
using AlsaZo;
using ElvoRix;
using ElvoRix.Locator;
using System.Collections.Generic;
using MTpro.PovRay;

namespace MTpro.PovRay
{
    class Converter
    {
        /// <summary>
        /// This mutable static factor is applied to the entity geometry, to the camera centre and
        /// to the camera distance, so 100 CAD units become 10 scene units.
        /// </summary>
        static public double scale = 0.1;

        ObjectList outObjects;
        CameraList outCameras;
        LightList outLights;

        public Converter(ObjectList outObjects, CameraList outCameras, LightList outLights)
        {
            this.outObjects = outObjects;
            this.outCameras = outCameras;
            this.outLights = outLights;
        }

        public static double getScale()
        {
            return scale;
        }
        public void convertMegaCAD(string materialsPath, string texturesPath, CProjPara cameraInfo, CMegaRect zoomRect, List<CMegaObj3D> entities, Material material)
        {
            Box3 _3DBounds = new Box3();
            Dictionary<string, string> elements = new Dictionary<string, string>();
            materialsPath = Utils.normalizePath(materialsPath);
            // The file name is cut off at the last slash and replaced, so "a/b/mat.dat" gives
            // "a/b/Element.dat".
            string elementsPath = Utils.substring(materialsPath, 0, materialsPath.LastIndexOf("/")) + "/Element.dat";
            Ini ini = new Ini();
            // If the file does not load, the map stays empty and every object below gets an empty
            // element type.
            if (ini.loadFromFile(elementsPath))
            {
                foreach (KeyValuePair<string, Values> group in ini.getGroups())
                {
                    // Each group name maps to its VrstaElementa value, which defaults to "".
                    elements[group.Key] = ini.getValue(group.Key, "VrstaElementa", "", false).asString();
                }
            }
            for (int i = 0; i < entities.Count(); i++)
            {
                CMegaObj3D obj = entities[i];
                AdfObject objAdf = new AdfObject();
                CAdf adf = obj.ToAdf();
                objAdf.parse(adf);
                objAdf.convertToObject3D(outObjects, scale, true, true);
                // The code takes the last entry in the list as the object that convertToObject3D
                // has just produced for this entity.
                Object3D o = outObjects[outObjects.Count() - 1];
                _3DBounds.update(o.getVertices(false));
                o.setColor(entities[i].attr.rgb);
                ElvoRix.EInfo einfo = new ElvoRix.EInfo(entities[i].attr.iID);
                // A Texture value of 1 turns the texture coordinates by 90 degrees; any other
                // value leaves them unrotated.
                o.setTextureCoordinateRotation(einfo.Texture == 1 ? 90.0 : 0.0);
                Par par = null;
                bool modifyEdges = true;

                // A valid key selects a known material. A "$" prefix names a texture file, so
                // "$wood.jpg" loads texturesPath + "/wood.jpg" and leaves the edges unchanged. A
                // "#" prefix sets only an explicit name, so par stays null.
                string mat1key = einfo.Mat1key; if (mat1key == null) mat1key = "";
                if (material.isValidMaterial(mat1key))
                {
                    par = material.getMaterialInfo(mat1key);
                }
                else if ((mat1key.Length > 0) && (mat1key[0] == '$'))
                {
                    /* ručno odabrana tekstura - iz DEF-a */
                    par = new Par(null, false);                                           /* kreiraj novi PAR */
                    par.init(texturesPath + "/" + mat1key.Substring(1));
                    modifyEdges = false;
                }
                else if ((mat1key.Length > 0) && (mat1key[0] == '#'))
                {
                    /* userska deklaracija imena materijala */
                    o.setExplicitMaterialName(mat1key.Substring(1));
                }


                if (par != null)
                {
                    par.einfo = true;                                  /* slijedi materijal iz EINFO-a */
                    // An untextured material takes the object's own colour, which was set above
                    // from attr.rgb.
                    if (!par.hasTexture())
                    {
                        par.ColorR = o.getColor().R;                       /* boja postojceg materijala */
                        par.ColorG = o.getColor().G;
                        par.ColorB = o.getColor().B;
                    }
                    o.applyMaterial(par);                          /* postavi i automatski im setPar-a */
                }
                else
                {
                    // This branch also covers the "#" case and unknown keys, so those objects get
                    // no material and no generated textures.
                    o.applyMaterial(null);                     /* postavi materijal na null... */
                    o.setAutoGenerateTextures(false);

                }
                /* dodijela ruba elementa */

                if (modifyEdges == true)
                {
                    // Edge index j follows this array order. A blank name clears that edge. An
                    // unknown material, or one whose Par/UniRob value is not 0 (the default is
                    // "1"), leaves the edge as it was.
                    string[] edgeMaterials = new string[] { einfo.EFmat, einfo.EBmat, einfo.ELmat, einfo.ERmat };
                    for (int j = 0; j < 4; j++)
                    {
                        string mat = edgeMaterials[j]; if (mat == null) mat = "";
                        if (mat.Trim().Length == 0)
                        {
                            o.applyMaterialToEdge(j, null);
                        }
                        else
                        {
                            Par emat = material.getMaterialInfo(mat);
                            if (emat != null)
                            {
                                int uniRobSloja = emat.getValue("Par", "UniRob", "1", false).asInt();
                                if (uniRobSloja == 0)
                                {
                                    o.applyMaterialToEdge(j, emat);
                                }
                            }
                        }
                    }
                }
                // A null key, or a key that is not in Element.dat, gives an empty element type.
                if (einfo.ElemKey != null && elements.ContainsKey(einfo.ElemKey))
                    o.setElementType(elements[einfo.ElemKey]);
                else
                    o.setElementType("");


            }


            // The default camera looks at the average of the entities' gravity centres. It is
            // placed along the product of the up vector and the negated X vector, then moved back
            // by 0.8 of the zoom diagonal times scale, so a 300×400 rectangle gives 500 × 0.1 ×
            // 0.8 = 40.
            if (outCameras.Count() == 0)
            {
                CVector3D pozCentar = new CVector3D(0, 0, 0);
                CPoint3D pozicijeZaCentar = new CPoint3D(0, 0, 0);
                for (int i = 0; i < entities.Count(); i++)
                {
                    pozicijeZaCentar = entities[i].GetBodyGrav();
                    pozCentar += pozicijeZaCentar.ToVector3D();
                }
                pozCentar *= (1.0 / entities.Count());
                pozCentar = CAD.toGL(pozCentar, scale);
                CVector3D lookAt = pozCentar;
                CVector3D cameraUp = CAD.toGL(cameraInfo.Yvec);
                CVector3D puta = -CAD.toGL(cameraInfo.Xvec);
                CVector3D cameraPosition = cameraUp * puta;
                cameraPosition.Normalize();
                double cameraDistance = new CVector2D(zoomRect.Width, zoomRect.Height).GetLength() * scale;
                cameraDistance *= .8;
                CVector3D cameraPositionTemp = lookAt + (cameraPosition * cameraDistance);
                Camera camera = new Camera();
                camera.set(cameraPositionTemp, lookAt, cameraUp);
                outCameras.Add(camera);
                // Only one camera exists at this point, so the loop names just that one.
                for (int i = 0; i < outCameras.Count(); i++)
                {

                    outCameras[i].setName("Kamera1");
                }
            }

            if (outLights.Count() == 0)
            {
                Light l = new Light();
                // The light reads camera 0, which is always present here because the branch above
                // fills an empty camera list.
                l.setPosition(outCameras[0].getPosition().Clone());
                outLights.Add(l);
            }
            // Meshes are initialized last, after all materials and edge materials have been
            // applied.
            for (int i = 0; i < outObjects.Count; i++)
            {
                Object3D o3d = outObjects[i];
                for (int j = 0; j < o3d.getMeshes().Count; j++)
                {
                    o3d.getMesh(j).init();
                }
            }
        }
    }
}
