/*
 * Holds one CNC contour segment (a line, circle arc or full circle), with its endpoints kept in
 * the x1..z2 fields and its arc data in the center, r, a1, a2, ArcDir and vt. Setters build a
 * segment from raw numbers, from a CMegaCircleArc or from a CElip, and CalcArcData regenerates arc
 * endpoints from the center, radius and angles. GetMCdata and SetMCdata move data to and from the
 * linked Entity. GetLength, and so ArcAngle, ArcLarge and IsCircle, rebuilds that entity on each
 * call for lines and arcs. Further methods extend, offset, reverse and classify segments.
 */
using System;
using System.Windows.Forms;
using System.Linq; 
using AlsaZo;
using ElvoRix;
using ElvoRix.Locator;
using VelraLin;

namespace Cnc3D
{
	/* ***************************************************************** */
	/* ***************************************************************** */
	/* ***************************************************************** */

	// Контурные данные для CNC, описывающие geom формы (линии, дуги)

	public class MtcKonturaData
	{
		/// <summary>
		/// Start and end live only in x1..z2, and each get builds a new point, so changing a
		/// returned point does not change the segment.
		/// </summary>
		public AlsaZo.CPoint3D PntStart // Точка начала (исходная)
		{
			get { return new AlsaZo.CPoint3D(x1, y1, z1); }
			set { x1=value.x; y1=value.y; z1=value.z; }
		}
		public AlsaZo.CPoint3D PntEnd // Точка конца (исходная)
		{
			get { return new CPoint3D(x2, y2, z2); }
			set { x2=value.x; y2=value.y; z2=value.z; }
		}

		private CPoint3D pntCenter;
		public CPoint3D PntCenter // Point # Центр окружностей
		{
			// For a LINE the stored center is ignored and the midpoint is returned, e.g.
			// (0,0,0)-(10,4,0) gives (5,2,0).
			get {
				if(type==MegaType.LINE) return (PntStart+PntEnd)*0.5;
				return pntCenter;
			}
			set { pntCenter=value; }
		}

		public MegaType type; // Тип от MagaDotNet
		public const string START_P="START", LINE="LINE";
		public CVector3D Dir // Vector # AX вдоль линии
		{
			get { return (PntEnd-PntStart).CreateUnitVector(); }
		}

		/// <summary>
		/// vt is recomputed by CalcArcData and by the SetArcData overloads taking a CMegaCircleArc
		/// or a CElip, and ChangeDir negates it; the line setters leave it untouched.
		/// </summary>
		public  double x1, y1, z1, x2, y2, z2, r, vt; // r≥0
		public  double a1, a2;
		public  ArcDirs ArcDir;
		/// <summary>
		/// The angle is length over radius. Reading it calls GetLength, which replaces Entity for
		/// lines and arcs. A CIRCLE gives 2π, and a zero radius gives 0.
		/// </summary>
		public  double ArcAngle
		{ get { if(r != 0) return GetLength() / r; else return 0; } }
		public bool ArcLarge { get { return ArcAngle > Math.PI; } }
		public  double speedV; // скорость рез в мм/мин
		public double Dia { get { return 2*r; } }
		public SegmentTypes SegmentType;
		public bool HasEdgeMat; // Есть кромка на этом сегменте

		// Индивидуальные данные от мегарисовалки... если перегенерим линии то обновлять...
		public AlsaZo.CMegaEntity Entity;
		/* ***************************************************************** */
		// Конструктор
		public MtcKonturaData()
		{
			type=MegaType.LINE;
		}

		/* ***************************************************************** */
		public MtcKonturaData Clone()
		{
			var a=new MtcKonturaData();
			a.CopyData(this);
			return a;
		}

