/*
 * Builds rows of drill holes, and optionally holes and slot cuboids on shelves, as 3D solids
 * inside a cabinet region, and inserts them as one macro. Insert() looks up the limit elements
 * from node ids stored in parameters, builds a Limit and passes it to Insert(Limit). That method
 * checks the Act flag, the drilling licence and the draw flag, then calls Prepare. Prepare reads
 * every parameter into locals, can realign offsets to a hinge, works out the start height and hole
 * count, places one matrix per hole position and refills cylList and cuboidList, which
 * Insert(Limit) then adds to the macro.
 */
namespace ElvoRix.MTpro
{
	#region Using directives

	using MelbeMex;
	using ElvoRix.SelroDor;

	#endregion

	/// <summary>
	/// A hole node whose parameters live in the inherited Parameters collection and are looked up
	/// by key. The two lists hold the solids from the last Prepare call and are only valid after
	/// it.
	/// </summary>
	public class MTShelveHoles : HoleNode
	{
		#region Private fields

		/// <summary>
		/// List of holes (CMegaObj3D cylinders or cuboid) for inserting
		/// </summary>
		private System.Collections.Generic.List<AlsaZo.CMegaObj3D> cylList;

		/// <summary>
		/// List of cuboids
		/// </summary>
		private System.Collections.Generic.List<AlsaZo.CMegaObj3D> cuboidList;

		#endregion

		#region Construction/Destruction

		/// <summary>
		/// Sets the localized display name, then registers the default parameter set through Init.
		/// </summary>
		public MTShelveHoles()
		{
			Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("VrstneLuknje", "VrstneLuknje");
			this.Init();
		}

		/// <summary>
		/// Does not call Init, and Poz is not assigned here; Clone sets Poz afterwards.
		/// </summary>
		public MTShelveHoles(MTShelveHoles other)
			: base(other)
		{}

		#endregion

		#region Public fields

		#region Xml ignore data

		/// <summary>
		/// Parent MTproMacro
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public MTproMacro Poz;

		#endregion

		#endregion

		#region Public properties

		/// <summary>
		/// Fixed drill type, so callers can tell this node apart from other HoleNode kinds.
		/// </summary>
		public override DrillTypes Type
		{
			get { return DrillTypes.ShelveHoles; }
		}

		#endregion

		#region Clone

