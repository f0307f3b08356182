/*
 * Builds drilled-hole cylinders on one face of a box-shaped element from values held in
 * Parameters: face, origin codes, offsets, spacing, count, diameters and depths. Insert checks the
 * drawing and activity flags, finds the element's CAD entity and passes its ecs to PrepareEcsList.
 * PrepareEcsList turns each '#'-separated code in PosH into a placement matrix and a
 * step-direction vector, kept in ecsDistList. InsertHoles then draws Qty holes for each entry,
 * stepping by DistL, DistW and DistT after each one. Elem and Poz must be set before Insert runs,
 * and the lists are rebuilt on every Insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using AlsaZo;
using VelraLin.LanguageSupport;

using MelbeMex;

namespace ElvoRix.MTpro
{
  /// <summary>
  /// A hole node whose values live in the inherited Parameters collection; the typed properties
  /// below read and write it by key, so these keys must match the names registered in Init.
  /// </summary>
  public class MTFreeHoles : HoleNode
  {
    /// <summary>
    /// Element whose L, W and T size the layout and whose Eid finds its CAD entity; not serialized,
    /// so it must be assigned again after loading, and Clone copies only the reference.
    /// </summary>
    [XmlIgnore]
    public ElementNode Elem;
    /// <summary>
    /// Macro that supplies the DrawHoles flag, the CAD entity lookup, the node data used for the
    /// eid and the id passed to FindLastId.
    /// </summary>
    [XmlIgnore]
    public MTproMacro Poz;
    [XmlIgnore]
    public CuboidFaces Side
    {
      // The face is stored as a float parameter and read back through ValueInt, so a value outside
      // the six faces used in PrepareEcsList matches no case there.
      get { return (CuboidFaces)Parameters.Get<ParFloat>("Side").ValueInt; }
      set { Parameters["Side"].Value = value; }
    }
    [XmlIgnore]
    public string PosH
    {
      // Holds '#'-separated integer codes, each cast to FaceOrigins; "3#7" yields two placements.
      // Split on an empty string still returns one empty item, which is converted and added.
      get { return Parameters.Get<ParString>("PosH").Value; }
      set { Parameters["PosH"].Value = value; }
    }

    /// <summary>
    /// Offsets from a face edge or midpoint; read from Parameters on each access, so every edit is
    /// seen without caching.
    /// </summary>
    private double odmL { get { return Parameters.Get<ParFloat>("OfL").Value; } }
    private double odmW { get { return Parameters.Get<ParFloat>("OfW").Value; } }
    private double odmT { get { return Parameters.Get<ParFloat>("OfT").Value; } }
    /// <summary>
    /// Spacing between holes in one row, applied after each hole in InsertHoles along the sign
    /// given by the direction vector.
    /// </summary>
    private double distL { get { return Parameters.Get<ParFloat>("DistL").Value; } }
    private double distW { get { return Parameters.Get<ParFloat>("DistW").Value; } }
    private double distT { get { return Parameters.Get<ParFloat>("DistT").Value; } }
    /// <summary>
    /// Holes per origin; zero or a negative value makes the InsertHoles loop draw nothing.
    /// </summary>
    private int qty { get { return Parameters.Get<ParFloat>("Qty").ValueInt; } }
    private double dia { get { return Parameters.Get<ParFloat>("Dia").Value; } }
    private double dep { get { return Parameters.Get<ParFloat>("Dep").Value; } }
    /// <summary>
    /// Second cylinder set behind the first along the local z axis; drawn only when dep2 * dia2 is
    /// positive.
    /// </summary>
    private double dia2 { get { return Parameters.Get<ParFloat>("Dia2").Value; } }
    private double dep2 { get { return Parameters.Get<ParFloat>("Dep2").Value; } }

    /// <summary>
    /// One entry per origin in positions: the ecs for the first hole and a direction whose
    /// components are -1, 0 or 1. InsertHoles moves these matrices in place while stepping, so they
    /// end at the last hole's position.
    /// </summary>
    private List<Tuple<CMat44, CVector3D>> ecsDistList;
    /// <summary>
    /// Parsed PosH codes, index-aligned with ecsDistList.
    /// </summary>
    private List<FaceOrigins> positions;

    public MTFreeHoles()
    {
      // Init runs only in this constructor; the copy constructor gets its parameters from
      // base(other).
      Name = LangSupp.MTpro.LoadString("ProstaLuknja", "ProstaLuknja");
      ecsDistList = new List<Tuple<CMat44, CVector3D>>();
      positions = new List<FaceOrigins>();
      Init();
    }
    public MTFreeHoles(MTFreeHoles other)
      : base(other)
    {
      // Fresh work lists so a clone never shares ecsDistList or positions with its source; Elem
      // and Poz are set by Clone, not here.
      ecsDistList = new List<Tuple<CMat44, CVector3D>>();
      positions = new List<FaceOrigins>();
    }

    public override MelbeMex.DrillTypes Type { get { return DrillTypes.FreeHoles; } }
    public override NodeObject Clone()
    {
      // The two non-serialized references are copied after construction because the copy
      // constructor does not set them.
      return new MTFreeHoles(this) { Elem = Elem, Poz = Poz };
    }

    /// <summary>
    /// Registers every parameter with its default: Side 1, offsets 40/40/5, spacing 0, Qty 1, Dia
    /// 5, Dep 12, Dia2 8, Dep2 22, Qpp 1. The first argument is the key the getters use; the
    /// language key for OfT is "OfT2", while the parameter key stays "OfT".
    /// </summary>
    private void Init()
    {
      Parameters.Add(new ParFloat("Side", false, LangSupp.MTpro.LoadString("Side", "Stran izdelave"), 1));
      Parameters.Add(new ParString("PosH", LangSupp.MTpro.LoadString("PosH", "Izhodišče na ploskvi"), ""));

      Parameters.Add(new ParFloat("OfL", true, LangSupp.MTpro.LoadString("OfL", "Odmik po dolžini"), 40));
      Parameters.Add(new ParFloat("OfW", true, LangSupp.MTpro.LoadString("OfW", "Odmik po širini"), 40));
      Parameters.Add(new ParFloat("OfT", true, LangSupp.MTpro.LoadString("OfT2", "Odmik po debelini"), 5));

      Parameters.Add(new ParFloat("DistL", true, LangSupp.MTpro.LoadString("DistL", "Razmik po dolžini"), 0));
      Parameters.Add(new ParFloat("DistW", true, LangSupp.MTpro.LoadString("DistW", "Razmik po širini"), 0));
      Parameters.Add(new ParFloat("DistT", true, LangSupp.MTpro.LoadString("DistT", "Razmik po debelini"), 0));

      Parameters.Add(new ParFloat("Qty", false, LangSupp.MTpro.LoadString("Qty", "Število lukenj"), 1));
      Parameters.Add(new ParFloat("Dia", false, LangSupp.MTpro.LoadString("Dia", "Premer luknje"), 5));
      Parameters.Add(new ParFloat("Dep", true, LangSupp.MTpro.LoadString("Dep", "Globina luknje"), 12));

      Parameters.Add(new ParFloat("Dia2", false, LangSupp.MTpro.LoadString("Dia2", "Premer luknje zadaj"), 8));
      Parameters.Add(new ParFloat("Dep2", false, LangSupp.MTpro.LoadString("Dep2", "Globina luknje zadaj"), 22));

      Parameters.Add(new ParString("MatF", LangSupp.MTpro.LoadString("Mat", "Material"), ""));
      // Qpp divides the total hole count in Insert before the material quantity is written; Insert
      // skips the division when Qpp is zero or negative.
      Parameters.Add(new ParFloat("Qpp", false, LangSupp.MTpro.LoadString("Qpp", "Št. lukenj/kos"), 1));
    }

    /// <summary>
    /// For each origin, ecs is the element ecs turned so its local z is normal to the chosen face
    /// and moved along that axis; holeEcs gives the in-face offset, which is added with ecs.Move at
    /// the end.
    /// </summary>
    private void PrepareEcsList(CMat44 elEcs)
    {
      // Each Insert call reparses PosH and clears both lists, so earlier entries are never reused.
      string[] tmp = this.PosH.Split(new char[] { '#' });
      positions.Clear();
      foreach (string str in tmp)
        positions.Add((FaceOrigins)VelraLin.MtConvert.StrToInt(str));

      ecsDistList.Clear();

      double l = Elem.L.Value;
      double w = Elem.W.Value;
      // h is the element's T extent; it is the depth for Top and Bottom and the vertical span for
      // the side faces.
      double h = Elem.T.Value;

      for (int index = 0; index < positions.Count; index++)
      {
        CMat44 ecs = elEcs.Clone();
        FaceOrigins holePoz = positions[index];
        // holeEcs only computes the offset; it keeps the element's axes, but its origin is zeroed
        // next.
        CMat44 holeEcs = elEcs.Clone();

        // With a zero origin, MoveRel leaves just the offset in element axes in Origin, whatever
        // the element's own position.
        holeEcs.Origin = new CPoint3D();

        // Stays (0,0,0) when no case matches, so that origin gets a single hole at the face
        // placement with no stepping.
        CVector3D direction = new CVector3D();

        // If Side matches no case, ecs stays unrotated, holeEcs stays at zero and direction stays
        // zero.
        switch (this.Side)
        {
          case CuboidFaces.Top:
            ecs.RotateAxisRelX(Math.PI);
            // Far faces subtract the full extent: with h=18 and dep=12 the move is -12 along the
            // flipped z, so the origin sits 6 below the top face.
            ecs.MoveRel(0, 0, -h + dep / 2);
            switch (holePoz)
            {
              case FaceOrigins.LeftTop:
                // Top-row positions count odmW down from w; with l=600, w=400 and offsets 40/40,
                // LeftTop is (40,360) and RightTop is (560,360).
                holeEcs.MoveRel(odmL, w - odmW, 0);
                // The Top and Bottom tables differ only in the sign of y, matching the half-turn
                // about X applied to the Top ecs.
                direction.x = 1;
                direction.y = 1;
                direction.z = 0;
                break;

              case FaceOrigins.LeftMiddle:
                // Middle positions add the offset to the midpoint instead of measuring from an
                // edge: w=400 and odmW=40 give y=240.
                holeEcs.MoveRel(odmL, w / 2 + odmW, 0);
                direction.x = 1;
                direction.y = -1;
                direction.z = 0;
                break;

              case FaceOrigins.LeftBottom:
                holeEcs.MoveRel(odmL, odmW, 0);
                direction.x = 1;
                direction.y = -1;
                direction.z = 0;
                break;

              case FaceOrigins.MiddleTop:
                holeEcs.MoveRel(l / 2 + odmL, w - odmW, 0);
                direction.x = 1;
                direction.y = 1;
                direction.z = 0;
                break;

              case FaceOrigins.MiddleMiddle:
                holeEcs.MoveRel(l / 2 + odmL, w / 2 + odmW, 0);
                direction.x = 1;
                direction.y = -1;
                direction.z = 0;
                break;

              case FaceOrigins.MiddleBottom:
                holeEcs.MoveRel(l / 2 + odmL, odmW, 0);
                direction.x = 1;
                direction.y = -1;
                direction.z = 0;
                break;

              case FaceOrigins.RightTop:
                holeEcs.MoveRel(l - odmL, w - odmW, 0);
                direction.x = -1;
                direction.y = 1;
                direction.z = 0;
                break;

              case FaceOrigins.RightMiddle:
                holeEcs.MoveRel(l - odmL, w / 2 + odmW, 0);
                direction.x = -1;
                direction.y = -1;
                direction.z = 0;
                break;

              case FaceOrigins.RightBottom:
                holeEcs.MoveRel(l - odmL, odmW, 0);
                direction.x = -1;
                direction.y = -1;
                direction.z = 0;
                break;
            }
            break;
          case CuboidFaces.Bottom:
            // The near face needs no rotation; the origin moves only dep/2 along z from the
            // element origin.
            ecs.MoveRel(0, 0, dep / 2);
            switch (holePoz)
            {
              case FaceOrigins.LeftTop:  //BOTTOM LEFT TOP(Zrcaljeno NAVPICNO glede na TOP!)
                holeEcs.MoveRel(odmL, w - odmW, 0);
                direction.x = 1;
                direction.y = -1;
                direction.z = 0;
                break;

              case FaceOrigins.LeftMiddle:
                holeEcs.MoveRel(odmL, w / 2 + odmW, 0);
                direction.x = 1;
                direction.y = 1;
                direction.z = 0;
                break;

              case FaceOrigins.LeftBottom:
                holeEcs.MoveRel(odmL, odmW, 0);
                direction.x = 1;
                direction.y = 1;
                direction.z = 0;
                break;

              case FaceOrigins.MiddleTop:
                holeEcs.MoveRel(l / 2 + odmL, w - odmW, 0);
                direction.x = 1;
                direction.y = -1;
                direction.z = 0;
                break;

              case FaceOrigins.MiddleMiddle:
                holeEcs.MoveRel(l / 2 + odmL, w / 2 + odmW, 0);
                direction.x = 1;
                direction.y = 1;
                direction.z = 0;
                break;

              case FaceOrigins.MiddleBottom:
                holeEcs.MoveRel(l / 2 + odmL, odmW, 0);
                direction.x = 1;
                direction.y = 1;
                direction.z = 0;
                break;

              case FaceOrigins.RightTop:
                holeEcs.MoveRel(l - odmL, w - odmW, 0);
                direction.x = -1;
                direction.y = -1;
                direction.z = 0;
                break;

              case FaceOrigins.RightMiddle:
                holeEcs.MoveRel(l - odmL, w / 2 + odmW, 0);
                direction.x = -1;
                direction.y = 1;
                direction.z = 0;
                break;

              case FaceOrigins.RightBottom:
                holeEcs.MoveRel(l - odmL, odmW, 0);
                direction.x = -1;
                direction.y = 1;
                direction.z = 0;
                break;
            }
            break;
          case CuboidFaces.Left:
            // Left and Right share one position table, using odmW along y and odmT along z with x
            // at 0; only the rotation and the far-face shift differ.
            ecs.RotateAxisRelY(1.5707963267948966192313216916398);
            ecs.MoveRel(0, 0, dep / 2);
            switch (holePoz)
            {
              case FaceOrigins.LeftTop:
                holeEcs.MoveRel(0, odmW, h - odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = -1;
                break;

              case FaceOrigins.LeftMiddle:
                holeEcs.MoveRel(0, odmW, h / 2 + odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = 1;
                break;

              case FaceOrigins.LeftBottom:
                holeEcs.MoveRel(0, odmW, odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = 1;
                break;

              case FaceOrigins.MiddleTop:
                holeEcs.MoveRel(0, w / 2 + odmW, h - odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = -1;
                break;

              case FaceOrigins.MiddleMiddle:
                holeEcs.MoveRel(0, w / 2 + odmW, h / 2 + odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = 1;
                break;

              case FaceOrigins.MiddleBottom:
                holeEcs.MoveRel(0, w / 2 + odmW, odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = 1;
                break;

              case FaceOrigins.RightTop:
                holeEcs.MoveRel(0, w - odmW, h - odmT);
                direction.x = 0;
                direction.y = -1;
                direction.z = -1;
                break;

              case FaceOrigins.RightMiddle:
                holeEcs.MoveRel(0, w - odmW, h / 2 + odmT);
                direction.x = 0;
                direction.y = -1;
                direction.z = 1;
                break;

              case FaceOrigins.RightBottom:
                holeEcs.MoveRel(0, w - odmW, odmT);
                direction.x = 0;
                direction.y = -1;
                direction.z = 1;
                break;
            }
            break;
          case CuboidFaces.Right:
            ecs.RotateAxisRelY(-1.5707963267948966192313216916398);
            // With l=600 and dep=12 the move is -588, giving an origin dep/2 inside the right
            // face.
            ecs.MoveRel(0, 0, -l + dep / 2);
            switch (holePoz)
            {
              case FaceOrigins.LeftTop:
                holeEcs.MoveRel(0, odmW, h - odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = -1;
                break;

              case FaceOrigins.LeftMiddle:
                holeEcs.MoveRel(0, odmW, h / 2 + odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = 1;
                break;

              case FaceOrigins.LeftBottom:
                holeEcs.MoveRel(0, odmW, odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = 1;
                break;

              case FaceOrigins.MiddleTop:
                holeEcs.MoveRel(0, w / 2 + odmW, h - odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = -1;
                break;

              case FaceOrigins.MiddleMiddle:
                holeEcs.MoveRel(0, w / 2 + odmW, h / 2 + odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = 1;
                break;

              case FaceOrigins.MiddleBottom:
                holeEcs.MoveRel(0, w / 2 + odmW, odmT);
                direction.x = 0;
                direction.y = 1;
                direction.z = 1;
                break;

              case FaceOrigins.RightTop:
                holeEcs.MoveRel(0, w - odmW, h - odmT);
                direction.x = 0;
                direction.y = -1;
                direction.z = -1;
                break;

              case FaceOrigins.RightMiddle:
                holeEcs.MoveRel(0, w - odmW, h / 2 + odmT);
                direction.x = 0;
                direction.y = -1;
                direction.z = 1;
                break;

              case FaceOrigins.RightBottom:
                holeEcs.MoveRel(0, w - odmW, odmT);
                direction.x = 0;
                direction.y = -1;
                direction.z = 1;
                break;
            }
            break;
          case CuboidFaces.Front:
            // Front and Back share one position table, using odmL along x and odmT along z with y
            // at 0.
            ecs.RotateAxisRelX(-1.5707963267948966192313216916398);
            ecs.MoveRel(0, 0, dep / 2);
            switch (holePoz)
            {
              case FaceOrigins.LeftTop:
                holeEcs.MoveRel(odmL, 0, h - odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = -1;
                break;

              case FaceOrigins.LeftMiddle:
                holeEcs.MoveRel(odmL, 0, h / 2 + odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.LeftBottom:
                holeEcs.MoveRel(odmL, 0, odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.MiddleTop:
                holeEcs.MoveRel(l / 2 + odmL, 0, h - odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = -1;
                break;

              case FaceOrigins.MiddleMiddle:
                holeEcs.MoveRel(l / 2 + odmL, 0, h / 2 + odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.MiddleBottom:
                holeEcs.MoveRel(l / 2 + odmL, 0, odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.RightTop:
                holeEcs.MoveRel(l - odmL, 0, h - odmT);
                direction.x = -1;
                direction.y = 0;
                direction.z = -1;
                break;

              case FaceOrigins.RightMiddle:
                holeEcs.MoveRel(l - odmL, 0, h / 2 + odmT);
                direction.x = -1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.RightBottom:
                holeEcs.MoveRel(l - odmL, 0, odmT);
                direction.x = -1;
                direction.y = 0;
                direction.z = 1;
                break;
            }
            break;
          case CuboidFaces.Back:
            ecs.RotateAxisRelX(1.5707963267948966192313216916398);
            // Far face along the width, so w is subtracted as l is for Right and h is for Top.
            ecs.MoveRel(0, 0, -w + dep / 2);
            switch (holePoz)
            {
              case FaceOrigins.LeftTop:
                holeEcs.MoveRel(odmL, 0, h - odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = -1;
                break;

              case FaceOrigins.LeftMiddle:
                holeEcs.MoveRel(odmL, 0, h / 2 + odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.LeftBottom:
                holeEcs.MoveRel(odmL, 0, odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.MiddleTop:
                holeEcs.MoveRel(l / 2 + odmL, 0, h - odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = -1;
                break;

              case FaceOrigins.MiddleMiddle:
                holeEcs.MoveRel(l / 2 + odmL, 0, h / 2 + odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.MiddleBottom:
                holeEcs.MoveRel(l / 2 + odmL, 0, odmT);
                direction.x = 1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.RightTop:
                holeEcs.MoveRel(l - odmL, 0, h - odmT);
                direction.x = -1;
                direction.y = 0;
                direction.z = -1;
                break;

              case FaceOrigins.RightMiddle:
                holeEcs.MoveRel(l - odmL, 0, h / 2 + odmT);
                direction.x = -1;
                direction.y = 0;
                direction.z = 1;
                break;

              case FaceOrigins.RightBottom:
                holeEcs.MoveRel(l - odmL, 0, odmT);
                direction.x = -1;
                direction.y = 0;
                direction.z = 1;
                break;
            }
            break;
        }
        // Adds the in-face offset to the face-aligned ecs, which becomes the first hole's
        // placement for this origin.
        ecs.Move(holeEcs.Origin);

        ecsDistList.Add(new Tuple<CMat44, CVector3D>(ecs, direction));
      }
    }

    /// <summary>
    /// writeEinfo decides only whether the material line is written; the holes are drawn either
    /// way.
    /// </summary>
    public void Insert(bool writeEinfo)
    {
      try {
        // Returns quietly, drawing nothing and writing no material, when drawing is off or the
        // node is inactive.
        if (!this.Poz.BasicInfo.DrawHoles) return;
        if (!this.Act.ValueBool) return;

        CMegaEntity elem = Poz.GetMegacadObject(Elem.Eid, null);
        // No CAD entity for the element's Eid means nothing is drawn and no material is written.
        if (elem == null) return;
        CMat44 elEcs = elem.ecs.Clone();
        PrepareEcsList(elEcs);

        // One eid is computed once and passed to every cylinder for this node; the cast gives null
        // when NodeData is not a ComplexNode.
        uint eid = SetEid(Poz.NodeData as ComplexNode);

        foreach (Tuple<CMat44, CVector3D> data in ecsDistList)
          InsertHoles(data, eid);

        string mat = Parameters.Get<ParString>("MatF").Value;

        // This local hides the qty property. Example: Qty 2 at 3 origins with Qpp 4 gives 6 / 4 =
        // 1 by integer division.
        int qty = (this.qty * ecsDistList.Count);
        int qpp = Parameters.Get<ParFloat>("Qpp").ValueInt;
        if (qpp > 0)
          qty = qty / qpp;

        // Material is written only with a positive count and a non-empty MatF, and only when
        // writeEinfo is true.
        if (qty > 0 && !string.IsNullOrEmpty(mat))
          if (writeEinfo)
          {
            EInfo einfo = new EInfo(elem.attr.iID);
            einfo.ExtraMat.AddAuto1Material(mat, qty);
            einfo.ExChangeInfo();
          }
      }
      catch {
        // Any exception, including a null Poz or Elem, ends here with a message box; nothing is
        // rethrown, so holes drawn before the failure stay in place.
        System.Windows.Forms.MessageBox.Show("Error InsertHolesFree: " + this.FullPath);
      }
    }
    /// <summary>
    /// Draws qty holes for one origin, moving data.Item1 forward after each one, so the matrix in
    /// ecsDistList changes during the call.
    /// </summary>
    private void InsertHoles(Tuple<CMat44, CVector3D> data, uint eid)
    {
      // Without the drilling module registered, nothing is drawn, but Insert still writes the
      // material quantity.
      if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling, 0, false))
        return;

      CMat44 ecs = data.Item1;
      CVector3D direction = data.Item2;

      // The current refinement is kept in oldSets and restored after the loop; the cylinders are
      // built with 6 segments.
      CRefSets oldSets = Megacad.Call.GetRefinement();
      CRefSets setsCircle = Megacad.Call.GetRefinement();
      setsCircle.reg.nsegmt = 6;
      Megacad.Call.SetRefinement(setsCircle);

      CMegaObj3D drill;
      for (int i = 0; i < qty; i++)
      {
        // Skips the main cylinder when either the depth or the diameter is zero; a negative depth
        // is still drawn.
        if ((dep * dia) != 0.0)
        {
          // A negative depth drills from the opposite face. The ecs is shifted by the element's
          // size across the chosen side and the cylinder gets the positive length -dep.
          if (dep < 0)
          {
            CMat44 drillEcs = ecs.Clone();
            // The extent crossed depends on the face: L for Left and Right, W for Front and Back,
            // T for Top and Bottom. With T=18 and dep=-12 the ecs moves 18 and the cylinder is 12
            // long.
            drillEcs.MoveRel(0, 0, (Side == CuboidFaces.Left || Side == CuboidFaces.Right) ? Elem.L.Value
              : (Side == CuboidFaces.Front || Side == CuboidFaces.Back) ? Elem.W.Value : Elem.T.Value);
            drill = Obj3D.CreateCylinder(-dep, dia / 2, drillEcs);
          }
          else
            drill = Obj3D.CreateCylinder(dep, dia / 2, ecs);
          SetAttributes(drill.attr, GetType(), false, false, null);
          drill.appl.id = 1;
          drill.appl.SetEid(eid, 1u, 0u);
          drill.CreateAndDispose(Macro3D.FindLastId(this.Poz.id));
        }
        // A positive product needs both values positive or both negative, so a zero or a single
        // negative value skips the second cylinder.
        if ((dep2 * dia2) > 0.0)
        {
          CMat44 drill2Ecs = ecs.Clone();
          // Places the second cylinder behind the first: dep=12 and dep2=22 move it by -6 - 11 =
          // -17 along local z.
          drill2Ecs.MoveRel(0, 0, -dep / 2 - dep2 / 2);
          drill = Obj3D.CreateCylinder(dep2, dia2 / 2, drill2Ecs);
          SetAttributes(drill.attr, GetType(), false, false, null);
          drill.appl.id = 1;
          drill.appl.SetEid(eid, 1u, 0u);
          drill.CreateAndDispose(Macro3D.FindLastId(this.Poz.id));
        }
        // The direction is split into per-axis vectors so each spacing moves along only its own
        // axis; zero components fail the length test and are skipped.
        CVector3D v = new CVector3D(direction.x, 0, 0);
        CVector3D u = new CVector3D(0, direction.y, 0);
        CVector3D n = new CVector3D(0, 0, direction.z);

        // Example: direction (-1,1,0), distL=32 and distW=0 move the ecs 32 along -x, then 0 along
        // y, and skip z.
        if (v.GetLength() > double.Epsilon)
          ecs.MoveRelDir(this.distL, v);
        if (u.GetLength() > double.Epsilon)
          ecs.MoveRelDir(this.distW, u);
        if (n.GetLength() > double.Epsilon)
          ecs.MoveRelDir(this.distT, n);
      }
      // Restores the refinement saved before the loop so later drawing uses the earlier setting
      // again.
      Megacad.Call.SetRefinement(oldSets);
    }

    /// <summary>
    /// Returns the same index for every instance, whatever its parameter values.
    /// </summary>
    public override int ImageIndex { get { return 46; } }
  }
}