		/* ***************************************************************** */
		public void CopyData(MtcKonturaData pData)
		{
			// Points are cloned, but Entity is shared by reference, so both copies use the same
			// entity until SetMCdata rebuilds one. For a LINE the midpoint becomes the stored
			// center.
			this.PntStart=pData.PntStart.Clone();
			this.PntEnd=pData.PntEnd.Clone();
			this.PntCenter=pData.PntCenter.Clone();
			this.r=pData.r;
			this.vt=pData.vt;
			this.type=pData.type;
			this.ArcDir=pData.ArcDir;
			this.a1=pData.a1;
			this.a2=pData.a2;
			this.SegmentType=pData.SegmentType;
			this.speedV=pData.speedV;
			this.HasEdgeMat=pData.HasEdgeMat;
			this.Entity=pData.Entity;

		}//CopyData

		/* ***************************************************************** */
		// x1,y1,z1......
		public override string ToString()
		{
			var ptstr=PntStart.ToString();
			var pestr=PntEnd.ToString();
			return ptstr+" ; "+pestr+" - "+type.ToString();
		}

		/* ***************************************************************** */
		public void SetLineData(double px1, double py1, double pz1, double px2, double py2, double pz2)
		{
			this.PntStart=new CPoint3D(px1, py1, pz1);
			this.PntEnd=new CPoint3D(px2, py2, pz2);
			// The stored midpoint only matters if type changes later; ArcDir and vt keep their old
			// values.
			PntCenter=(PntStart+PntEnd)*0.5;
			r=0.0;
			a1=0.0;
			a2=0.0;
			type=MegaType.LINE;
		}
		public void SetLineData(CPoint3D p1, CPoint3D p2)
		{
			PntStart=p1.Clone();
			PntEnd=p2.Clone();
			PntCenter=0.5*(p1+p2);
			r=0.0;
			a1=0.0;a2=0.0;
			type=MegaType.LINE;
		}

		/* ***************************************************************** */
		public void SetArcData(
			double px1, double py1, double pz1, 
			double px2, double py2, double pz2, 
			double pxm, double pym, double pzm, 
			double pr,
			double pa1, double pa2, ArcDirs dir)
		{
			PntStart=new CPoint3D(px1, py1, pz1);
			PntEnd=new CPoint3D(px2, py2, pz2);
			PntCenter=new CPoint3D(pxm, pym, pzm);
			r=pr;
			a1=pa1; a2=pa2;
			type=MegaType.CIRCLEARC;
			ArcDir=dir;
		}

		public void SetArcData(CMegaCircleArc arc)
		{
			type=MegaType.CIRCLEARC;
			PntCenter=arc.pntCenter.ToPoint3D();
			r=arc.rd;
			ArcDir=ArcDirs.CCW;
			a1=arc.a1;a2=arc.a2;
			// Start and end come from rotating the unit X vector by a1 and a2 about -Z, then
			// scaling it by r from the center.
			var axis=new CVector3D(0, 0, -1);
			var vZ=new CVector3D(1, 0, 0);
			PntStart=PntCenter+ElvoRix.Locator.Utils.RotateAboutAxis(axis, a1)*vZ*r;
			PntEnd=PntCenter+ElvoRix.Locator.Utils.RotateAboutAxis(axis, a2)*vZ*r;
		// ArcLarge is read after the points are set, and that read rebuilds Entity through
		// GetLength.
		vt=Utils2.RadiusToHeight(
			   PntStart.ToPoint2D().ToArray(), 
			   PntEnd.ToPoint2D().ToArray(), r, ArcLarge, false);
		}

