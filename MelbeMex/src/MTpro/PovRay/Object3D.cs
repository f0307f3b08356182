/*
 * Represents one renderable object as a working vertex list, an untouched source vertex list,
 * planar meshes whose triangles index into the working list, a color and a coordinate-system
 * matrix, and writes it out as a POV-Ray mesh block. Materials are pushed down to the meshes
 * through applyMaterial, applyMaterialToEdge or setExplicitMaterialName. Each mesh then builds its
 * UVs from the parent's vertices and converted axes, so set and setEcs need to run before a
 * material is applied. toPov reads the meshes' triangles, normals and UVs, and shares texture
 * declarations with other objects through lookup dictionaries that its caller passes in.
 */
using ElvoRix.Locator;
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ServiceModel;

namespace MTpro.PovRay
{
class Object3D
{
    /// <summary>
    /// Coordinate system of the object; getEcsConvertedVectors hands its three axes, converted by
    /// CAD.toGL, to the meshes for UV projection and edge classification.
    /// </summary>
    private CMat44 ecs;
    /// <summary>
    /// Source vertices, used only to compute originalBounds; scale leaves them untouched.
    /// </summary>
    private List<CVector3D> originalVertices;
    /// <summary>
    /// Working vertices that scale edits and toPov writes; triangle indices a, b and c point into
    /// this list.
    /// </summary>
    private List<CVector3D> vertices;

    private MeshList meshes;
    private bool autoGenerateTextures;
    private Color color;
    private String elementType;

    public void setEcs(CMat44 ecs) {
        this.ecs = ecs.Clone();
    }

    /// <summary>
    /// Pure black (0,0,0) counts as no color and is replaced by light gray, so an unset Color never
    /// renders black: (0,0,0) yields (224,224,224), while (10,0,0) is returned unchanged. Alpha is
    /// not checked.
    /// </summary>
    public Color getColor() {
        int r = color.R;
        int g = color.G;
        int b = color.B;
        if (r == 0 && g == 0 && b == 0)
        {
            return Color.FromArgb(224, 224, 224);
        }
        else
        {
            return this.color;
        }
    }

    /// <summary>
    /// Stores the given lists by reference, clears the auto-texture flag and rebuilds
    /// originalBounds from originalVertices alone; returns this so the call can be chained after
    /// construction.
    /// </summary>
    public Object3D set(List<CVector3D> originalVertices, List<CVector3D> vertices, MeshList meshes, Color color) {
        this.originalVertices = originalVertices;
        this.vertices = vertices;
        this.meshes = meshes;
        this.color = color;
        this.autoGenerateTextures = false;
        // originalBounds is created at its declaration further down, so it already exists when set
        // runs.
        this.originalBounds.reset();
        originalBounds.update(originalVertices);
        return this;
    }

    /// <summary>
    /// Scales every working vertex by s about the point translation, or about the origin when
    /// translation is null. Example: vertex (2,0,0), translation (1,0,0) and s 3 give (1,0,0) * 3 =
    /// (3,0,0), then (4,0,0). originalVertices and originalBounds are not changed.
    /// </summary>
    public void scale(double s, CVector3D translation) {
        for (int i = 0; i < vertices.Count(); i++) {
            if (translation != null) {
                vertices[i] = vertices[i] - translation;
            }
            vertices[i] = vertices[i] * s;
            if (translation != null) {
                vertices[i] = vertices[i] + translation;
            }
        }
    }

    private ElvoRix.Locator.Box3 originalBounds = new ElvoRix.Locator.Box3();

    internal void setColor(Color color)
    {
        this.color = color;
    }

    /// <summary>
    /// Takes effect only when a mesh later builds its UVs; PlanarMesh.buildSpatialUV resets it to 0
    /// for every mesh that does not face the Z axis.
    /// </summary>
    internal void setTextureCoordinateRotation(double textureCoordinateRotation)
    {
        foreach (PlanarMesh mesh in this.meshes)
        {
            mesh.setTextureCoordinateRotation(textureCoordinateRotation);
        }
    }

    /// <summary>
    /// toPov uses this name as the texture of meshes without a material and declares nothing for
    /// it; setMaterial with a non-null Par clears it again.
    /// </summary>
    public void setExplicitMaterialName(String explicitMaterialName) {
        foreach (PlanarMesh mesh in this.meshes) {
            mesh.setExplicitMaterialName(explicitMaterialName);
        }
    }

    public List<CVector3D> getVertices(bool original) {
        if (original) {
            return originalVertices;
        }
        else {
            return vertices;
        }
    }

