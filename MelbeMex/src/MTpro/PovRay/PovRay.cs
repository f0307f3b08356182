/*
 * Exports the current drawing's 3D objects to a POV-Ray scene, and separately writes one object as
 * an OFF mesh file. Export reads the active projection and zoom and gathers 3D entities on visible
 * layers and groups through an entity-loop callback. It hands them, with a material file, to a
 * converter built on the shared object, camera and light lists, then writes the .pov file and a
 * metals.inc include into a folder named after the scene. ExportToOff is static and uses none of
 * the instance state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MTpro.PovRay
{
    public class PovRay
    {
        /// <summary>
        /// 3D entities gathered by callback; RenderObjectsInternal passes them to the converter,
        /// and Export stops when the list is empty.
        /// </summary>
        List<AlsaZo.CMegaObj3D> Objects;

        /// <summary>
        /// Projection parameters and zoom rectangle, set only by GetCameraData and read by the
        /// converter afterwards.
        /// </summary>
        AlsaZo.CProjPara ppara; AlsaZo.CMegaRect rect;

        /// <summary>
        /// The converter receives these three lists, and ExportPov then reads cameras[0] for the
        /// view and every light and every object in list order.
        /// </summary>
        MTpro.PovRay.ObjectList objects = new MTpro.PovRay.ObjectList();
        MTpro.PovRay.CameraList cameras = new MTpro.PovRay.CameraList();
        MTpro.PovRay.LightList lights = new MTpro.PovRay.LightList();

        public PovRay()
        {
            Objects = new List<AlsaZo.CMegaObj3D>();
        }

        /// <summary>
        /// Converts the object to ADF text, parses it and splits it into the mesh objects of a
        /// local list. An object with no meshes contributes vertices but no faces.
        /// </summary>
        public static void ExportToOff(AlsaZo.CMegaObj3D obj, string fileName)
        {
            var adf = obj.ToAdf();
            var objects = new MTpro.PovRay.ObjectList();

            var o = new MTpro.PovRay.AdfObject();
            o.parse(adf);
            o.convertToObject3D(objects, 0.05, true, true);
            var verticesComplete = new List<AlsaZo.CPoint3D>();
            var trianglesCount = 0;

            // All objects go into one file: the header counts every object's vertices and
            // triangles, and all vertices come before all faces.
            foreach (var object1 in objects)
            {
                verticesComplete.AddRange(object1.getVertices(false).Select(v => v.ToPoint3D()));

                foreach (var mesh in object1.getMeshes())
                    trianglesCount += mesh.getTriangles().Count;
            }

            using (var writer = new StreamWriter(fileName))
            {
                writer.WriteLine("OFF");
                writer.WriteLine(verticesComplete.Count + " " + trianglesCount);

                foreach (var v in verticesComplete)
                    writer.WriteLine(MTpro.PovRay.Utils.fmt(v.x) + " " + MTpro.PovRay.Utils.fmt(v.y) + " " + MTpro.PovRay.Utils.fmt(v.z));

                var first = 0;

                foreach (var object1 in objects)
                {
                    // Both passes call getVertices(false), so the header count, the written
                    // vertices and the index offsets all come from the same list for each object.
                    var vertices = object1.getVertices(false);

                    foreach (var mesh in object1.getMeshes())
                    {
                        foreach (var triangle in mesh.getTriangles())
                        {
                            var pA = vertices[triangle.a].ToPoint3D();
                            var pB = vertices[triangle.b].ToPoint3D();
                            var pC = vertices[triangle.c].ToPoint3D();

                            // Each face line starts with its vertex count, 3. The indices are
                            // zero-based positions in the vertex list written above, past the
                            // vertices of the objects before this one, followed by -1 and the
                            // triangle normal.
                            writer.WriteLine("3 " + (first + triangle.a) + " " + (first + triangle.b) + " " + (first + triangle.c) + " -1 " + MTpro.PovRay.Utils.fmt(triangle.n.x) + " " + MTpro.PovRay.Utils.fmt(triangle.n.y) + " " + MTpro.PovRay.Utils.fmt(triangle.n.z));
                        }
                    }

                    // Example: after a first object with 4 vertices, first is 4, so the second
                    // object's local index 2 is written as 6.
                    first += vertices.Count;
                }
            }
        }

        /// <summary>
        /// Material definition file and texture folder, both fixed here and handed to
        /// Material.loadFromFile and to the converter.
        /// </summary>
        private static String materials = @"D:\MegaCAD_3D_2023_64\Vellavik\Ini_dat_slo\Material.dat";
        private static String texturesPath = @"D:\MegaCAD_3D_2023_64\Render\textures";

        /// <summary>
        /// The steps must run in this order: conversion reads the projection and zoom from
        /// GetCameraData and the entities from GetEntityData, and ExportPov reads the lists that
        /// conversion fills. With no 3D objects there is no scene to write, so it ends after
        /// conversion's message.
        /// </summary>
        public void Export()
        {
            GetCameraData();
            GetEntityData();
            RenderObjectsInternal();
            if (Objects.Count == 0)
                return;

            // With CheckFileExists off, the user can type the name of a file that does not exist
            // yet.
            using (var openFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
                openFileDialog.CheckFileExists = false;

                var result = openFileDialog.ShowDialog();

                // A cancelled dialog and an empty name end in the same message, and nothing is
                // written.
                if (result == System.Windows.Forms.DialogResult.OK && !String.IsNullOrWhiteSpace(openFileDialog.SafeFileName))
                {
                    // Only the folder and the bare file name are kept; ExportPov rebuilds the full
                    // paths from them.
                    var targetDirectory = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                    var name = openFileDialog.SafeFileName;

                    ExportPov(targetDirectory, name);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("NoFile", "Vnesti morate ime datoteke!"));
                }
            }
        }

        /// <summary>
        /// Example: for the name scene.pov in folder dir, the scene goes to dir/scene.pov and the
        /// folder dir/scene is created with metals.inc inside it. The #include line uses the
        /// relative path scene/metals.inc to match.
        /// </summary>
        private void ExportPov(string targetDirectory, string name)
        {
            // Only a lowercase .pov suffix is removed; a name such as Scene.POV keeps its suffix
            // and gets .pov appended.
            if (name.EndsWith(".pov"))
                name = name.Substring(0, name.Length - 4);

            using (var writer = new System.IO.StreamWriter(targetDirectory + "/" + name + ".pov"))
            {
                // From here on, targetDirectory means the per-scene subfolder, and toPov and
                // metals.inc receive this path rather than the folder of the .pov file.
                targetDirectory = targetDirectory + "/" + name;

                var brightness = 1.2;
                var metallic = true;

                var ee = "100,0.15/2";
                // quality is 0, so ee always becomes "100,0.075". That makes the radiosity count
                // 100 and the error bound 0.075, and the starting value of ee is always replaced.
                var quality = 0;

                System.IO.Directory.CreateDirectory(targetDirectory);

                if (quality == 0)
                {
                    ee = "100,0.075";
                }
                else if (quality == 1)
                {
                    ee = "200,0.05";
                }
                else if (quality == 2)
                {
                    ee = "1000,0.01";
                }

                var ssamp = VelraLin.MtConvert.StrToInt(ee.Split(',')[0]);
                var error = VelraLin.MtConvert.StrToFloat(ee.Split(',')[1]);

                writer.WriteLine("#version 3.7;");
                writer.WriteLine("");
                writer.WriteLine("global_settings {");
                writer.WriteLine("assumed_gamma 1.0");
                writer.WriteLine("max_trace_level 5");
                writer.WriteLine("radiosity {");
                writer.WriteLine("pretrace_start 0.08");
                writer.WriteLine("pretrace_end 0.02");

                writer.WriteLine("count " + ssamp);
                writer.WriteLine("nearest_count 5");
                writer.WriteLine("error_bound " + MTpro.PovRay.Utils.fmt(error));
                writer.WriteLine("recursion_limit 1");

                writer.WriteLine("low_error_factor .5");
                writer.WriteLine("gray_threshold 0.0");
                writer.WriteLine("minimum_reuse 0.015");

                writer.WriteLine("brightness " + MTpro.PovRay.Utils.fmt(brightness));

                writer.WriteLine("adc_bailout 0.01/2");
                writer.WriteLine("}");
                writer.WriteLine("}");

                writer.WriteLine("#include \"" + name + "/metals.inc\"");

                // Each channel is divided by 255, so RGB 128,255,255 is written as about <0.502,
                // 1, 1>.
                var backgroundColor = System.Drawing.Color.FromArgb(128, 255, 255);
                writer.WriteLine("background { color rgb <" + MTpro.PovRay.Utils.fmt(backgroundColor.R / 255f) + ", " + MTpro.PovRay.Utils.fmt(backgroundColor.G / 255f) + ", " + MTpro.PovRay.Utils.fmt(backgroundColor.B / 255f) + "> }");

                writer.WriteLine("");

                // Needs conversion to have produced at least one camera; only the first one is
                // written.
                var camera = cameras[0];
                var position = new AlsaZo.CVector3D(camera.getPosition());
                var target = new AlsaZo.CVector3D(camera.getTarget());
                var up = new AlsaZo.CVector3D(camera.getUp());
                var right = new AlsaZo.CVector3D(camera.getRight());

                if (target.z > position.z)
                    right *= -1;

                var fov = 2 * Math.Atan(Math.Tan(camera.getFov() / 2));

                writer.WriteLine("camera {");
                // Every z written in this method is negated, mirroring the scene onto POV-Ray's
                // left-handed default axes. The camera, lights and look_at must all follow the
                // same rule to stay consistent.
                writer.WriteLine("location <" + MTpro.PovRay.Utils.fmt(position.x) + ", " + MTpro.PovRay.Utils.fmt(position.y) + ", " + MTpro.PovRay.Utils.fmt(-position.z) + ">");
                // Multiplying up by image_height/image_width lets POV-Ray match the vertical
                // extent to the rendered image's aspect ratio at render time.
                writer.WriteLine("up <" + MTpro.PovRay.Utils.fmt(up.x) + "*image_height/image_width, " + MTpro.PovRay.Utils.fmt(up.y) + "*image_height/image_width, " + MTpro.PovRay.Utils.fmt(-up.z) + "*image_height/image_width>");
                writer.WriteLine("right <" + MTpro.PovRay.Utils.fmt(right.x) + ", " + MTpro.PovRay.Utils.fmt(right.y) + ", " + MTpro.PovRay.Utils.fmt(-right.z) + ">");
                // POV-Ray takes the horizontal angle in degrees.
                writer.WriteLine("angle " + MTpro.PovRay.Utils.fmt(MTpro.PovRay.Utils.deg(fov)));
                writer.WriteLine("look_at <" + MTpro.PovRay.Utils.fmt(target.x) + ", " + MTpro.PovRay.Utils.fmt(target.y) + ", " + MTpro.PovRay.Utils.fmt(-target.z) + ">");
                writer.WriteLine("}");
                writer.WriteLine("");
                writer.WriteLine("");

                var totalBounds = new ElvoRix.Locator.Box3();
                var colors = new Dictionary<System.Drawing.Color, String>();
                var textures = new Dictionary<String, String>();
                var pigments = new List<String>();

                // Every light becomes a white 30 by 30 area light sampled on a 10 by 10 grid with
                // jitter, which softens its shadows.
                for (var i = 0; i < lights.Count; i++)
                {
                    var light = lights[i];
                    position = light.getPosition();

                    writer.WriteLine("light_source { <" + MTpro.PovRay.Utils.fmt(position.x) + ", " + MTpro.PovRay.Utils.fmt(position.y) + ", " + MTpro.PovRay.Utils.fmt(-position.z) + "> color rgb<1, 1, 1>");
                    writer.WriteLine("area_light <30, 0, 0>, <0, 0, 30>, 10, 10");
                    writer.WriteLine("adaptive 0");
                    writer.WriteLine("jitter");
                    writer.WriteLine("}");
                }

                // All objects share the colors, textures and pigments collections, so entries one
                // object's toPov adds are seen by the objects after it. The loop index is passed
                // as the object's number.
                for (var i = 0; i < objects.Count; i++)
                {
                    var currentIndex = i;
                    var totalCount = Enumerable.Count(objects);

                    objects[currentIndex].toPov(i, writer, colors, textures, targetDirectory, pigments, metallic, name);

                    totalBounds.update(objects[i].getBoundsVertices());
                }
            }

            // metals.inc is written after the .pov writer has closed, into the subfolder that the
            // #include line names.
            var file = "metals.inc";
            using (var metalsWriter = new System.IO.StreamWriter(targetDirectory + "/" + file))
            {
                metalsWriter.Write(MTpro.PovRay.Metals.data);
            }
        }

        private void RenderObjectsInternal()
        {
            if (Objects.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("NoObjects", "Na risbi ni 3D objektov!"));
                return;
            }

            var materials = PovRay.materials;
            var texturesPath = PovRay.texturesPath;

            var mat = new MTpro.PovRay.Material();
            mat.loadFromFile(materials, texturesPath);

            // The converter is built on the three instance lists and is given the projection,
            // zoom, collected entities and loaded materials.
            var converter = new MTpro.PovRay.Converter(objects, cameras, lights);
            converter.convertMegaCAD(materials, texturesPath, ppara, rect, Objects, mat);
        }

        private void GetCameraData()
        {
            ppara = AlsaZo.Megacad.Call.GetAktProjPara();
            rect = AlsaZo.Megacad.Call.GetZoom();
        }

        /// <summary>
        /// Called once per entity by the loop in GetEntityData; it always answers Continue, so no
        /// entity stops the loop.
        /// </summary>
        private AlsaZo.CB_Return callback(AlsaZo.CMegaEntity ent, object objPara)
        {
            var lay = ent.attr.lay;
            var grp = ent.attr.grp;

            var layStyle = AlsaZo.Megacad.Call.LG_GetFlags(lay, AlsaZo.LayerOrGroup.Layer);
            var grpStyle = AlsaZo.Megacad.Call.LG_GetFlags(grp, AlsaZo.LayerOrGroup.Group);

            // Flags are compared with == Hide, so only a value exactly equal to Hide skips the
            // entity; the layer is checked before the group.
            var layerMatches = layStyle == AlsaZo.LayerGroupFlags.Hide ? false : true;
            var groupMatches = grpStyle == AlsaZo.LayerGroupFlags.Hide ? false : true;

            if (!layerMatches)
            {
                return AlsaZo.CB_Return.Continue;
            }

            if (!groupMatches)
            {
                return AlsaZo.CB_Return.Continue;
            }
            if (ent is AlsaZo.CMegaObj3D obj3D)
            {
                Objects.Add(obj3D);
            }

            return AlsaZo.CB_Return.Continue;
        }

        private void GetEntityData()
        {
            object parametersCallback = null;
            // objPara reaches callback as null.
            AlsaZo.Megacad.Call.EntityLoop(AlsaZo.MegaTypeFlags.Obj3DOnly, callback, parametersCallback);
        }
    }
}