		public void SetArcData(CElip ell, CVector3D normal)
		{
			type=MegaType.CIRCLEARC;
			PntCenter=ell.centre;
			r=ell.major_radius;
			ArcDir=ArcDirs.CCW;
			a1=ell.start_angle.DegToRad();
			a2=ell.end_angle.DegToRad();
			// The vector product of the axes gives the ellipse plane normal; rounding it lets the
			// exact equality test below match.
			var elNormal=(ell.minor_axis*ell.major_axis).CreateUnitVector().Round();
			var axis1=ElvoRix.Locator.Utils.RotateAboutAxis(elNormal, a1)*ell.major_axis;
			var axis2=ElvoRix.Locator.Utils.RotateAboutAxis(elNormal, a2)*ell.major_axis;
			PntStart=PntCenter+axis1*ell.major_radius;
			PntEnd=PntCenter+axis2*ell.major_radius;

			// A normal with z exactly -1 is flipped before the comparison, e.g. (0,0,-1) becomes
			// (0,0,1).
			var normalAxis=normal.z==-1?-normal:normal;

			// When the normals match, the arc is marked CW, and a1 and a2 are then recomputed from
			// the points in the XY plane, replacing the ellipse angles.
			var useINverseAngles=(elNormal==normalAxis);
			if(useINverseAngles) ArcDir=ArcDirs.CW;
			GetArcAngles(out a1, out a2);
			vt=Utils2.RadiusToHeight(
				   PntStart.ToPoint2D().ToArray(), 
				   PntEnd.ToPoint2D().ToArray(), 
				   r, 
				   ArcLarge, ArcDir==ArcDirs.CW);
			// Rounding comes after vt, so vt uses the unrounded endpoints.
			PntStart=PntStart.Round(5);
			PntEnd=PntEnd.Round(5);
		}

		public void GetArcAngles(out double startAngle, out double endAngle)
		{
			// For CW the end point supplies the start angle, so a1 to a2 runs counter-clockwise
			// whatever the direction; CalcArcData reads them the same way.
			if(ArcDir==ArcDirs.CW)
			{
				startAngle=(PntEnd-PntCenter).AngleOfVector_XY();
				endAngle=(this.PntStart-PntCenter).AngleOfVector_XY();
			}
			else
			{
				startAngle=(PntStart-PntCenter).AngleOfVector_XY();
				endAngle=(this.PntEnd-PntCenter).AngleOfVector_XY();
			}
		}

		/* ***************************************************************** */
		// rad
		public void SetArcData(
			CPoint3D pntStart, CPoint3D pntEnd, CPoint3D pntCenter,
			double pr, double pa1, double pa2, ArcDirs dir)
		{
			// Unlike the CMegaCircleArc and CElip overloads, this one leaves vt unchanged.
			PntStart=pntStart;
			PntEnd=pntEnd;
			PntCenter=pntCenter;
			r=pr;
			a1=pa1;a2=pa2;
			type=MegaType.CIRCLEARC;
			ArcDir=dir;
		}
		/* ***************************************************************** */
		public void SetCircleData(CPoint3D pntCenter, double rad)
		{
			// One clone feeds all three points, so start and end equal the center, and the circle
			// is described only by the center and r.
			var cloneCenter=pntCenter.Clone();
			PntStart=cloneCenter;
			PntEnd=cloneCenter;
			PntCenter=cloneCenter;
			r=rad;
			a1=0;a2=0;
			type=MegaType.CIRCLE;
		}

		/* ***************************************************************** */
		private void StandardizeAngles()
		{
			// Examples: 3π/2 becomes -π/2, and 2.5π becomes 0.5π; negative angles are left as they
			// are.
			if(a1>=2*Math.PI) a1-=2*Math.PI;
			if(a2>=2*Math.PI) a2-=2*Math.PI;
			if(a1> Math.PI) a1-=2*Math.PI;
			if(a2> Math.PI) a2-=2*Math.PI;
		}

