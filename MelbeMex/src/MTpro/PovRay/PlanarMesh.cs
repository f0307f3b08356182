/*
 * Holds one flat group of triangles belonging to an Object3D, with vertex indices pointing into
 * the parent's working vertex list. Setting a material triggers texture-coordinate generation:
 * each vertex is projected onto two of the parent's axes, chosen from the plane normal. The UVs
 * are then rotated and scaled to tile units of the generated texture, and finally either
 * normalized to 0..1 or shifted by a random offset. The mesh also classifies its plane against the
 * parent's axes and caches the result, which Object3D.applyMaterialToEdge compares. Object3D.toPov
 * later reads the triangles, their UVs, and the material or explicit name held here.
 */
using ElvoRix.Locator;
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace MTpro.PovRay
{
class PlanarMesh
{
    /// <summary>
    /// Shared by all meshes, so random UV offsets differ between meshes and between runs.
    /// </summary>
    private static Random rand = new Random();

    private Object3D parent;
    private TriangleList triangles;

    private double textureCoordinateRotation;
    private String explicitMaterialName;
    private Par material;
    private bool canBuildTexture;
    /// <summary>
    /// Holds the value returned by ImageUtils.generateTexture.
    /// </summary>
    private int texture;
    /// <summary>
    /// Undefined means not yet computed; getEdgeClassification fills this in and then keeps it.
    /// </summary>
    private EdgeClassification edge;
    public PlanarMesh(Object3D parent)
    {
        this.parent = parent;
        this.textureCoordinateRotation = 0.0;
        this.canBuildTexture = true;
        this.edge = EdgeClassification.Undefined;
    }

    public PlanarMesh set(CVector3D meshPoint, TriangleList triangles) {
        this.triangles = triangles;
        return this;
    }

    public void init() {
        // nothing
    }

    internal void setTextureCoordinateRotation(double textureCoordinateRotation)
    {
        this.textureCoordinateRotation = textureCoordinateRotation;
    }

    internal void setExplicitMaterialName(String explicitMaterialName)
    {
        this.explicitMaterialName = explicitMaterialName;
    }

    public Par getMaterial()
    {
        return this.material;
    }

    public String getMaterialHash()
    {
        Par m = this.getMaterial();
        if (m == null)
        {
            return "color_" + parent.getColor();
        }
        else
        {
            return m.hash();
        }
    }

    /// <summary>
    /// A non-null material clears the explicit name so that toPov uses the material instead.
    /// canBuildTexture is set true in the constructor, so the UVs are rebuilt at once. Setting null
    /// leaves the UVs and the name unchanged.
    /// </summary>
    internal void setMaterial(Par par)
    {
        if (par != null)
        {
            this.explicitMaterialName = "";
        }
        this.getMaterialHash();
        this.material = par;
        if (this.material != null && this.canBuildTexture)
        {
            this.generateTextureNg();
        }
    }

    /// <summary>
    /// Orthogonal projection of c onto the line through a and b. Example: for a (0,0,0), b (2,0,0)
    /// and c (1,5,0), the dot product 2 over the squared length 4 gives 0.5, so the result is
    /// (1,0,0).
    /// </summary>
    private CVector3D project(CVector3D a, CVector3D b, CVector3D c)
    {
        return a + (b - a) * (Utils.dot(c - a, b - a) / Utils.lengthSquared(b - a));
    }

    /// <summary>
    /// The signed distance along the axis is returned, so points behind the base map to negative
    /// values.
    /// </summary>
    private double UV(CVector3D _base, CVector3D axis, CVector3D p)
    {
        // Example: base at the origin, axis (1,0,0) and p (-3,4,0) give the projection (-3,0,0),
        // length 3 and a negative sign, so the result is -3. The axis length does not scale the
        // result.
        CVector3D d = project(_base, _base + axis, p) - _base;
        return Math.Sign(Utils.dot(d, axis)) * d.GetLength();
    }

    private CVector2D UV(CVector3D _base, CVector3D axisU, CVector3D axisV, CVector3D p)
    {
        return new CVector2D(this.UV(_base, axisU, p), this.UV(_base, axisV, p));
    }

    /// <summary>
    /// The first vertex of the first triangle is the UV origin, and the first triangle's normal
    /// stands for the whole plane, so at least one triangle is needed.
    /// </summary>
    private void buildSpatialUV()
    {
        CVector3D vectorX;
        CVector3D vectorY;
        CVector3D vectorZ;
        parent.getEcsConvertedVectors(out vectorX, out vectorY, out vectorZ);

        List<CVector3D> vs = parent.getVertices(false);

        CVector3D _base = vs[this.triangles[0].a];

        CVector3D[,] axi = new CVector3D[3, 2]{
            { vectorX, vectorY },
            { vectorX, vectorZ },
            { vectorY, vectorZ }
        };

        // Fix complanarity

        CVector3D oldNormal = this.triangles[0].n;

        // A normal along ±X takes the Y/Z pair, ±Y the X/Z pair and ±Z the X/Y pair; only the Z
        // case keeps textureCoordinateRotation.
        if (Utils.equals(oldNormal, vectorX, Utils.EPS) || Utils.equals(oldNormal, -vectorX, Utils.EPS))
        {
            vectorX = axi[2, 0];
            vectorY = axi[2, 1];
            this.textureCoordinateRotation = 0;
        }
        else if (Utils.equals(oldNormal, vectorY, Utils.EPS) || Utils.equals(oldNormal, -vectorY, Utils.EPS))
        {
            vectorX = axi[1, 0];
            vectorY = axi[1, 1];
            this.textureCoordinateRotation = 0;
        }
        else if (Utils.equals(oldNormal, vectorZ, Utils.EPS) || Utils.equals(oldNormal, -vectorZ, Utils.EPS))
        {
            vectorX = axi[0, 0];
            vectorY = axi[0, 1];
        }
        else
        {
            // For tilted planes, index i of the largest normal component picks row 2 - i, matching
            // the explicit cases: index 1 selects X and Z.
            int maxAbsComponent = Utils.maxAbsIndex(oldNormal);
            vectorX = axi[2 - maxAbsComponent, 0];
            vectorY = axi[2 - maxAbsComponent, 1];
            this.textureCoordinateRotation = 0;
        }

        // UV distances are multiplied by the reciprocal of Converter.getScale(); with a scale of
        // 10, a distance of 500 becomes 50.
        double scale = 1.0 / Converter.getScale();

        for (int i = 0; i < this.triangles.Count; i++)
        {
            Triangle t = this.triangles[i];
            t.ta = this.UV(_base, vectorX, vectorY, vs[t.a]) * scale;
            t.tb = this.UV(_base, vectorX, vectorY, vs[t.b]) * scale;
            t.tc = this.UV(_base, vectorX, vectorY, vs[t.c]) * scale;
        }
    }

    private void generateTextureNg()
    {
        if (this.material != null)
        {
            this.buildSpatialUV();
            Par material = this.getMaterial();
            if (material.Rotation != 0 || !Utils.eq(this.textureCoordinateRotation, 0))
            {
                // The angle is the material's Rotation plus textureCoordinateRotation, in degrees,
                // negated; Rotation 30 rotates the UVs by -30 degrees about the UV origin.
                var angle = -Utils.rad(material.Rotation + textureCoordinateRotation);
                CMat44 matrix = new CMat44();
                matrix.RotateAxisZ(angle);
                CVector3D zero = new CVector3D(0, 0, 0);

                for (int i = 0; i < this.triangles.Count(); i++)
                {
                    Triangle t = this.triangles[i];
                    t.ta = Utils.toVector2D(matrix * (t.ta.ToVector3D() - zero) + zero, 2);
                    t.tb = Utils.toVector2D(matrix * (t.tb.ToVector3D() - zero) + zero, 2);
                    t.tc = Utils.toVector2D(matrix * (t.tc.ToVector3D() - zero) + zero, 2);
                }
            }
            Box2 uvBox = new Box2();
            for (int i = 0; i < this.triangles.Count(); i++)
            {
                Triangle t = this.triangles[i];
                uvBox.update(t.ta);
                uvBox.update(t.tb);
                uvBox.update(t.tc);
            }
            // Box size is truncated to int with a floor of 4: widths 2.7 and 37.9 become 4 and 37.
            int bxWidth = Math.Max((int)uvBox.w, 4);
            int bxHeight = Math.Max((int)uvBox.h, 4);
            int ni1 = 1;
            int ni2 = 1;
            Color color = parent.getColor();
            CVector2D scale = new CVector2D();
            this.texture = ImageUtils.generateTexture(material, color, bxWidth, bxHeight, out ni1, out ni2, out scale);
            CVector2D bxSize = new CVector2D(bxWidth, bxHeight);
            CVector2D niSize = new CVector2D(ni1, ni2);
            CVector2D ps = new CVector2D(material.SizeX, material.SizeY);
            uvBox.reset();
            for (int i = 0; i < this.triangles.Count(); i++)
            {
                Triangle t = this.triangles[i];
                // Multiplying by niSize and later dividing by it cancels out, so each UV ends as
                // uv * scale / (SizeX, SizeY) per component. With scale (1,1) and size 300,
                // (150,600) becomes (0.5,2) in tile units.
                CVector2D s = Utils.div(niSize, ps);
                t.ta = Utils.mul(t.ta, s);
                t.tb = Utils.mul(t.tb, s);
                t.tc = Utils.mul(t.tc, s);
                t.ta = Utils.mul(t.ta, scale);
                t.tb = Utils.mul(t.tb, scale);
                t.tc = Utils.mul(t.tc, scale);

                t.ta = Utils.div(t.ta, niSize);
                t.tb = Utils.div(t.tb, niSize);
                t.tc = Utils.div(t.tc, niSize);

                uvBox.update(t.ta);
                uvBox.update(t.tb);
                uvBox.update(t.tc);
            }

            // UVs are normalized to the mesh's UV extent: with min (2,1) and size (4,2), the point
            // (4,2) maps to (0.5,0.5).
            if (material.MapOnly1)
            {
                uvBox.reset();
                for (int i = 0; i < this.triangles.Count(); i++)
                {
                    Triangle t = this.triangles[i];
                    uvBox.update(t.ta);
                    uvBox.update(t.tb);
                    uvBox.update(t.tc);
                }
                CVector2D uvBoxMin = uvBox.Min.ToVector2D();
                CVector2D uvBoxBounds = new CVector2D(uvBox.w, uvBox.h);
                for (int i = 0; i < this.triangles.Count(); i++)
                {
                    Triangle t = this.triangles[i];
                    t.ta = Utils.div(Utils.sub(t.ta, uvBoxMin), uvBoxBounds);
                    t.tb = Utils.div(Utils.sub(t.tb, uvBoxMin), uvBoxBounds);
                    t.tc = Utils.div(Utils.sub(t.tc, uvBoxMin), uvBoxBounds);
                }
            }
            else
            {
                double xWidth = uvBox.w;
                double yHeight = uvBox.h;
                CVector2D rndCoefficient = new CVector2D(0, 0);
                // When the UV box is under 1 in both directions, the offset stays within the
                // leftover space, for example 0..0.6 for a width of 0.4; larger meshes get an
                // offset in -1..1 per axis.
                if (xWidth < 1 && yHeight < 1)
                {
                    double xDiff = 1 - xWidth;
                    double yDiff = 1 - yHeight;
                    // Next() % 1001 gives 0..1000, so the fraction moves in steps of 0.001.
                    rndCoefficient.x = (rand.Next() % 1001) / 1000.0; // 0.0 .. 1.0
                    rndCoefficient.y = (rand.Next() % 1001) / 1000.0; // 0.0 .. 1.0
                    rndCoefficient.x *= xDiff;
                    rndCoefficient.y *= yDiff;
                }
                else
                {
                    rndCoefficient.x = (rand.Next() % 1001) / 500.0 - 1.0; // -1.0 .. 1.0
                    rndCoefficient.y = (rand.Next() % 1001) / 500.0 - 1.0; // -1.0 .. 1.0
                }
                for (int i = 0; i < this.triangles.Count(); i++)
                {
                    Triangle t = this.triangles[i];
                    t.ta = Utils.add(t.ta, rndCoefficient);
                    t.tb = Utils.add(t.tb, rndCoefficient);
                    t.tc = Utils.add(t.tc, rndCoefficient);
                }
            }
        }
    }

    /// <summary>
    /// Compares the first triangle's normal with the parent's axes: ±Z is Main, +X Left, -X Right,
    /// -Y Top, +Y Bottom, and anything else Front. The result is cached, so later changes to the
    /// parent's axes are not seen.
    /// </summary>
    public EdgeClassification getEdgeClassification() {
        if (edge != EdgeClassification.Undefined) {
            return edge;
        }

        CVector3D vectorX;
        CVector3D vectorY;
        CVector3D vectorZ;
        parent.getEcsConvertedVectors(out vectorX, out vectorY, out vectorZ);

        CVector3D y = this.triangles[0].n;
        if (Utils.equals(y, vectorZ, Utils.EPS) || Utils.equals(y, -vectorZ, Utils.EPS))
        {
            edge = EdgeClassification.Main;
        }
        else if (Utils.equals(y, vectorX, Utils.EPS) || Utils.equals(y, -vectorX, Utils.EPS))
        {
            edge = Utils.equals(y, vectorX, Utils.EPS) ? EdgeClassification.Left : EdgeClassification.Right;
        }
        else if (Utils.equals(y, vectorY, Utils.EPS) || Utils.equals(y, -vectorY, Utils.EPS))
        {
            edge = Utils.equals(y, -vectorY, Utils.EPS) ? EdgeClassification.Top : EdgeClassification.Bottom;
        }
        else
        {
            edge = EdgeClassification.Front;
        }
        return edge;
    }

    internal TriangleList getTriangles()
    {
        return triangles;
    }

    internal String getExplicitMaterialName()
    {
        return explicitMaterialName;
    }

    internal Object3D getParent()
    {
        return parent;
    }
}
}