		/// <summary>
		/// Poz is XmlIgnore and the copy constructor leaves it unset, so it is assigned here.
		/// Without it the clone could not resolve nodes through Poz.NodeData.
		/// </summary>
		public override NodeObject Clone()
		{
			return new MTShelveHoles(this) { Poz = this.Poz };
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Registers every parameter by key with its default value. Yes/no switches are stored as
		/// ParFloat with 0 or 1 and read back later through ValueBool. The positional offsets and
		/// the Lim* ids are the entries created with true as the second argument.
		/// </summary>
		private void Init()
		{
			// positions
			Parameters.Add(new ParFloat("OfFL", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfFL", "Odmik spredaj levo"), 50.0));
			Parameters.Add(new ParFloat("OfFR", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfFR", "Odmik spredaj desno"), 50.0));
			Parameters.Add(new ParFloat("OfBL", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfBL", "Odmik zadaj levo"), 50.0));
			Parameters.Add(new ParFloat("OfBR", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfBR", "Odmik zadaj desno"), 50.0));
			Parameters.Add(new ParFloat("OfU", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfU", "Odmik zgoraj"), 150.0));
			Parameters.Add(new ParFloat("OfD", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfD", "Odmik spodaj"), 150.0));
			// dimensions
			Parameters.Add(new ParFloat("Ras", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Ras", "Raster"), 32.0));
			// Ras is the vertical step between holes; Dia and Dep are the diameter and the
			// cylinder length for side holes.
			Parameters.Add(new ParFloat("Dia", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Dia", "Premer luknje"), 5.0));
			Parameters.Add(new ParFloat("Dep", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Dep", "Globina luknje"), 14.0));
			// Mid defaults to 1, so the row is centered in the free height unless hinge mode or
			// NumS overrides it.
			Parameters.Add(new ParFloat("Mid", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Mid", "Sredinsko"), 1.0));
			// Num is only an upper bound, because Prepare lowers it to what fits between the
			// offsets. NumS at 0 keeps one continuous row; above 0, and with a shelf present, the
			// holes are grouped per repeated shelf.
			Parameters.Add(new ParFloat("Num", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Num", "Število lukenj"), 200.0));

			// stop gap 1
			Parameters.Add(new ParFloat("NumS", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("NumS", "Število lukenj / polico"), 0.0));

			//shelves
			Parameters.Add(new ParFloat("OnSh", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OnSh", "Luknje na polici"), 0.0));
			// OfSh is the inset from the panel edges for holes drilled into the shelf itself;
			// DepSh and DiaSh size those holes.
			Parameters.Add(new ParFloat("OfSh", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfSh", "Odmik na polici"), 10.0));
			Parameters.Add(new ParFloat("DepSh", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DepSh", "Globina na polici"), 12.0));
			Parameters.Add(new ParFloat("DiaSh", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DiaSh", "Premer na polici"), 5.0));
			Parameters.Add(new ParFloat("ScO", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ScO", "Odmik zaradi nosilca polic"), 0.0));

			// Ras32 enables the back-column correction (mod32) in Prepare. Add3L and Add3R add a
			// middle column on the left or right side.
			Parameters.Add(new ParFloat("Ras32", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Ras32", "Raster 32"), 0.0));
			Parameters.Add(new ParFloat("Add3L", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Add3L", "Dodaj 3. stolpec levo"), 0.0));
			Parameters.Add(new ParFloat("Add3R", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Add3R", "Dodaj 3. stolpec desno"), 0.0));
			Parameters.Add(new ParFloat("OnBa", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OnBa", "Luknje na hrbtu"), 0.0));
			Parameters.Add(new ParFloat("OfBLE", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfBLE", "Odmik na hrbtu levo"), 0.0));
			Parameters.Add(new ParFloat("OfBRI", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfBRI", "Odmik na hrbtu desno"), 0.0));
			Parameters.Add(new ParFloat("OnFr", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OnFr", "Luknje na fronti"), 0.0));
			Parameters.Add(new ParFloat("OfFLE", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfFLE", "Odmik na fronti levo"), 50.0));
			Parameters.Add(new ParFloat("OfFRI", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfFRI", "Odmik na fronti desno"), 50.0));

			// stop gap 2
			Parameters.Add(new ParFloat("ConSh", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ConSh", "Utori na polici"), 0.0));
			// Clen, Cwid and Cdep become the cuboid length, width and height in AddCuboidToList.
			Parameters.Add(new ParFloat("Clen", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Clen", "Dolžina utora"), 15.0));
			Parameters.Add(new ParFloat("Cwid", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Cwid", "Širina utora"), 6.0));
			Parameters.Add(new ParFloat("Cdep", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Cdep", "Globina utora"), 5.0));
			// LimL, LimR, LimB and LimT hold node ids; Insert() uses their absolute value for
			// lookup and treats any negative sign as FromBehind.
			Parameters.Add(new ParFloat("LimL", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LimL", "Leva meja"), 0.0));
			Parameters.Add(new ParFloat("LimR", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LimR", "Desna meja"), 0.0));
			Parameters.Add(new ParFloat("LimB", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LimB", "Spodnja meja"), 0.0));
			Parameters.Add(new ParFloat("LimT", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LimT", "Zgornja meja"), 0.0));
			Parameters.Add(new ParFloat("LimBa", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LimBa", "Zadnja meja"), 0.0));
			Parameters.Add(new ParFloat("LimFr", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LimFr", "Sprednja meja"), 0.0));
			Parameters.Add(new ParFloat("LimSh", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LimSh", "Police"), 0.0));
			// Any nonzero LimHin turns on hinge alignment in Prepare, which then writes the chosen
			// hinge's Eid back into it.
			Parameters.Add(new ParFloat("LimHin", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LimHin", "eid node-a kotnih spon"), 0.0));
		}

		/// <summary>
		/// Resolves the shelf element from the absolute value of LimSh; Insert() reads the same
		/// parameter as unsigned, without Abs.
		/// </summary>
		public ElementNode GetShelf()
		{
			int p = Parameters["LimSh"].ValueInt;
			return Poz.NodeData.GetNode(System.Convert.ToUInt32(System.Math.Abs(p))) as ElementNode;
		}

		/// <summary>
		/// Keeps the hinges whose door span strictly contains the shelf height, in input order. The
		/// door is Vrata, or the hinge's parent element when Vrata is null. Example: door Z 100 and
		/// L 700 gives the span 100 to 800, so a shelf at 400 is kept and a shelf at exactly 100 is
		/// not.
		/// </summary>
		public System.Collections.Generic.List<MTconnHinge> GetCompatibleHinges(System.Collections.Generic.List<MTconnHinge> hinges, ElementNode shelf)
		{
			double shelfZ = shelf.Z.Value;

			System.Collections.Generic.List<MTconnHinge> compatibleHinges = new System.Collections.Generic.List<MTconnHinge>();

			foreach (MTconnHinge hinge in hinges)
			{
				ElementNode vrata = hinge.Vrata;
				if (vrata == null)
					vrata = hinge.Parent as ElementNode;

				double hingesZ = vrata.Z.Value;
				double hingesZTop = hingesZ + vrata.L.Value;
				if (shelfZ > hingesZ && shelfZ < hingesZTop)
				{
					compatibleHinges.Add(hinge);	
				}
			}

			return compatibleHinges;
		} 

		/// <summary>
		/// Fills cylList and cuboidList for the given limit. Hinge alignment may first rewrite
		/// OfFL, OfFR, OfU, OfD and LimHin, so the values read afterwards include those changes.
		/// Raised drawing refinement is restored at the end.
		/// </summary>
		public void Prepare(Limit lim)
		{

			// Hinge mode needs lim.Bottom as well, because the offsets below are measured from the
			// bottom element's top face.
			bool hinge = Parameters["LimHin"].ValueInt != 0; 

			System.Collections.Generic.List<MTconnHinge> hinges = null;

			if ( hinge && lim.Bottom != null )
			{

				// set initial offset to 37
				Parameters.Get<ParFloat>("OfFL").Value = 37;
				// Both front offsets are forced to 37 and stored in the parameters, replacing user
				// values even when no hinge matches.
				Parameters.Get<ParFloat>("OfFR").Value = 37;

				// Collects every MTconnHinge in the macro's node tree; GetCompatibleHinges then
				// filters them by shelf height.
				System.Collections.Generic.List<MTconnHinge> allHinges = new System.Collections.Generic.List<MTconnHinge>();

				// na preulik dobi prve tecajne spone leve in desne stranice
				Poz.NodeData.Visit(delegate(NodeObject obj)
				                      {
				                      	if (obj is MTconnHinge)
				                      	{
				                      		allHinges.Add(obj as MTconnHinge);
				                      	}
				                      });

				// intersect by shelf Z value
				hinges = GetCompatibleHinges(allHinges, GetShelf());

				// With no matching hinge, only the two front offsets change before the solver
				// runs.
				if ( hinges.Count > 0 )
				{
					// The first match in visit order drives the alignment; the whole list is kept
					// so that each match gets LimHS later.
					MTconnHinge leftHinge = hinges[0];

					// Called before OfB is read, so the value read is the one this call leaves.
					leftHinge.UpdateOffsetForConnect(Poz);

					// polnilec za OFB nastavimo od spodnje meje na skupnem polju - top spodnje skupine - odmik skupine + premer/2

					double ofb = leftHinge.Parameters.Get<ParFloat>("OfB").Value;

					// oldOfb is the top face of the bottom element measured from the hinge's
					// parent Z.
					double oldOfb = lim.Bottom.Z.Value + lim.Bottom.T.Value - (leftHinge.Parent as ElementNode).Z.Value;

					double newOfb = 32;

					// extra is the room left above the bottom element, minus half a 32 step.
					// Example: OfB 100, bottom Z 0, T 18, parent Z 0 gives oldOfb 18 and extra
					// 100-18-16 = 66, so OfU becomes 50 and OfD becomes 66.
					double extra = ofb - oldOfb - newOfb / 2.0;

					if (extra > 0)
					{
						Parameters.Get<ParFloat>("OfU").Value = extra - 16;
						Parameters.Get<ParFloat>("OfD").Value = extra;
					}
					else
					{
						ElementNode left = leftHinge.Parent as ElementNode;
						// ofzt is the top of the hinge's parent element minus OfT and 16; ofz lies
						// one 32 step above it. Example: Z 0, L 720, OfT 100 gives ofzt 604 and
						// ofz 636.
						double ofzt = left.Z.Value + left.L.Value - (leftHinge.Parameters.Get<ParFloat>("OfT").Value + 16);

						// prve luknje na polici mora biti vedno na rastru 32
						double ofz = ofzt + 32;

						// zracunaj odmik spodaj da bo na rastru 32
						double odmikDol = ofzt - (lim.Bottom.Z.Value + lim.Bottom.T.Value + Parameters.Get<ParFloat>("OfD").Value);

						// Rounds the gap down to a multiple of 32 and adds the remainder to OfD,
						// so the row lands on ofzt. Example: bottom top 18, OfD 150, ofzt 604
						// gives a gap of 436, x 416 and OfD 170; the first hole is at 188, and
						// 604-188 is 13 steps.
						double x = System.Math.Floor(odmikDol / 32) * 32;

						Parameters.Get<ParFloat>("OfD").Value += (odmikDol - x);
						// OfU is measured from ofz to the top element, and only when a top element
						// exists.
						if (lim.Top != null)
							Parameters.Get<ParFloat>("OfU").Value = lim.Top.Z.Value - ofz;
					}

					// Stores the hinge Eid so LimHin stays nonzero and names the hinge used.
					Parameters.Get<ParFloat>("LimHin").Value = leftHinge.Eid;


				}

				//update parameters
				ParametersSolver.SolveNodeObject(Poz.NodeData, false);

			}


			// prepare list of holes
			double dia = Parameters.Get<ParFloat>("Dia").Value;
			// All parameters are copied to locals here; later changes to the parameters do not
			// affect this run.
			double dep = Parameters.Get<ParFloat>("Dep").Value;
			double ras = Parameters.Get<ParFloat>("Ras").Value;
			double ofD = Parameters.Get<ParFloat>("OfD").Value;
			double ofU = Parameters.Get<ParFloat>("OfU").Value;
			double ofFL = Parameters.Get<ParFloat>("OfFL").Value;
			double ofFR = Parameters.Get<ParFloat>("OfFR").Value;
			double ofBL = Parameters.Get<ParFloat>("OfBL").Value;
			double ofBR = Parameters.Get<ParFloat>("OfBR").Value;
			bool mid = Parameters.Get<ParFloat>("Mid").ValueBool;

			// Hinge mode fixes the start through OfD, so centering is turned off.
			if (hinge)
				mid = false;

			int num = Parameters.Get<ParFloat>("Num").ValueInt;
			int numS = Parameters.Get<ParFloat>("NumS").ValueInt;
			bool onSh = Parameters.Get<ParFloat>("OnSh").ValueBool;
			double ofSh = Parameters.Get<ParFloat>("OfSh").Value;
			double depSh = Parameters.Get<ParFloat>("DepSh").Value;
			double diaSh = Parameters.Get<ParFloat>("DiaSh").Value;
			bool con = Parameters.Get<ParFloat>("ConSh").ValueBool;
			double clen = Parameters.Get<ParFloat>("Clen").Value;
			double cwid = Parameters.Get<ParFloat>("Cwid").Value;
			double cdep = Parameters.Get<ParFloat>("Cdep").Value;
			double scO = Parameters.Get<ParFloat>("ScO").Value;
			bool add3l = Parameters.Get<ParFloat>("Add3L").ValueBool;
			bool add3r = Parameters.Get<ParFloat>("Add3R").ValueBool;
			bool ras32 = Parameters.Get<ParFloat>("Ras32").ValueBool;
			bool onBa = Parameters.Get<ParFloat>("OnBa").ValueBool;
			double ofBLE = Parameters.Get<ParFloat>("OfBLE").Value;
			double ofBRI = Parameters.Get<ParFloat>("OfBRI").Value;
			bool onFr = Parameters.Get<ParFloat>("OnFr").ValueBool;
			double ofFLE = Parameters.Get<ParFloat>("OfFLE").Value;
			double ofFRI = Parameters.Get<ParFloat>("OfFRI").Value;

			MultiplyComplexNode multyNode = null;
			bool hasShelvesList = false;
			// With no shelf, a new MultiplyComplexNode with Zn 1 is created so later reads of Zn
			// and Zof have an object. With a shelf, its multiply parent supplies the repeat count
			// Zn and the spacing Zof.
			if (lim.Shelf == null)
			{
				multyNode = new MultiplyComplexNode("Dummy");
				multyNode.Zn.Value = 1;
			}
			else
			{
				// A shelf without a multiply parent counts as a single shelf (Zn 1).
				multyNode = lim.Shelf.GetMultyParent();
				if (multyNode == null)
				{
					multyNode = new MultiplyComplexNode(lim.Shelf.Parent.Name);
					multyNode.Zn.Value = 1;
				}
				hasShelvesList = true;
			}

			// vzemi meje
			double leftX = lim.X1;
			// When drilling from behind, Y1 and Y2 swap roles so that backY1 and frontY2 keep
			// their meaning in the placement code below.
			double rightX = lim.X2;
			double backY1 = lim.Y1;
			double frontY2 = lim.Y2;
			if (lim.FromBehind)
			{
				backY1 = lim.Y2;
				frontY2 = lim.Y1;
			}

			// Holes start at Z1 + OfD and step toward Z2, so Z2 is expected to be the larger
			// value.
			double topZ = lim.Z1;
			double bottomZ = lim.Z2;

			double lastZ = topZ + ofD;
			double delta = 0;

			// p32 is how many whole steps fit between the offsets. Example: Z1 18, Z2 700, OfD and
			// OfU 150, Ras 32 gives floor(382/32) = 11, so at most 12 holes. A negative result
			// means the offsets overlap, and Num is then left unchanged.
			int p32 = (int)
				(System.Math.Floor((bottomZ - topZ - ofD - ofU) / ras));
			if (p32 < 0)
				p32 = num;

			if (p32 + 1 < num)
				num = p32 + 1;

			// if not has shelves numS is 0
			if (!hasShelvesList)
				numS = 0;

			// In grouped mode the count ignores the fitted height. Example: NumS 4 and Zn 3 give
			// 12 holes.
			if (numS > 0) // because of the hinges - now all as much as you want
				num = numS * multyNode.Zn.ValueInt;

			cylList = new System.Collections.Generic.List<AlsaZo.CMegaObj3D>();
			cuboidList = new System.Collections.Generic.List<AlsaZo.CMegaObj3D>();

			//sredinsko luknjo lahko on, ampak najprej na skladu mogoce se kaj dodati
			if (mid)
			{
				// Centers the row in the free height. Example: continuing the numbers above, 12
				// holes span 352 of 382, so lastZ becomes 18+150+15 = 183.
				lastZ = topZ + ofD + (bottomZ - topZ - ofD - ofU - (((num - 1) * ras))) / 2;
			}

			// ker je porazdeljeno na vsaki polici rabi vsaka svoje zacetno mesto
			if (numS > 0)
			{
				// Starts the group below the shelf using integer division of NumS. Example: shelf
				// Z 400, Dia 5, NumS 4, Ras 32, ScO 0 gives 400-2.5-64 = 333.5; NumS 3 would
				// subtract only 32. This overrides Mid.
				lastZ = lim.Shelf.Z.Value - (dia / 2.0) - (numS / 2) * ras - scO;
			}

			// drill coodinate system
			AlsaZo.CMat44 leftEcs = new AlsaZo.CMat44();
			AlsaZo.CMat44 rightEcs = new AlsaZo.CMat44();
			AlsaZo.CMat44 leftCenter = new AlsaZo.CMat44();
			AlsaZo.CMat44 rightCenter = new AlsaZo.CMat44();
			AlsaZo.CMat44 rightFront = new AlsaZo.CMat44();
			AlsaZo.CMat44 rightBack = new AlsaZo.CMat44();

			//zadaj
			AlsaZo.CMat44 backLeft = new AlsaZo.CMat44();
			AlsaZo.CMat44 backRight = new AlsaZo.CMat44();
			AlsaZo.CMat44 backCenter = new AlsaZo.CMat44();

			//spredaj
			AlsaZo.CMat44 frontLeft = new AlsaZo.CMat44();
			AlsaZo.CMat44 frontRight = new AlsaZo.CMat44();
			AlsaZo.CMat44 frontCenter = new AlsaZo.CMat44();

			// get refinement, set high detail
			AlsaZo.CRefSets refSets1 = AlsaZo.Megacad.Call.GetRefinement();
			// refSets1 keeps the current refinement so it can be restored at the end; refSets2
			// raises nsegmt to 6 for the new solids.
			AlsaZo.CRefSets refSets2 = AlsaZo.Megacad.Call.GetRefinement();
			refSets2.reg.nsegmt = 6;
			AlsaZo.Megacad.Call.SetRefinement(refSets2);

			// get eid of this object (node object) and leave it to the holes into lists
			uint eid = SetEid(Poz.NodeData as ComplexNode);

			if (hinges != null)
			{
				foreach (MTconnHinge h in hinges)
				{
					// Links each matching hinge back to this node through LimHS.
					h.Parameters.Get<ParFloat>("LimHS").Value = this.Eid;
				}
			}

			// From behind, the front and back offsets on each side swap along with Y1 and Y2.
			if (lim.FromBehind)
			{
				double s = ofBL;
				ofBL = ofFL;
				ofFL = s;

				s = ofBR;
				ofBR = ofFR;
				ofFR = s;
			}

			// limit.CalcLimit() prepare big space in width and takes the biggest edge, besides hole must be 32, but sometims needs more
			double diff = backY1 - ofBL - (frontY2 + ofFL);
			double mod32 = 32 * System.Math.Floor(diff / 32) - diff;
			if (!ras32)
				mod32 = 0;

			// get center of drill
			leftEcs.Move(0, 0, dep / 2);
			// Each side matrix is built the same way: a half-depth move, a quarter turn about Y
			// (negative on the left, positive on the right), then placement at the panel X, the
			// column Y and lastZ.
			leftEcs.RotateAxisY((System.Math.PI / 2.0 * -1));

			leftEcs.Move(leftX, frontY2 + ofFL, lastZ);

			rightEcs.Move(0, 0, dep / 2);
			rightEcs.RotateAxisY((System.Math.PI / 2.0 * -1));
			rightEcs.Move(leftX, backY1 - ofBL + mod32, lastZ);

			leftCenter.Move(0, 0, dep / 2);
			leftCenter.RotateAxisY((System.Math.PI / 2.0 * -1));
			leftCenter.Move(leftX, (frontY2 + ofFL + backY1 - ofBL + mod32) * 0.5, lastZ);

			rightFront.Move(0, 0, dep / 2);
			rightFront.RotateAxisY((System.Math.PI / 2.0 * 1));
			rightFront.Move(rightX, frontY2 + ofFR, lastZ);

			rightBack.Move(0, 0, dep / 2);
			rightBack.RotateAxisY((System.Math.PI / 2.0 * 1));
			rightBack.Move(rightX, backY1 - ofBR + mod32, lastZ);

			rightCenter.Move(0, 0, dep / 2);
			rightCenter.RotateAxisY((System.Math.PI / 2.0 * 1));
			rightCenter.Move(rightX, (frontY2 + ofFR + backY1 - ofBR + mod32) * 0.5, lastZ);

			//spredaj
			frontLeft.Move(0, 0, dep/2);
			frontLeft.RotateAxisX( ( System.Math.PI/2.0 * -1) );
			// Front and back matrices turn about X instead and sit at frontY2 - dep or at backY1,
			// with X inset by OfFLE/OfFRI or OfBLE/OfBRI.
			frontLeft.Move(leftX + ofFLE, frontY2 - dep, lastZ);

			frontRight.Move(0, 0, dep / 2);
			frontRight.RotateAxisX((System.Math.PI / 2.0 * -1));
			frontRight.Move(rightX - ofFRI, frontY2 - dep, lastZ);

			frontCenter.Move(0, 0, dep / 2);
			frontCenter.RotateAxisX((System.Math.PI / 2.0 * -1));
			frontCenter.Move((leftX + ofFLE + rightX - ofFRI)*0.5, frontY2 - dep, lastZ);

			//zadaj
			backLeft.Move(0, 0, dep/2);
			backLeft.RotateAxisX(System.Math.PI/2.0 * -1);
			backLeft.Move(leftX + ofBLE, backY1, lastZ);

			backRight.Move(0, 0, dep / 2);
			backRight.RotateAxisX(System.Math.PI / 2.0 * -1);
			backRight.Move(rightX - ofBRI, backY1, lastZ);

			backCenter.Move(0, 0, dep / 2);
			backCenter.RotateAxisX(System.Math.PI / 2.0 * -1);
			backCenter.Move((leftX + ofBLE + rightX - ofBRI)*0.5, backY1, lastZ);

			// fill list with holes
			for (int i = 0; i < num; i++)
			{
				// Side holes go through ApplyRz against their side element, and a zero offset
				// drops that column. Front and back holes are not rotated.
				if (ofFL != 0)
					AddHoleToList(dia, dep, ApplyRz(lim.Left, leftEcs), eid);

				if (add3l)
					AddHoleToList(dia, dep, ApplyRz(lim.Left, leftCenter), eid);

				if (ofBL != 0)
					AddHoleToList(dia, dep, ApplyRz(lim.Left, rightEcs), eid);

				if (ofFR != 0)
					AddHoleToList(dia, dep, ApplyRz(lim.Right, rightFront), eid);
				
				if (add3r)
					AddHoleToList(dia, dep, ApplyRz(lim.Right, rightCenter), eid);
				
				if (ofBR != 0)
					AddHoleToList(dia, dep, ApplyRz(lim.Right, rightBack), eid);

				// doda rastrna mesta
				if (numS > 0 && (i > 0 && ((i + 1) % numS == 0)) || numS == 1)
				{
					delta = multyNode.Zof.Value - numS * ras;
				}
				else
				{
					delta = 0;
				}

				// A nonzero back offset gives a hole at that inset; when both are zero, one hole
				// goes in the middle. The front block follows the same rule.
				if (onBa)
				{
					if (ofBLE != 0 || ofBRI != 0)
					{
						if (ofBLE != 0)
							AddHoleToList(dia, dep, backLeft, eid);
						if (ofBRI != 0 )
							AddHoleToList(dia, dep, backRight, eid);
					}
					else
					{
						AddHoleToList(dia, dep, backCenter, eid);
					}
				}

				if (onFr)
				{
					if (ofFLE != 0 || ofFRI != 0)
					{
						if (ofFLE != 0)
							AddHoleToList(dia, dep, frontLeft, eid);
						if (ofFRI != 0 )
							AddHoleToList(dia, dep, frontRight, eid);
					}
					else
					{
						AddHoleToList(dia, dep, frontCenter, eid);
					}
				}

				// All twelve matrices advance by the same amount, so every column stays level.
				leftEcs.Move(0, 0, ras + delta);
				frontLeft.Move(0, 0, ras + delta);
				rightBack.Move(0, 0, ras + delta);
				rightFront.Move(0, 0, ras + delta);
				leftCenter.Move(0, 0, ras + delta);
				rightEcs.Move(0, 0, ras + delta);
				backLeft.Move(0, 0, ras + delta);
				frontRight.Move(0, 0, ras + delta);
				rightCenter.Move(0, 0, ras + delta);
				frontCenter.Move(0, 0, ras + delta);
				backRight.Move(0, 0, ras + delta);
				backCenter.Move(0, 0, ras + delta);


			}

			// conus
			if (con || onSh)
			{
				// Shelf holes and slots need a shelf; without one the flags have no effect.
				if ( hasShelvesList )
				{
					// drill coodinate system
					leftEcs = new AlsaZo.CMat44();
					rightEcs = new AlsaZo.CMat44();
					leftCenter = new AlsaZo.CMat44();
					rightCenter = new AlsaZo.CMat44();
					rightFront = new AlsaZo.CMat44();
					rightBack = new AlsaZo.CMat44();

					//zadaj
					backLeft = new AlsaZo.CMat44();
					backRight = new AlsaZo.CMat44();
					backCenter = new AlsaZo.CMat44();

					//spredaj
					frontLeft = new AlsaZo.CMat44();
					frontRight = new AlsaZo.CMat44();
					frontCenter = new AlsaZo.CMat44();


					// first drill
					leftEcs.Move(0, 0, depSh / 2);
					leftEcs.Move(leftX + ofSh, frontY2 + ofFL, lim.Shelf.Z.Value);

					rightEcs.Move(0, 0, depSh / 2);
					rightEcs.Move(leftX + ofSh, backY1 - ofBL + mod32, lim.Shelf.Z.Value);

					leftCenter.Move(0, 0, depSh / 2);
					leftCenter.Move(leftX + ofSh, (frontY2 + ofFL + backY1 - ofBL + mod32) * 0.5, lim.Shelf.Z.Value);

					rightFront.Move(0, 0, depSh / 2);
					rightFront.Move(rightX - ofSh, frontY2 + ofFR, lim.Shelf.Z.Value);

					rightBack.Move(0, 0, depSh / 2);
					rightBack.Move(rightX - ofSh, backY1 - ofBR + mod32, lim.Shelf.Z.Value);

					rightCenter.Move(0, 0, depSh / 2);
					rightCenter.Move(rightX - ofSh, (frontY2 + ofFR + backY1 - ofBR + mod32) * 0.5, lim.Shelf.Z.Value);

					//spredaj
					frontLeft.Move(0, 0, depSh / 2);
					frontLeft.Move(leftX + ofFLE, frontY2 + ofSh, lim.Shelf.Z.Value);

					frontRight.Move(0, 0, depSh / 2);
					frontRight.Move(rightX - ofFRI, frontY2 + ofSh, lim.Shelf.Z.Value);

					frontCenter.Move(0, 0, depSh / 2);
					frontCenter.Move((leftX + ofFLE + rightX - ofFRI) * 0.5, frontY2 + ofSh, lim.Shelf.Z.Value);

					//zadaj
					backLeft.Move(0, 0, depSh / 2);
					backLeft.Move(leftX + ofBLE, backY1 - ofSh, lim.Shelf.Z.Value);

					backRight.Move(0, 0, depSh / 2);
					backRight.Move(rightX - ofBRI, backY1 - ofSh, lim.Shelf.Z.Value);

					backCenter.Move(0, 0, depSh / 2);
					backCenter.Move((leftX + ofBLE + rightX - ofBRI) * 0.5, backY1 - ofSh, lim.Shelf.Z.Value);

					// all others
					for (int j = num; j < num+multyNode.Zn.ValueInt; j++)
					{
						if (onSh)
						{
							// only holes
							if (ofFL != 0)
								AddHoleToList(diaSh, depSh, leftEcs, eid);

							if (add3l)
								AddHoleToList(diaSh, depSh, leftCenter, eid);

							if (ofBL != 0)
								AddHoleToList(diaSh, depSh, rightEcs, eid);

							if (ofFR != 0)
								AddHoleToList(diaSh, depSh, rightFront, eid);

							if (add3r)
								AddHoleToList(diaSh, depSh, rightCenter, eid);

							if (ofBR != 0)
								AddHoleToList(diaSh, depSh, rightBack, eid);

							if (onBa)
							{
								if (ofBLE != 0 || ofBRI != 0)
								{
									if (ofBLE != 0)
										AddHoleToList(diaSh, depSh, backLeft, eid);
									if (ofBRI != 0)
										AddHoleToList(diaSh, depSh, backRight, eid);
								}
								else
								{
									AddHoleToList(diaSh, depSh, backCenter, eid);
								}
							}

							if (onFr)
							{
								if (ofFLE != 0 || ofFRI != 0)
								{
									if (ofFLE != 0) 				
										AddHoleToList(diaSh, depSh, frontLeft, eid);

									if (ofFRI != 0) 
										AddHoleToList(diaSh, depSh, frontRight, eid);

								}
								else
								{
									AddHoleToList(diaSh, depSh, frontCenter, eid);
								}
							}

						} // onSh

						// only conus
						if (con)
						{
							// Side 0 is used for the left matrices and 1 for the right; camIdx 1
							// to 6 gives each cuboid position its own index in the CNC data.
							int zeroBasedIdx = j - num;
							AddCuboidToList(0, multyNode, lim.Shelf, leftEcs, clen, cwid, cdep, zeroBasedIdx, eid, 1);
							AddCuboidToList(0, multyNode, lim.Shelf, rightEcs, clen, cwid, cdep, zeroBasedIdx, eid, 2);
							AddCuboidToList(1, multyNode, lim.Shelf, rightFront, clen, cwid, cdep, zeroBasedIdx, eid, 3);
							AddCuboidToList(1, multyNode, lim.Shelf, rightBack, clen, cwid, cdep, zeroBasedIdx, eid, 4);

							// 3. element conus
							if (add3l)
							{
								AddCuboidToList(0, multyNode, lim.Shelf, leftCenter, clen, cwid, cdep, zeroBasedIdx, eid, 5);
							}

							if (add3r)
							{
								AddCuboidToList(1, multyNode, lim.Shelf, rightCenter, clen, cwid, cdep, zeroBasedIdx, eid, 6);
							}
						}

						//razmak med luknjami je vedno po rastru večji
						leftEcs.Move(0, 0, multyNode.Zof.Value);
						leftCenter.Move(0, 0, multyNode.Zof.Value);
						rightEcs.Move(0, 0, multyNode.Zof.Value);
						rightFront.Move(0, 0, multyNode.Zof.Value);
						rightCenter.Move(0, 0, multyNode.Zof.Value);
						rightBack.Move(0, 0, multyNode.Zof.Value);
						backLeft.Move(0, 0, multyNode.Zof.Value);

						//spredaj
						frontLeft.Move(0, 0, multyNode.Zof.Value);
						frontRight.Move(0, 0, multyNode.Zof.Value);
						frontCenter.Move(0, 0, multyNode.Zof.Value);

						//zadaj
						backRight.Move(0, 0, multyNode.Zof.Value);
						backCenter.Move(0, 0, multyNode.Zof.Value);

					}
				}
			}
			// Restores the refinement saved before the solids were created.
			AlsaZo.Megacad.Call.SetRefinement(refSets1);
		}

		/// <summary>
		/// creates cuboids for conus hole, for side left/right
		/// </summary>
		private void AddCuboidToList(int side, MultiplyComplexNode multyNode, ElementNode shelf, AlsaZo.CMat44 holeEcs, double cubeL, double cubeW, double cubeT, int idx, uint eid, uint camIdx)
		{
			// X comes from the shelf, not from holeEcs. Side 0 sets the center at shelf.X + L/2,
			// and side 1 at shelf.X + shelf.L - L/2, so the cuboid sits flush with the shelf end.
			// Example: X 18, shelf L 564, L 15 gives 25.5 and 574.5. Y is taken from holeEcs, and
			// Z is the shelf Z plus idx·Zof plus half the height.
			AlsaZo.CMat44 ecs = new AlsaZo.CMat44();
			double r = multyNode.Zof.Value;
			double pz = shelf.Z.Value + idx * r;

			ecs.SetTranslation(shelf.X.Value + cubeL / 2 + side * (-cubeL + shelf.L.Value), holeEcs.Origin.y, pz + cubeT / 2);


			AlsaZo.CMegaObj3D machinableConusNo = AlsaZo.Obj3D.CreateCuboid(cubeL, cubeW, cubeT, ecs);

			SetAttributes(machinableConusNo.attr, GetType(), false, false, null);
			machinableConusNo.appl.id = 1;
			AlsaZo.CApplicationDataExtension.SetEid(machinableConusNo.appl, eid, 1, 0);

			// set data for cnc
			AlsaZo.SubAttrData data = new AlsaZo.SubAttrData();

			// The CNC data carries this node's path, the shared eid and camIdx, so each cuboid can
			// be told apart.
			data.FullPath = FullPath;
			data.Eid = eid;
			data.Index = camIdx;

			OperationNode.WriteCncDataToObject(machinableConusNo, data);

			cuboidList.Add(machinableConusNo);
		}

		/// <summary>
		/// apply rz on limit - umesti na meje ko je elementNode obrnjena (z akvincem v sliki na kosu materiala
		/// </summary>
		private AlsaZo.CMat44 ApplyRz(ElementNode src, AlsaZo.CMat44 ecs)
		{
			// With no element or no Rz, the same matrix instance is returned unchanged.
			if ( src == null || src.Rz.Value == 0 )
			{
				// return same matrix
				return ecs;
			}

			double angle = VelraLin.MtConvert.DegToRad(src.Rz.Value);
			AlsaZo.CPoint3D point = new AlsaZo.CPoint3D(src.X.Value, src.Y.Value, src.Z.Value);
 			// Clones before rotating because the caller keeps moving the original each loop pass;
 			// rotating it in place would build up the rotation from pass to pass. The rotation by
 			// Rz degrees is about the element's X, Y, Z point.
 			ecs = ecs.Clone();
			ecs.AddTranslation(-point.x, -point.y, -point.z );
			ecs.RotateAxisZ(angle);
			ecs.AddTranslation(point.x, point.y, point.z);

			return ecs;
		}

		/// <summary>
		/// add hole to list
		/// </summary>
		private void AddHoleToList( double dia, double dep, AlsaZo.CMat44 ecs, uint eid)
		{
			// The cylinder length is dep and its radius is dia/2; its placement comes entirely
			// from ecs.
			AlsaZo.CMegaObj3D machinableHoleNo = AlsaZo.Obj3D.CreateCylinder(dep, dia / 2, ecs);
			SetAttributes(machinableHoleNo.attr, GetType(), false, false, null);
			machinableHoleNo.appl.id = 1;
			AlsaZo.CApplicationDataExtension.SetEid(machinableHoleNo.appl, eid, 1, 0);

			cylList.Add(machinableHoleNo);
		}

		#endregion

		#region Insert

		public void Insert(Limit lim)
		{
			// When Act is off, nothing is built and the lists keep their previous contents.
			if (!Act.ValueBool) return;

			// copy protection
			if ( Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling) )
			{
				// and draw
				if (Poz.BasicInfo.DrawHoles)
				{
					// Prepare must run here, because it recreates the lists the macro reads below.
					Prepare(lim);

					Macro3D macro = new Macro3D();
					// The name joins the localized label, the parent name and this node's Eid.
					macro.name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("VrstneLuknje", "VrstneLuknje") + "_" + Poz.name + "_" + Eid .ToString();

					macro.appl.id = 1;

					AlsaZo.CApplicationDataExtension.SetEid(macro.appl, Eid, 1, 0);

					for (int i = 0; i < cylList.Count; i++ )
					{
						macro.AddItem(cylList[i]);
					}

					for (int i = 0; i < cuboidList.Count; i++)
					{
						macro.AddItem(cuboidList[i]);
					}

					// Position and Phi are copied from the parent macro so the holes share its
					// placement.
					macro.Position = Poz.Position.Clone();
					macro.Phi = Poz.Phi;

					macro.CreateMacro(Macro3D.FindLastId(Poz.id));
					macro.Dispose();
				}
			}
		}


		/// <summary>
		/// Builds the Limit from the stored node ids and inserts. Any exception is caught and
		/// reported with FullPath in a message box, and not rethrown.
		/// </summary>
		public void Insert()
		{
			try
			{
				// nalepim se na polico, na stranicah, kotne sponke, ce je kaksna define
				if (!Poz.BasicInfo.DrawHoles) return;

				// limit
				Limit lim = new Limit();

				// The absolute value is used for lookup, and the sign is kept in x for the
				// FromBehind check below; the same holds for x1 to x3.
				int x = Parameters["LimL"].ValueInt;
				lim.Left = Poz.NodeData.GetNode(System.Convert.ToUInt32(System.Math.Abs(x))) as ElementNode;


				int x1 = Parameters["LimR"].ValueInt;
				lim.Right = Poz.NodeData.GetNode(System.Convert.ToUInt32(System.Math.Abs(x1))) as ElementNode;

				int x2 = Parameters["LimB"].ValueInt;
				lim.Bottom = Poz.NodeData.GetNode(System.Convert.ToUInt32(System.Math.Abs(x2))) as ElementNode;

				int x3 = Parameters["LimT"].ValueInt;
				lim.Top = Poz.NodeData.GetNode(System.Convert.ToUInt32(System.Math.Abs(x3))) as ElementNode;

				// Back, front and shelf ids are read as unsigned, so their sign does not affect
				// FromBehind.
				lim.Back = Poz.NodeData.GetNode(Parameters["LimBa"].ValueUInt) as ElementNode;
				lim.Front = Poz.NodeData.GetNode(Parameters["LimFr"].ValueUInt) as ElementNode;

				lim.Shelf = Poz.NodeData.GetNode(Parameters["LimSh"].ValueUInt) as ElementNode;

				if (x < 0 || x1 < 0 || x2 < 0 || x3 < 0)
					lim.FromBehind = true;

				// Called after every element is assigned and before Insert(lim), whose Prepare
				// reads X1 to Z2 and Y1/Y2.
				lim.CalcLimit(true);

				Insert(lim);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Error InsertHolesShelves: " + FullPath);
			}
		}

		#endregion


		public override int ImageIndex
		{
			get
			{
				return 28;
			}
		}
	}
}