		/* ***************************************************************** */
		internal void CalcArcData()
		{
			// CCW starts at a1 and CW starts at a2. Example: center (0,0), r=10, a1=0, a2=π/2 and
			// CCW give start (10,0) and end (0,10).
			if(ArcDir==ArcDirs.CCW)
			{
				x1=Math.Round(PntCenter.x+r*Math.Cos(a1), 5);
				y1=Math.Round(PntCenter.y+r*Math.Sin(a1), 5);
				x2=Math.Round(PntCenter.x+r*Math.Cos(a2), 5);
				y2=Math.Round(PntCenter.y+r*Math.Sin(a2), 5);
			}
			else
			{
				x1=Math.Round(PntCenter.x+r*Math.Cos(a2), 5);
				y1=Math.Round(PntCenter.y+r*Math.Sin(a2), 5);
				x2=Math.Round(PntCenter.x+r*Math.Cos(a1), 5);
				y2=Math.Round(PntCenter.y+r*Math.Sin(a1), 5);
			}
			// Both ends take the center's z, so the arc stays in one horizontal plane.
			z1=Math.Round(PntCenter.z, 5);
			z2=Math.Round(PntCenter.z, 5);
			// Normalizing after computing the points leaves them in place, since cos and sin
			// repeat every 2π.
			StandardizeAngles();

			vt=Utils2.RadiusToHeight(
				   PntStart.ToPoint2D().ToArray(), PntEnd.ToPoint2D().ToArray(), r, ArcLarge, ArcDir==ArcDirs.CW);

		}

		/* ***************************************************************** */
		internal void ChangeDir()
		{
			// a1 and a2 are kept. With ArcDir flipped, CalcArcData puts the start at the other
			// angle, which matches the swapped endpoints.
			Utils2.Swap(ref x1, ref x2);
			Utils2.Swap(ref y1, ref y2);
			Utils2.Swap(ref z1, ref z2);
			if(ArcDir==ArcDirs.CCW) ArcDir=ArcDirs.CW;
			else ArcDir=ArcDirs.CCW;
			if(SegmentType==SegmentTypes.Previous) SegmentType=SegmentTypes.Next;
			else if(SegmentType==SegmentTypes.Next) SegmentType=SegmentTypes.Previous;
			vt=-vt;
		}
		/// <summary>
		/// ArcDir is not read from the entity, so arc endpoints follow the direction the segment
		/// already has. For other types only type and Entity are set.
		/// </summary>
		public void GetMCdata(CMegaEntity entSegment)
		{
			type=entSegment.type;
			if(type==MegaType.LINE)
			{
				var megaLine=entSegment as CMegaLine;
				PntStart=megaLine.pntStart.ToPoint3D();
				PntEnd=megaLine.pntEnd.ToPoint3D();
			}

			else if(type==MegaType.CIRCLEARC)
			{
				var cir=entSegment as CMegaCircleArc;

				PntCenter=cir.pntCenter.ToPoint3D();
				r=cir.rd;
				a1=cir.a1;
				a2=cir.a2;
				CalcArcData();
			}
			Entity=entSegment;

		}

		/* ***************************************************************** */
		public void SetMCdata()
		{
			// id and attr carry over from the old entity, or stay 0 and null when there is none.
			CMegaAttributes attr=null;
			uint id=0;
			if(Entity!=null)
			{
				attr=Entity.attr;
				id=Entity.id;
			}
			// Every type other than LINE, including CIRCLE, becomes a CMegaCircleArc built from
			// the 2D center, r, a1 and a2.
			if(type==MegaType.LINE) Entity=new CMegaLine(PntStart.ToPoint2D(), PntEnd.ToPoint2D());
			else
			{
				Entity=new CMegaCircleArc()
				{
					pntCenter=PntCenter.ToPoint2D(),
					rd=r,
					a1=this.a1,
					a2=this.a2,
				};
			}
			Entity.id=id;
			Entity.attr=attr;
		}

		/* ***************************************************************** */
		internal double GetLength()
		{
			double len=0;
			// Example: a CIRCLE with r=5 gives 2π·5 ≈ 31.416. Other types show a message box and
			// return 0.
			switch(type)
			{
				case MegaType.LINE:
				case MegaType.CIRCLEARC:
					SetMCdata();
					len=Entity.GetLength();
					break;
				case MegaType.CIRCLE:
					len=2.0*Math.PI*r;
					break;
				default:
					MessageBox.Show("MtcKonturaData: GetLength: Not supported yet!");
					return 0;
			}
			return len;
		}

