/*
 * Wraps the Call functions for building solids (cuboid, cylinder, prism, cone, sphere, torus,
 * sweep and planar faces) and for boolean operations between bodies, passing point lists to the
 * native calls as arrays. On top of these it derives a cuboid's eight corner points from its body
 * box and coordinate system, and can replace a cuboid by six coloured planar faces. It also tags
 * the faces of a body with values from a SubAttrData object through TraverseBody callbacks, or
 * removes those tags again, and builds rounded-rectangle prisms that are tagged right after
 * creation. SubAttrData carries the tag values plus a colour that can be random, stepped per node,
 * or encoded from an eid and index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using static AlsaZo.Megacad;
using VelraLin;

namespace AlsaZo
{
  public static class Obj3D
  {
    public static CMegaObj3D FromAdf(CAdf adf)
    {
      return Call.AdfToBody(adf);
    }
    public static CMegaObj3D CreateCuboid(
      double width,
      double depth,
      double height,
      CMat44 ecs )
    {
      return Call.CreateCuboid(width, depth, height, ecs);
    }
    public static CMegaObj3D CreateCylinder(
      double height,
      double major,
      double minor,
      CMat44 lcs)
    {
      return Call.CreateCylinder(height, major, minor, lcs);
    }
    public static CMegaObj3D CreateCylinder(
      double height,
      double radius,
      CMat44 lcs)
    {
      // For a circular cylinder, both radii of the elliptical overload get the same value.
      return CreateCylinder(height, radius, radius, lcs);
    }
    /// <summary>
    /// Create a prism.
    /// </summary>
    /// <param name="ppt">Polygon</param>
    /// <param name="height">Height</param>
    /// <param name="lcs">LCS (x-y for the location of the polygon).</param>
    public static CMegaObj3D CreatePrism( 
      List<CPolyPt> ppt, 
      double height, 
      CMat44 lcs )
    {
      // The polygon is extruded along +z of the lcs as a solid.
      CVector3D vec = new CVector3D(0, 0, 1);
      return CreatePrism(ppt, height, vec, true, lcs);
    }
    /// <summary>
    /// Create a prism.
    /// </summary>
    public static CMegaObj3D CreatePrism( 
      List<CPolyPt> ppt, 
      double height, 
      CVector3D vec, 
      bool isSolid,
      CMat44 lcs )
    {
      return Call.CreatePrism(ppt.ToArray(), height, vec, isSolid, lcs);
    }
    public static CMegaObj3D CreateCone(
      double height,
      double major,
      double minor,
      double top,
      CMat44 ecs )
    {
      return Call.CreateCone(height, major, minor, top, ecs);
    }
    public static CMegaObj3D CreateSphere(
      double rad,
      CMat44 ecs )
    {
      return Call.CreateSphere( rad, ecs );
    }
    public static CMegaObj3D CreateTorus(
      double major,
      double minor,
      CMat44 ecs )
    {
      return Call.CreateTorus(major, minor, ecs);
    }
    public static CMegaObj3D CreateSweepBody(
      List<CPolyPt> pptPath,
      CMat44 ecsPath,
      List<CPolyPt> pptProf,
      CMat44 ecsProf,
      bool rigid,
      bool isSolid )
    {
      return Call.CreateSweepBody(
        pptPath.ToArray(), ecsPath, pptProf.ToArray(), ecsProf, 
        rigid, isSolid );
    }
    public static CMegaObj3D CreatePlanarFace(
      List<CPolyPt> ppt, 
      Matrix4x4 ecs )
    {
      return Call.PlanarFace(ppt.ToArray(), (CMat44)ecs);
    }
    public static CMegaObj3D CreatePlanarFace(
      CPoint3D pnt1,
      CPoint3D pnt2,
      CPoint3D pnt3)
    {
      return Call.PointsToFace(pnt1, pnt2, pnt3);
    }
    public static CMegaObj3D CreatePlanarFace( List<CPoint3D> points )
    {
      return Call.Pnt3DToFace(points.ToArray());
    }
    public static CMegaObj3D BodyUnite( 
      CMegaObj3D tool, 
      CMegaObj3D blank, 
      bool deleteTool, 
      bool deleteBlank, 
      CMat44 ecs )
    {
      // A null tool or blank returns null without calling Call.
      if (tool == null || blank == null)
        return null;
      CMegaObj3D body = 
        Call.BodyUnite(tool, blank, deleteTool,deleteBlank,ecs);
      // The result takes over the blank's id, so code holding the blank's id keeps referring to
      // the combined body.
      if (body != null) body.id = blank.id;
      return body;
    }
    public static CMegaObj3D BodySubtract( 
      CMegaObj3D tool, 
      CMegaObj3D blank, 
      bool deleteTool, 
      bool deleteBlank, 
      CMat44 ecs )
    {
      if (tool == null || blank == null)
        return null;
      CMegaObj3D body =
        Call.BodySubtract(tool, blank, deleteTool, deleteBlank, ecs);
      // The result takes over the blank's id, as in BodyUnite.
      if (body != null) body.id = blank.id;
      return body;
    }
    public static CMegaObj3D BodyIntersect( 
      CMegaObj3D tool, 
      CMegaObj3D blank, 
      bool deleteTool, 
      bool deleteBlank, 
      CMat44 ecs )
    {
      if (tool == null || blank == null)
        return null;
      CMegaObj3D body =
        Call.BodyIntersect(tool, blank, deleteTool, deleteBlank, ecs);
      // The result takes over the blank's id, as in BodyUnite.
      if (body != null) body.id = blank.id;
      return body;
    }
    /// <summary>
    /// Extents come from the body box, but the offsets start at the ecs origin, not at the box's
    /// lower-left corner. Indices 0 to 3 form the bottom rectangle (0,0), (w,0), (w,d), (0,d), and
    /// 4 to 7 form the same rectangle at height h.
    /// </summary>
    public static CPoint3D[] GetCuboidPoints(CMegaObj3D ent)
    {
      CPoint3D[] pts = new CPoint3D[8];
      CBox3D box = ent.GetBodyBox();
      double width = box.UpperRight.x - box.LowerLeft.x;
      double depth = box.UpperRight.y - box.LowerLeft.y;
      double height = box.UpperRight.z - box.LowerLeft.z;
      CMat44 ecs = ent.ecs;

      CVector3D pt = new CVector3D(0, 0, 0);
      // Each local offset is multiplied by the ecs and the translation is added. For example, with
      // an identity ecs, w=2, d=1 and h=3 give pts[6] = (2,1,3).
      pts[0] = (ecs * pt + ecs.Translation).ToPoint3D();
      pt = new CVector3D(width, 0, 0);
      pts[1] = (ecs * pt + ecs.Translation).ToPoint3D();
      pt = new CVector3D(width, depth, 0);
      pts[2] = (ecs * pt + ecs.Translation).ToPoint3D();
      pt = new CVector3D(0, depth, 0);
      pts[3] = (ecs * pt + ecs.Translation).ToPoint3D();

      pt = new CVector3D(0, 0, height);
      pts[4] = (ecs * pt + ecs.Translation).ToPoint3D();
      pt = new CVector3D(width, 0, height);
      pts[5] = (ecs * pt + ecs.Translation).ToPoint3D();
      pt = new CVector3D(width, depth, height);
      pts[6] = (ecs * pt + ecs.Translation).ToPoint3D();
      pt = new CVector3D(0, depth, height);
      pts[7] = (ecs * pt + ecs.Translation).ToPoint3D();
      return pts;
    }
    private static UInt32 CreateFace( List<CPoint3D> pts, Color color)
    {
      // Each face gets the given colour and width 5, then is created in the drawing and disposed.
      CMegaObj3D face = CreatePlanarFace(pts);
      face.attr.rgb = color;
      face.attr.wid = 5;
      face.CreateAndDispose();
      return face.id;
    }
    public static void CreateCuboidFaces(CMegaObj3D ent)
    {
      // The faces are: bottom red, top green, the y=0 side blue, the y=depth side purple, the x=0
      // side orange, and the x=width side light cyan.
      CPoint3D[] pts = GetCuboidPoints(ent);
      CreateFace(new List<CPoint3D>() {pts[0], pts[1], pts[2], pts[3]}, Color.Red);
      CreateFace(new List<CPoint3D>() { pts[4], pts[5], pts[6], pts[7] }, Color.Green);
      CreateFace(new List<CPoint3D>() { pts[0], pts[1], pts[5], pts[4] }, Color.Blue);
      CreateFace(new List<CPoint3D>() { pts[3], pts[2], pts[6], pts[7] }, Color.Purple);
      CreateFace(new List<CPoint3D>() { pts[0], pts[3], pts[7], pts[4] }, Color.Orange);
      CreateFace(new List<CPoint3D>() { pts[1], pts[2], pts[6], pts[5] }, Color.LightCyan);
      // The cuboid itself is removed once its six faces are in the drawing.
      ent.Delete();
      Megacad.Savecount();
    }

    /// <summary>
    /// This TraverseBody callback expects para to be a SubAttrData. Only face sub-entities are
    /// written; other types pass through. It always returns Continue, so every face of the body is
    /// visited.
    /// </summary>
    private static CB_Return cbTraverseAdd(CTrvObjSub trv, object para)
    {
      if (trv.sub != null)
      {
        if (trv.type == TraverseTypes.Face)
        {
          CPlane plane = trv.gdata as CPlane;
          SubAttrData subPara = para as SubAttrData;

          uint eidNum = subPara.Eid;
          uint indexNum = subPara.Index;

          trv.sub.WriteEid(eidNum);
          trv.sub.WriteIndex(indexNum);

          // Plane type is written only when the face normal is exactly parallel to z; the exact
          // comparison skips a normal with z = 0.9999999.
          double vectorZ = Math.Abs(plane.normal.z);
          if (vectorZ == 1)
          {
            trv.sub.WritePlaneType(subPara.PlaneType);
          }
        }
      }
      return CB_Return.Continue;
    }
    private static CB_Return cbTraverseDeleteAll(CTrvObjSub trv, object para)
    {
      if (trv.sub != null)
      {
        if (trv.type == TraverseTypes.Face)
        {
          // Removes five sub-attributes, including FullPath and MatKey, which cbTraverseAdd does
          // not write.
          trv.sub.DelSubAttr("FullPath");
          trv.sub.DelSubAttr("PlaneType");
          trv.sub.DelSubAttr("MatKey");
          trv.sub.DelSubAttr("Eid");
          trv.sub.DelSubAttr("Index");
        }
      }
      return CB_Return.Continue;
    }

    /// <summary>
    /// Builds a len by wid rectangle centred on the origin, with its corners rounded by rad, and
    /// extrudes it by hig. The point list always ends on its first point: rad = 0 gives five
    /// points, and rad = wid/2 skips the straight end edges, leaving seven points and fully rounded
    /// ends.
    /// </summary>
    public static CMegaObj3D CreateOvalBody(double len, double wid, double rad, double hig, SubAttrData subData, CMat44 ecs = null)
    {
      List<CPolyPt> pptBlank = new List<CPolyPt>();
      double x = 0;
      pptBlank.Add(new CPolyPt(0, -len / 2 + rad, -wid / 2));
      pptBlank.Add(new CPolyPt(0, len / 2 - rad, -wid / 2));
      if (rad > 0)
      {
        // x is computed once from the first corner and reused for the points of the other three
        // rounded corners; points on straight edges carry 0.
        x = Utils2.RadiusToHeight(pptBlank.Last().pnt.ToArray(), new CPoint2D(len / 2, -wid / 2 - rad).ToArray(), rad, false, false);
        pptBlank.Add(new CPolyPt(x, len / 2, -wid / 2 + rad));
      }
      if (rad < wid / 2)
      {
        pptBlank.Add(new CPolyPt(0, len / 2, wid / 2 - rad));
      }
      if (rad > 0)
      {
        pptBlank.Add(new CPolyPt(x, len / 2 - rad, wid / 2));
      }

      pptBlank.Add(new CPolyPt(0, -len / 2 + rad, wid / 2));
      if (rad > 0)
      {
        pptBlank.Add(new CPolyPt(x, -len / 2, wid / 2 - rad));
      }
      if (rad < wid / 2)
      {
        pptBlank.Add(new CPolyPt(0, -len / 2, -wid / 2 + rad));
      }
      if (rad > 0)
      {
        pptBlank.Add(new CPolyPt(x, -len / 2 + rad, -wid / 2));
      }

      // The outline is extruded as a solid along +z of ecs, and a null ecs is passed on unchanged.
      // The resulting body's faces are then tagged with subData.
      CMegaObj3D body = CreatePrism(pptBlank, hig, ecs);
      if (body != null)
        body.TraverseBody(TraverseBodyFlags.None, cbTraverseAdd, subData);
      return body;
    }
    public static void WriteCamData(CMegaObj3D body, SubAttrData subData)
    {
      // Writes the same face tags as CreateOvalBody onto an existing body; there is no null check
      // here.
      body.TraverseBody(TraverseBodyFlags.None, cbTraverseAdd, subData);
    }
    public static void DeleteAllCamData(CMegaObj3D body)
    {
      body.TraverseBody(TraverseBodyFlags.None, cbTraverseDeleteAll, null);
    }
  }

  /// <summary>
  /// Holds the values that cbTraverseAdd writes onto body faces, plus a display colour.
  /// </summary>
  public class SubAttrData
  {
    public string PlaneType { get; set; }
    public string FullPath { get; set; }
    public string MatKey { get; set; }
    public uint Eid { get; set; }
    public uint Index { get; set; }
    public Color Col { get; set; }

    public override string ToString()
    {
      // An Eid of 0 gives an empty text.
      if (Eid == 0) return "";
      return string.Concat(
        "Plane type: ", PlaneType, 
        "   MatKey: ", MatKey,
        "   Eid: ", Eid, 
        "   Index: ", Index, 
        "   Full path: ", FullPath);
    }
    public void RandomColor()
    {
      // A new Random() seeded from the clock can repeat its sequence for calls within the same
      // tick on .NET Framework; the short sleep spaces the seeds apart. Next(256) gives each
      // channel a value from 0 to 255.
      System.Threading.Thread.Sleep(10);
      Random ran = new Random();
      int n = 256;
      int red = ran.Next(n);
      int green = ran.Next(n);
      int blue = ran.Next(n);
      Col = Color.FromArgb(red, green, blue);
    }
    internal void SetColor(Color color, ElvoRix.MTpro.ElementNode node)
    {
      // Without a node, the colour is random and no counter is changed.
      if (node == null)
      {
        RandomColor();
        return;
      }
      // Each call raises node.ColorIndex by one and adds it to the blue value, wrapping past 255.
      // Example: B = 250 with ColorIndex going to 8 gives 258 % 256 = 2.
      int blue = color.B + ++node.ColorIndex;
      if (blue > 255)
        blue %= 256;
      Col = Color.FromArgb(color.R, color.G, blue);
    }

    /// <summary>
    /// Packs eid into red and green as base-256 digits and idx into blue; for example, eid 600
    /// gives red 2 and green 88. Color.FromArgb throws for components above 255, so eid must stay
    /// below 65536 and idx below 256.
    /// </summary>
    internal void SetColor(uint eid, uint idx)
    {
      uint red = 0;
      if (eid > 255)
      {
        red = (uint)Math.Floor(eid / 256d);
        eid -= red * 256;
      }
      Col = Color.FromArgb((
        int)red, (int)eid, (int)idx);
    }
  }
}