    /// <summary>
    /// Each mesh builds its UVs and texture as soon as the material is set, so vertices and ecs
    /// must already be in place.
    /// </summary>
    public void applyMaterial(Par par) {
        this.autoGenerateTextures = true;
        foreach (PlanarMesh mesh in this.meshes) {
            mesh.setMaterial(par);
        }
    }

    /// <summary>
    /// Meshes call this for the object's axes; it reads ecs, so setEcs must have been called first.
    /// </summary>
    public void getEcsConvertedVectors(out CVector3D x, out CVector3D y, out CVector3D z) {
        x = CAD.toGL(ecs.VectorX);
        y = CAD.toGL(ecs.VectorY);
        z = CAD.toGL(ecs.VectorZ);
    }

    public void setAutoGenerateTextures(bool autoGenerateTextures) {
        this.autoGenerateTextures = autoGenerateTextures;
    }

    /// <summary>
    /// The int is cast straight to EdgeClassification; only meshes whose cached classification
    /// equals it receive the material.
    /// </summary>
    public void applyMaterialToEdge(int edge, Par material) {
        EdgeClassification _edge = (EdgeClassification)edge;
        foreach (PlanarMesh mesh in this.meshes) {
            if (mesh.getEdgeClassification() == _edge) {
                mesh.setMaterial(material);
            }
        }
    }

    public void setElementType(String elementType) {
        this.elementType = elementType;
    }

    public MeshList getMeshes() {
        return meshes;
    }

    public PlanarMesh getMesh(int m) {
        return this.meshes[m];
    }

    /// <summary>
    /// Built fresh from the working vertices, so unlike originalBounds it reflects any scaling.
    /// </summary>
    internal ElvoRix.Locator.Box3 getBoundsVertices() {
        ElvoRix.Locator.Box3 bounds = new ElvoRix.Locator.Box3();
        for (int i = 0; i < this.vertices.Count(); i++) {
            bounds.update(this.vertices[i]);
        }
        return bounds;
    }

    /// <summary>
    /// Adds to base every normal in the list that lies within maxAngleDifferenceRad of it, then
    /// normalizes. The triangle's own normal is also in the list, so it counts twice. Example: base
    /// (0,0,1) with list {(0,0,1), (1,0,0)} at 80 degrees: (1,0,0) is 90 degrees off and skipped,
    /// and the sum (0,0,2) normalizes to (0,0,1).
    /// </summary>
    private CVector3D getNormal(CVector3D _base, List<CVector3D> normals, double maxAngleDifferenceRad)
    {
        CVector3D n = new CVector3D(_base);
        for (int i = 0; i < normals.Count(); i++) {
            CVector3D ni = normals[i];
            double angle = Utils.unsigned_angle(_base, ni);
            if (angle <= maxAngleDifferenceRad) {
                n += ni;
            }
        }
        n.Normalize();
        return n;
    }