		/* ***************************************************************** */
		internal double LineAng()
		{
			if(type!=MegaType.LINE)
			{
				MessageBox.Show("KonturaData, LineAng Internal message: wrong object type!");
				return 0;
			}
			// Normalized the same way as StandardizeAngles, e.g. 3π/2 becomes -π/2.
			var lineAng=(PntEnd-PntStart).AngleOfVector_XY();
			if(lineAng>=2*Math.PI) lineAng-=2*Math.PI;
			if(lineAng> Math.PI) lineAng-=2*Math.PI;
			return lineAng;
		}
		/* ***************************************************************** */
		public void ExtendStart(double dist)
		{
			if(dist==0) return;
			if(type==MegaType.LINE)
			{
				// Moves the start back along Dir, lengthening the line by dist; a negative dist
				// shortens it.
				PntStart=(PntStart.ToVector3D()-dist*this.Dir).ToPoint3D();
			}
			else if(type==MegaType.CIRCLEARC)
			{
				if(this.ArcDir==ArcDirs.CCW)
				{
					// Since 0.01745*180 is close to π, the change is about dist/r radians; e.g.
					// r=100 and dist=10 give about 0.1 rad. The angle at the start end moves: a1
					// for CCW, a2 for CW.
					a1-=dist*Math.PI/(0.01745*r*180.0);
					CalcArcData();
				}
				else
				{
					a2+=dist*Math.PI/(0.01745*r*180.0);
					CalcArcData();
				}
			}
		}

		/* ***************************************************************** */
		public void ExtendEnd(double dist)
		{
			if(dist==0) return;
			if(type==MegaType.LINE)
			{
				PntEnd+=dist*this.Dir;
			}
			else if(type==MegaType.CIRCLEARC)
			{
				if(this.ArcDir==ArcDirs.CCW)
				{
					// Moves the angle at the end by about dist/r radians: a2 for CCW, a1 for CW.
					a2+=dist*Math.PI/(0.01745*r*180.0);
					CalcArcData();
				}
				else
				{
					a1-=dist*Math.PI/(0.01745*r*180.0);
					CalcArcData();
				}
			}
		}

		public MtcKonturaData GetStraightStartExtension(double dist)
		{
			// Returns a new LINE that ends at this start, and this segment is left unchanged. For
			// types other than line and arc, its start stays at the origin.
			var mtcKonturaData=new MtcKonturaData();
			mtcKonturaData.PntEnd=PntStart.Clone();
			if(type==MegaType.LINE)
			{
				mtcKonturaData.PntStart=(PntStart.ToVector3D()-dist*this.Dir).ToPoint3D();
			}
			else if(type==MegaType.CIRCLEARC)
			{
   // For arcs, the new start lies dist along a perpendicular to the radius at the start point,
   // with the side chosen by ArcDir.
   var dir=(this.PntCenter-PntStart).CreateUnitVector();
   var perpendicular=ArcDir==ArcDirs.CCW? 
      dir.PerpendicularCCW(): dir.PerpendicularCW();
   mtcKonturaData.PntStart=
      (PntStart.ToVector3D()+dist*perpendicular).ToPoint3D();
			}
			return mtcKonturaData;
		}

		/* ***************************************************************** */
		public MtcKonturaData GetStraightEndExtension(double dist)
		{
			// Mirrors GetStraightStartExtension: a new LINE starts at this end, and for arcs the
			// two perpendicular choices are swapped.
			var mtcKonturaData=new MtcKonturaData();
			mtcKonturaData.PntStart=this.PntEnd.Clone();
			if(type==MegaType.LINE)
			{
				mtcKonturaData.PntEnd=(this.PntEnd.ToVector3D()+dist*this.Dir).ToPoint3D();
			}
			else if(type==MegaType.CIRCLEARC)
			{
				var dir=(this.PntCenter-PntEnd).CreateUnitVector();
				var perpendicular=ArcDir==ArcDirs.CCW? 
		dir.PerpendicularCW(): dir.PerpendicularCCW();
				mtcKonturaData.PntEnd=
		(PntEnd.ToVector3D()+dist*perpendicular).ToPoint3D();


			}
			return mtcKonturaData;
		}

		/* ***************************************************************** */
		public double ParallelDistanceTo(MtcKonturaData data)
		{
			// Returns NaN unless the two directions are parallel.
			if(!IsParallelTo(data)) return double.NaN;
			var dir=data.PntStart-PntStart;
			var selfDir=(PntEnd-PntStart).CreateUnitVector();
			// The length of the vector product of the unit direction and the offset between the
			// starts is the perpendicular gap; e.g. this (0,0)-(10,0) and another start at (3,4)
			// give 4.
			return (selfDir*dir).GetLength();
		}

		/* ***************************************************************** */
		private bool IsParallelTo(MtcKonturaData data)
		{
			// The cross product of the directions is zero, within rounding, either way round.
			if(Compare.IsZero((Dir*data.Dir).GetLength())) return true;
			return false;
		}

		/* ***************************************************************** */
		public OuterSegmentTypes GetOuterSegmentType(double dol, double sir)
		{
			if(this.type!=MegaType.LINE) return OuterSegmentTypes.None;
			// dol and sir act as the X and Y extents of a panel at the origin. A horizontal line
			// at y=0 or y=sir, or a vertical one at x=0 or x=dol, is an edge. A horizontal line
			// off those edges is never tested as vertical.
			if(ElvoRix.Compare.IsEqual(y1, y2))
			{
     if(ElvoRix.Compare.IsZero(y1)) return OuterSegmentTypes.EdgeFront;
     if(ElvoRix.Compare.IsEqual(y1, sir)) return OuterSegmentTypes.EdgeBack;
			}

			else if(ElvoRix.Compare.IsEqual(x1, x2))
			{
     if(ElvoRix.Compare.IsZero(x1)) return OuterSegmentTypes.EdgeLeft;
     if(ElvoRix.Compare.IsEqual(x1, dol)) return OuterSegmentTypes.EdgeRight;
			}
			return OuterSegmentTypes.None;
		}
		/* ***************************************************************** */
		public MtcCut ToCut(double elemThk)
		{
			// Only lines become cuts; other types return null.
			if(this.type!=MegaType.LINE) return null;
			return new MtcCut(0, PntStart.x, PntEnd.x, PntStart.y, PntEnd.y,
				PntStart.z, CutTypes.CUT_VERT,
				PntStart.x, PntEnd.x, PntStart.y, PntEnd.y, elemThk);
		}

		/* ***************************************************************** */
		internal bool IsCircle()
		{
			// True for a CIRCLE, since its length over r is 2π; for an arc the length comes from
			// the rebuilt Entity.
			return ElvoRix.Compare.IsEqual(this.ArcAngle, 2*Math.PI);
		}

		/* ***************************************************************** */
		internal void MakeOffset(double offset)
		{
			// Shifts both endpoints along a perpendicular to Dir, with the perpendicular chosen by
			// the sign of offset; zero returns without change.
			CVector3D perp=null;
			if(offset>0) perp=this.Dir.PerpendicularCW();
			else if(offset<0) perp=this.Dir.PerpendicularCCW();
			else return;
			PntStart=PntStart+offset*perp;
			PntEnd=PntEnd+offset*perp;
		}
	}//MtcKonturaData


	/* ***************************************************************** */
	/* ***************************************************************** */
	/* ***************************************************************** */
}//namespace Cnc3D