    /// <summary>
    /// Writes one mesh block. index names a new color texture. The two lookups, shared across
    /// calls, ensure that each color and each material hash declare their texture only once. PNGs
    /// are written to tempDirectory and their names are added to generatedTextures, and name is the
    /// folder prefix used in image_map paths.
    /// </summary>
    public void toPov(int index, StreamWriter pov, Dictionary<Color, String> colorDefLookup, Dictionary<String, String> textureDefLookup, String tempDirectory, List<String> generatedTextures, bool smooth, String name)
    {
        pov.WriteLine("mesh {");
        // Maps each vertex index to the face normals of every triangle using it, gathered over all
        // meshes of the object, so smoothing also blends across mesh boundaries.
        Dictionary<int, List<CVector3D>> smoothVertexNormal = new Dictionary<int, List<CVector3D>>();
        // Texture names backed by an image map; only triangles using one of these get uv_vectors.
        Dictionary<String, bool> uvTextures = new Dictionary<String, bool>();
        if (smooth)
        {
            foreach(PlanarMesh mesh in this.meshes)
            {
                TriangleList triangles = mesh.getTriangles();
                if (triangles.Count() > 0)
                {
                    for(int i = 0; i < triangles.Count(); i++)
                    {
                        Triangle t = triangles[i];
                        if (!smoothVertexNormal.ContainsKey(t.a))
                        {
                            smoothVertexNormal[t.a] = new List<CVector3D>();
                        }
                        if (!smoothVertexNormal.ContainsKey(t.b))
                        {
                            smoothVertexNormal[t.b] = new List<CVector3D>();
                        }
                        if (!smoothVertexNormal.ContainsKey(t.c))
                        {
                            smoothVertexNormal[t.c] = new List<CVector3D>();
                        }
                        smoothVertexNormal[t.a].Add(t.n);
                        smoothVertexNormal[t.b].Add(t.n);
                        smoothVertexNormal[t.c].Add(t.n);
                    }
                }
            }
        }
        // Face normals more than 80 degrees from a triangle's own normal are not blended into its
        // vertex normals, so right-angled corners stay sharp.
        double angleThreshold = Utils.rad(80);
        foreach(PlanarMesh mesh in this.meshes)
        {
            TriangleList triangles = mesh.getTriangles();
            if (triangles.Count() > 0)
            {
                Par material = mesh.getMaterial();
                String cn = "Texture_col_" + index;
                CVector2D scalar = new CVector2D(1.0, 1.0);
                double textureAlteringCoefficient = 0.5;
                if (material == null)
                {
                    if (mesh.getExplicitMaterialName() != null && mesh.getExplicitMaterialName().Length > 0) {
                        cn = mesh.getExplicitMaterialName();
                    } else {
                        Color c = mesh.getParent().getColor();
                        // The first object using a color declares it under its own Texture_col_
                        // name with its index; later objects with that color reuse the name.
                        // Example: if objects 3 and 5 are both red, both end up with
                        // Texture_col_3.
                        if (colorDefLookup.ContainsKey(c)) {
                            cn = colorDefLookup[c];
                        }
                        else
                        {
                            pov.WriteLine("#declare " + cn + " = texture {");
                            pov.WriteLine("pigment{color rgb <" + Utils.fmt((c.R/255f)) + ", " + Utils.fmt((c.G/255f)) + ", " + Utils.fmt((c.B/255f)) + ">}");
                            pov.WriteLine("}");
                            pov.WriteLine("");
                            colorDefLookup[c] = cn;
                        }
                    }
                }
                else
                {
                    String cn_path = material.getTexturePath();
                    if (cn_path.Length > 0)
                    {
                        // This key selects the TextureLoader cache entry for the image variant,
                        // which supplies scalar; width and height are not used here.
                        String cn_key = cn_path + "_" + material.MirrorMappingX + "_" + material.MirrorMappingY + "_" + material.MapOnly1 + "_" + material.SizeX + "_" + material.SizeY;
                        int w = 0;
                        int h = 0;
                        TextureLoader.fromCache(cn_key, out w, out h, out scalar);
                    }
                    else
                    {
                        // Without an image, the raw image is looked up by a color key such as
                        // "200_10_10". The color comes from the material when it defined all three
                        // color keys, and otherwise from the object's color.
                        scalar.x = 1.0;
                        scalar.y = 1.0;
                        int r = 0;
                        int g = 0;
                        int b = 0;
                        if (material.hasColor())
                        {
                            r = material.ColorR;
                            g = material.ColorG;
                            b = material.ColorB;
                        }
                        else
                        {
                            Color c = mesh.getParent().getColor();
                            r = c.R;
                            g = c.G;
                            b = c.B;
                        }
                        cn_path = r + "_" + g + "_" + b;
                    }
                    // With MapOnly1, PlanarMesh has already normalized the UVs to 0..1 and the
                    // plain image is saved; otherwise the UVs are halved and the image is written
                    // through generateImage2x.
                    if (material.MapOnly1)
                    {
                        textureAlteringCoefficient = 1;
                        scalar.x = 1;
                        scalar.y = 1;
                    }
                    else
                    {
                        textureAlteringCoefficient = 0.5;
                    }
                    // Materials with equal hash share one declaration and one PNG; the name suffix
                    // is the lookup size before insertion, so names run Texture_mat_0,
                    // Texture_mat_1 and so on in order of first use.
                    String cn_key_2 = material.hash();
                    if (!textureDefLookup.ContainsKey(cn_key_2))
                    {
                        cn = "Texture_mat_" + textureDefLookup.Count();
                        textureDefLookup[cn_key_2] = cn;
                        String localPngName = cn + ".png";
                        Bitmap b = ImageUtils.getRawImageFromCache(cn_path);
                        if (material.MapOnly1)
                        {
                            // The file is written into tempDirectory, but the scene refers to it
                            // as name/file, so name has to match that folder relative to the
                            // scene.
                            b.Save(tempDirectory + "\\" + localPngName, System.Drawing.Imaging.ImageFormat.Png);
                        }
                        else
                        {
                            ImageUtils.generateImage2x(b, material).Save(tempDirectory + "\\" + localPngName);
                        }
                        generatedTextures.Add(localPngName);
                        pov.WriteLine("#declare " + cn + " = texture {");
                        pov.WriteLine("uv_mapping");
                        // Transparency and Mirroring are percentages: 25 becomes transmit all
                        // 0.25.
                        pov.WriteLine("pigment{image_map{png \"" + name + "/" + localPngName + "\" transmit all " + Utils.fmt(material.Transparency / 100f) + "}}");
                        pov.WriteLine("finish { reflection " + Utils.fmt(material.Mirroring / 100f) + " }");
                        pov.WriteLine("}");
                        pov.WriteLine("");
                        uvTextures[cn] = true;
                    }
                    else
                    {
                        cn = textureDefLookup[cn_key_2];
                        uvTextures[cn] = true;
                    }
                }
                // False for color and explicit-name textures, which get no uv_vectors.
                bool hasUV = uvTextures.ContainsKey(cn);
                for (int i = 0; i < triangles.Count(); i++)
                {
                    Triangle t = triangles[i];
                    CVector3D a = this.vertices[t.a];
                    CVector3D b = this.vertices[t.b];
                    CVector3D c = this.vertices[t.c];
                    // The z of every position and normal is negated, mirroring the data into
                    // POV-Ray's left-handed coordinate system.
                    pov.WriteLine(smooth ? "smooth_triangle {" : "triangle {");
                    if (smooth)
                    {
                        // Every vertex of these triangles has an entry, because the smooth pass
                        // above collected normals from the same triangles.
                        CVector3D an = getNormal(t.n, smoothVertexNormal[t.a], angleThreshold);
                        CVector3D bn = getNormal(t.n, smoothVertexNormal[t.b], angleThreshold);
                        CVector3D cNormal = getNormal(t.n, smoothVertexNormal[t.c], angleThreshold);
                        double ad = Utils.deg(Utils.unsigned_angle(an, t.n));
                        double bd = Utils.deg(Utils.unsigned_angle(bn, t.n));
                        double cd = Utils.deg(Utils.unsigned_angle(cNormal, t.n));
                        pov.Write("<" + Utils.fmt(a.x) + ", " + Utils.fmt(a.y) + ", " + Utils.fmt(-a.z) + ">, ");
                        pov.Write("<" + Utils.fmt(an.x) + ", " + Utils.fmt(an.y) + ", " + Utils.fmt(-an.z) + ">, ");
                        pov.Write("<" + Utils.fmt(b.x) + ", " + Utils.fmt(b.y) + ", " + Utils.fmt(-b.z) + ">, ");
                        pov.Write("<" + Utils.fmt(bn.x) + ", " + Utils.fmt(bn.y) + ", " + Utils.fmt(-bn.z) + ">, ");
                        pov.Write("<" + Utils.fmt(c.x) + ", " + Utils.fmt(c.y) + ", " + Utils.fmt(-c.z) + ">, ");
                        pov.WriteLine("<" + Utils.fmt(cNormal.x) + ", " + Utils.fmt(cNormal.y) + ", " + Utils.fmt(-cNormal.z) + "> ");
                    } else { 
                        pov.Write("<" + Utils.fmt(a.x) + ", " + Utils.fmt(a.y) + ", " + Utils.fmt(-a.z) + ">, ");
                        pov.Write("<" + Utils.fmt(b.x) + ", " + Utils.fmt(b.y) + ", " + Utils.fmt(-b.z) + ">, ");
                        pov.WriteLine("<" + Utils.fmt(c.x) + ", " + Utils.fmt(c.y) + ", " + Utils.fmt(-c.z) + "> ");
                    }
                    if (hasUV)
                    {
                        // Each UV is divided by scalar per component, multiplied by the
                        // coefficient, and written with v negated. Example: uv (3,2), scalar (1,1)
                        // and coefficient 0.5 give <1.5, -1>.
                        CVector2D ta = Utils.div(t.ta, scalar) * textureAlteringCoefficient;
                        CVector2D tb = Utils.div(t.tb, scalar) * textureAlteringCoefficient;
                        CVector2D tc = Utils.div(t.tc, scalar) * textureAlteringCoefficient;
                        pov.Write("uv_vectors <" + Utils.fmt(ta.x) + ", " + Utils.fmt(-ta.y) + ">, ");
                        pov.Write("<" + Utils.fmt(tb.x) + ", " + Utils.fmt(-tb.y) + ">, ");
                        pov.WriteLine("<" + Utils.fmt(tc.x) + ", " + Utils.fmt(-tc.y) + "> ");
                    }
                    pov.WriteLine("texture { " + cn + " }");
                    pov.WriteLine("}");
                }
            }
            
        }
        pov.WriteLine("}");
        pov.WriteLine("");
    }
}
}
