/*
 * Builds and maintains an MTpro macro in the CAD drawing from a tree of NodeObject nodes. The tree
 * is solved for parameters and walked to create 3D entities for its elements, dimensions and
 * nested macros. Holes, connectors and fittings are then inserted, and the tree is stored as XML
 * in an embedded file entity of the macro. The loading constructor reverses this: it reads the
 * embedded file back and re-links element nodes to their entities by eid. Redraw traces which
 * nodes changed, deletes their entities and appends only those subtrees again, creating new
 * entities where the old ones stood. EinfoList is reloaded before SetEInfo or AddMTproItem look
 * records up, and JointCache is cleared before and restored after hole insertion in the
 * constructor and in Append.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;

using AlsaZo;
using ElvoRix.Locator;

using VelraLin;
using VelraLin.LanguageSupport;

using MelbeMex;
using ElvoRix.SelroDor;


namespace ElvoRix.MTpro
{
    /// <summary>
    /// Keeps the node tree (NodeData) and the macro's entity list (Items) in step. Entities drawn
    /// by AddMTproItem carry their node's eid in their application data, which is how GetNode,
    /// GetMegacadObject and DeleteEnties map between the two.
    /// </summary>
    public class MTproMacro : Macro3D
    {
        /// <summary>
        /// Snapshot of BasicInfo taken by SetOldBasicInfo. RedrawInternal compares the current
        /// BasicInfo against it to decide whether anything besides the tree changed.
        /// </summary>
        private MTproBasicInfo oldBasicInfo;

		/// <summary>
		/// When true, RedrawInternal reorders changed nodes so that connector secondaries are
		/// redrawn first; see SortNodesForConnectors. Being static, it applies to every instance.
		/// </summary>
		public static bool SORT_CONNECTOR_NODES_ON_APPEND = true;

		
		public MTproBasicInfo BasicInfo { get; set; }
        public NodeObject NodeData { get; set; }

        /// <summary>
        /// Embedded file entity that carries the serialized node tree inside the macro.
        /// SaveEmbededData rebuilds it, and the loading constructor finds it among Items by type.
        /// </summary>
        [XmlIgnore]
        public CMegaEmbeddedFile Fembed;

		/// <summary>
		/// Element info records read from the drawing. A fresh list is loaded in the building
		/// constructor, in AppendInternal unless called from a redraw, and in RedrawInternal, so
		/// lookups in SetEInfo and AddMTproItem see current data.
		/// </summary>
		[XmlIgnore]
		public EInfoList EinfoList;

		/// <summary>
		/// RedrawInternal clears this flag on entry.
		/// </summary>
		[XmlIgnore]
		public bool NeedRedraw;

		/// <summary>
		/// Static, so the last pick is visible to any caller until the next one. ClickMacro,
		/// ClickEntity and FromEntity set both fields; ClickElement, ClickHole and ClickAny leave
		/// them untouched.
		/// </summary>
		public static CMegaEntity SelectedEntity;
		public static NodeObject SelectedNode;

		/// <summary>
		/// Both selection lists are recreated empty by the default constructor, again at the end of
		/// the building constructor, and when the loading constructor goes on to read the
		/// structure.
		/// </summary>
		public List<CMegaEntity> SelectedEntites;
		public List<ElementNode> SelectedElements;

		/// <summary>
		/// Filled by PrepareForExChangeDrawers from NodeData.GetDrawers().
		/// </summary>
		[XmlIgnore]
		public List<NodeObject> DrawersList;



        /// <summary>
        /// Chained by the building constructor. It turns off the base class's useDicForMinfo and
        /// prepares empty selection lists.
        /// </summary>
        public MTproMacro()
        {
			useDicForMinfo = false;

			SelectedEntites = new List<CMegaEntity>();
			SelectedElements = new List<ElementNode>();
		}

        /// <summary>
        /// Creates a new macro in the drawing from nodeData, and the order of steps matters.
        /// Element info must be assigned and parameters solved before ScanTree builds entities.
        /// CreateMacro must give the macro an id before entities, holes and nested macros can be
        /// inserted. The embedded XML is written only after holes and nested macros are in. A null
        /// nodeData leaves an empty object; Create returns null whenever id stays 0.
        /// </summary>
        public MTproMacro(NodeObject nodeData, MTproBasicInfo basicInfo = null, CPoint3D basePnt = null, CMat44 mcs = null, CPoint3D rot = null, string oldPosName = null)
            : this()
        {
			if (nodeData == null)
                return;


			// Stamps the tree with the current format version before it is stored.
			nodeData.Version = NodeObject.CurrentVersion;

			// The macro name is the root node name cut to 13 characters. RedrawInternal uses the
			// same rule to detect renames.
			base.name = nodeData.Name.Truncate(13);
            this.NodeData = nodeData;

            if (basicInfo == null)
                this.BasicInfo = new MTproBasicInfo(nodeData.Name);
            else
                this.BasicInfo = basicInfo;

            // PosName mirrors the truncated macro name, not the full node name.
            this.BasicInfo.PosName = base.name;

            // The root's W, D and H values are copied into Width, Depth and Height. The casts
            // throw InvalidCastException if the root is not a ComplexNode.
            this.BasicInfo.Width = ((ComplexNode)this.NodeData).W.Value;
            this.BasicInfo.Depth = ((ComplexNode)this.NodeData).D.Value;
            this.BasicInfo.Height = ((ComplexNode)this.NodeData).H.Value;

            // Loads the element info list before any record is looked up or added.
            EinfoList = new EInfoList();
            EinfoList.GetElemInfoList();

            // CopyPositionEinfo receives the old and the new name before SetEInfos runs, because
            // SetEInfos looks records up by the new name.
            if (oldPosName != null && oldPosName.Length > 0)
                EinfoList.CopyPositionEinfo(oldPosName, base.name);



            // True fills each connector's LimEl2 from its relative path. Null means changed T
            // values are not collected here.
            SetEInfos(nodeData, true, null);
            // Solved after SetEInfos because elements whose T formula is "0" get their value from
            // GetElemThk there.
            ParametersSolver.SolveNodeObject(nodeData);


            // The tree is written to temp.mtpro in the data path, and this file later becomes an
            // entity of the macro.
            this.Fembed = new CMegaEmbeddedFile(System.IO.Path.Combine(Global.Params.MegacadDataPath, "temp.mtpro"));


            if (basePnt != null)
                Position = basePnt;

            // Only the x component of rot is used, as the angle Phi.
            if (rot != null)
                Phi = rot.x;



            // Walks the whole tree with zero offset and an empty rotation stack, adding the built
            // entities to Items.
            ScanTree(nodeData, new CVector3D(0, 0, 0), new RotationHandler());

            // If nothing drawable was produced, a cuboid of the outer size is added and
            // DrawGabarit is forced on. The cuboid is tagged appl.id 3 and L1 99 so it can be
            // found and deleted after the gabarit is inserted. Example: Width 600, Depth 560,
            // Height 720 give a cuboid moved by (300, -280, 360).
            if (Items.Count == 0)
            {
                CMat44 mat44 = new CMat44();

                mat44.Move(BasicInfo.Width / 2.0, -BasicInfo.Depth / 2.0, BasicInfo.Height / 2.0);

                CMegaEntity ent = Obj3D.CreateCuboid(BasicInfo.Width, BasicInfo.Depth, BasicInfo.Height, mat44);
                ent.appl.id = 3;
                ent.appl.L1 = 99;
                Items.Add(ent);
                BasicInfo.DrawGabarit = true;
            }

			BasicInfo.CheckLongDescription();

            // BasicInfo is serialized into the Info list before the macro is created, so it is
            // stored with it.
            XmlSettings.WriteToXmlList(Info, this.BasicInfo);


            // TakeDpt is true only when a base point was given.
            if (basePnt == null)
                this.TakeDpt = false;
            else
                this.TakeDpt = true;


            // The Scale slot of mcs carries an angle. It overrides Phi, including any angle taken
            // from rot, and is reset to 1.0 before the matrix is cloned into Mcs. The caller's
            // matrix object is therefore changed.
            if (mcs != null)
            {
                Phi = mcs.Scale;
                mcs.Scale = 1.0;

                Mcs = mcs.Clone();
            }


            // If id is still 0 afterwards, the constructor stops before linking NodeData to this
            // object, and Create returns null.
            CreateMacro();

            if (id == 0)
                return;


            // Links the tree back to this instance; Create returns the object found through this
            // link.
            this.NodeData.MTproMac = this;

            // Refreshes Items from the drawing so the entity ids used below are current.
            FillItems();

            // With false, each matching entity is first moved to group 65535 and its attributes
            // written back, then its id is collected.
            uint[] ids = GetInvisibleIds(NodeData.GetInvisibleElements(), false);
            if (ids.Length > 0)
                Megacad.Call.SetVisibility(ids, SetVisibilityFlags.sf_grp);

            // Cleared so the hole pass starts with an empty joint cache.
            JointCache.Clear();
            InsertHoles(NodeData, true);
            InsertMCmacros2021(true);

            if (BasicInfo.DrawGabarit)
                Gabarit.InsertGabarit(this);

            // The tree is written to the embedded file only now, after holes and nested macros
            // were inserted. The file entity is then created inside the macro.
            UndoNode.UpdatePositionName(NodeData, NodeData.Name);
			XmlSettings.WriteToXmlFile(Fembed.oname, NodeData);
            Fembed.CreateEntity(id);

            // Re-read because the embedded file entity was just added.
            FillItems();

            // The placeholder cuboid tagged 3/99 is removed once the gabarit has been inserted.
            if (BasicInfo.DrawGabarit)
            {
                CMegaObj3D ent = Items.FirstOrDefault(e => e.appl.id == 3 && e.appl.L1 == 99) as CMegaObj3D;
                if (ent != null)
                    ent.Delete();
            }


			SelectedEntites = new List<CMegaEntity>();
			SelectedElements = new List<ElementNode>();
        }


		/// <summary>
		/// Entry point for building a macro. Returns null when the macro was not created; otherwise
		/// it returns the instance the constructor linked into NodeData.MTproMac.
		/// </summary>
		public static MTproMacro Create(NodeObject nodeData, MTproBasicInfo basicInfo = null, CPoint3D basePnt = null,
										CMat44 mcs = null, CPoint3D rot = null, string oldPosName = null)
		{
			var m = new MTproMacro(nodeData, basicInfo, basePnt, mcs, rot, oldPosName);
			return m.id == 0 ? null : m.NodeData.MTproMac;
		}

		/// <summary>
		/// Call this before editing BasicInfo so that a later Redraw can tell whether it changed. A
		/// clone is stored, not a reference.
		/// </summary>
		internal void SetOldBasicInfo()
		{
			this.oldBasicInfo = this.BasicInfo.Clone();
		}

		
		
		/// <summary>
		/// Sums the counts of all nodes in the list; Append uses the total to size the progress
		/// display.
		/// </summary>
		private int CountElementNodes(List<NodeObject> nodes)
		{
			var tot = 0;
			foreach(var nd in nodes)
				tot += CountElementNodes(nd);
			return tot;
		}

		
		/// <summary>
		/// Counts ElementNodes in the subtree. An element under a multiply node counts once per
		/// copy, and other nodes count 0. Example: an element whose multiply parent has Xn 2, Yn 3
		/// and Zn 1 adds 2·3·1 = 6. A null node gives 0.
		/// </summary>
		private int CountElementNodes(NodeObject node)
		{
			if(node == null)
				return 0;
			
			var totalElements = 0;
			
			node.Visit(n =>
			{
				int t;
				if(n is ElementNode)
					t = 1;
				else
					t = 0;
				MultiplyComplexNode p = n.GetMultyParent();
				if(t == 1 && p != null)
					t = p.Xn.ValueInt * p.Yn.ValueInt * p.Zn.ValueInt;
				totalElements += t;
			});
			
			return totalElements;
		}
		
		
		/// <summary>
		/// Appends several subtrees under one progress display. Each one goes through
		/// AppendInternal with default options, so each is solved and gets a fresh EinfoList.
		/// </summary>
		public void Append(List<NodeObject> nodes)
		{
		    MelbeMex.ProgressHelper.Show(this.CountElementNodes(nodes), name);
			foreach (var nd in nodes)
			    AppendInternal(nd, null);
			MelbeMex.ProgressHelper.Hide();
		}
		/// <summary>
		/// Draws one subtree into the existing macro. oldEntities marks where the new entities go,
		/// and force skips hole and nested macro insertion. fromRedraw keeps the current EinfoList
		/// and skips the first solve.
		/// </summary>
		public void Append(NodeObject node, List<CMegaEntity> oldEntities = null,
		                   bool force = false, bool fromRedraw = false)
		{
		    MelbeMex.ProgressHelper.Show(this.CountElementNodes(node), name);
			AppendInternal(node, oldEntities, force, fromRedraw);
			MelbeMex.ProgressHelper.Hide();
		}
		
		/// <summary>
		/// Redraws node in the live macro. It solves parameters, refreshes profiles and element
		/// info, and solves again if T values or profiles changed. It then rebuilds the rotation in
		/// effect at node and scans node into Items. Finally it creates the new entities in the
		/// drawing and inserts holes, drives and nested macros for them. If no entity was added,
		/// only hole nodes or newly added nested macros are handled.
		/// </summary>
		private void AppendInternal(NodeObject node, List<CMegaEntity> oldEntities = null,
		                   			bool force = false, bool fromRedraw = false)
        {
			if (node == null)
				return;

			// eid is the entity after which new entities are created, and idx the position in
			// Items they are moved to. Both stay unset when no old entities are given.
			uint eid = 0;
			int idx = -1;

			if(!fromRedraw) {
				EinfoList = new EInfoList(null, EInfoListTypes.Table);
				EinfoList.GetElemInfoList();
			}

			if (oldEntities != null) {
				// The old entity with the smallest id marks the spot, and new entities go after
				// the item just before it. An index of 0, or -1 when the entity is not in Items,
				// has no predecessor, so the append stops with a message.
				var e = oldEntities.OrderBy(ent => ent.id).FirstOrDefault();
				if (e != null) {
					idx = Items.IndexOf(e);
					if (idx <= 0) {
						MessageBox.Show("Internal error: Append idx.");
						return;
					}
					eid = Items[idx - 1].id;
				}
			}

			if(!fromRedraw)
				ParametersSolver.SolveNodeObject(node.Root);

			List<NodeObject> profilsWithChange = new List<NodeObject>();
			// Profiles whose Mat or Elem changed, or every profile under force, get SetPpt and
			// SetWT before element info is set.
			TraceProfilChanges(node, profilsWithChange, force);
			foreach (var nd in profilsWithChange) {
				(nd as ProfilNode).SetPpt();
				(nd as ProfilNode).SetWT();
			}


			List<ElementNode> nodesWithChangedT = new List<ElementNode>();
			// SetEInfos collects elements whose T value changed. If any did, or a profile changed,
			// the root is solved again so that dependent formulas see the new values.
			SetEInfos(node, true, nodesWithChangedT);

			if (nodesWithChangedT.Count > 0 || profilsWithChange.Count > 0)
				ParametersSolver.SolveNodeObject(node.Root);

			// Position and angle are read through NodeData.MTproMac, so the new entities use the
			// placed macro's transform.
			Position = new CPoint3D(this.NodeData.MTproMac.Position);
			Phi = NodeData.MTproMac.Phi;

			// Counts taken before scanning: items past itemsCount are the newly built entities,
			// and a change in the MacroList count means nested macros were added.
			int itemsCount = Items.Count;
			int macrosCount = MacroList.Count;
			// TraceRotations walks from the root and copies the rotation stack in effect at node
			// into rotation. ScanTree can then start at node with its ancestors' rotations already
			// applied.
			RotationHandler rotation = new RotationHandler();
			TraceRotations(node.Root, new CVector3D(0, 0, 0), new RotationHandler(), false, 0, node, rotation);
			ScanTree(node, new CVector3D(0, 0, 0), rotation);

			if (itemsCount != Items.Count) {
				// Each new entity is built in macro-local coordinates, so it is rotated by Phi and
				// moved to Position before it is created.
				for (int i = itemsCount; i < Items.Count; i++) {
					var mgEnt = Items[i];

					if (Phi != 0) mgEnt.ecs.RotateAxisZ(Phi);
					mgEnt.ecs.Move(Position);

					// With an anchor, entities are chained: each is created after the previous
					// one, so they keep their order where the old entities were. Without one, each
					// goes after the macro's last entity.
					if (eid > 0) {
						mgEnt.CreateEntity(eid);
						eid = mgEnt.id;
					} else
						mgEnt.CreateEntity(Macro3D.FindLastId(id));

					// The entity is also moved inside Items to the anchor position, and idx
					// advances so the next one follows it.
					if (idx > 0) {
						Items.Remove(mgEnt);
						Items.Insert(idx++, mgEnt);
					}
				}


				FillItems();


				uint[] ids = GetInvisibleIds(node.GetInvisibleElements(), false);
				if (ids.Length > 0)
					Megacad.Call.SetVisibility(ids, SetVisibilityFlags.sf_grp);

				// Cleared before the connector and hole work below, and restored after it.
				JointCache.Clear();

				// Under force holes are skipped here; RedrawInternal with force inserts holes for
				// the whole tree after all appends.
				if (!force) {
					InsertHoles(node);

					if (node is ElementNode)
						RewriteInteriorHoleInfo(node);
				}

				// A drawer bottom causes the drive of its drawer parent to be inserted, and a
				// drawer node inserts its own drive.
				if (node is ElementNode && ((ElementNode)node).Type == ElementTypes.DrawerBottom) {
					NodeObject drawerNode = node.GetDrawerParent();
					if (drawerNode != null) {
						var mtd = new MTDrive(drawerNode, this);
						mtd.Insert();
					}
				} else if (node is DrawerComplexNode || node is DrawerMultiplyComplexNode) {
					var mtd = new MTDrive(node, this);
					mtd.Insert();
				}

				// Nested macros are inserted only when the scan added some; the count from before
				// the scan is passed along with the root name.
				if (!force && MacroList.Count != macrosCount)
					InsertMCmacros2021(macrosCount, NodeData.Name);

				JointCache.Restore(null);
			} else {
				// No entities were added. For a hole node, RemoveAuto1 is applied to its element's
				// info. Then every hole entity of that element is deleted and all its holes are
				// inserted again.
				if (node is HoleNode) {
					var protagonist = node.Parent as ElementNode;

					if (protagonist != null) {
						var eInfo = new EInfo(protagonist.iID);

						eInfo.ExtraMat.RemoveAuto1();
						eInfo.ExChangeInfo();

						// Every hole sibling is deleted, not just node, because InsertHoles below
						// reinserts all of the parent's holes.
						foreach (NodeObject nd in node.Parent.Nodes)
							if (nd is HoleNode) {
								var vh = nd as HoleNode;
								DeleteEnties(vh.Eid);
							}

						JointCache.Restore(protagonist);
					}

					FillItems();
					InsertHoles(node.Parent);

					if(node.Parent is ElementNode && ((ElementNode)node.Parent).Type == ElementTypes.Bottom)
						RewriteInteriorHoleInfo(node.Parent);
                } else if (MacroList.Count != macrosCount) {
					InsertMCmacros2021(macrosCount, NodeData.Name);
                }
			}
		}

		private void RewriteInteriorHoleInfo(NodeObject node)
        {
			//Sprememba je samo v dolzini okroglega izvrtina in glede v kateri mat. se izvrtina nahajata
			//v tem primeru je ostal < zapisan < MTIH_BXX < MTIH_TXX, kar pa v operacijskem drevesu ne upostevamo.
			//Sprozil se je insert izvrtin, a se je spremenil le LimB, zato je potrebno izvrtino še enkrat narisati,
			//Radi se izvede tudi v primeru nesimetrične zrcalne operacije komplet objekta
			var holes = node.Root.GetHoles(new MTInteriorHoles());
			// Only the first interior hole in the whole tree whose LimB equals this element's eid
			// is inserted again, with this macro as Poz; other matches are left alone.
			if (holes.Count > 0)
            {
				var hole = holes.FirstOrDefault(h => h.Parameters["LimB"].ValueInt == (node as ElementNode).Eid) as MTInteriorHoles;
				if (hole != null)
				{
					hole.Poz = this;
					hole.Insert(true, true);
				}
			}
		}

		/// <summary>
		/// Redraw with force: every entity except the first item is deleted and the whole tree is
		/// rebuilt.
		/// </summary>
		public MTproMacro RedrawFull()
        {
			return Redraw(true);
		}

		/// <summary>
		/// Runs RedrawInternal inside MTproMathParser.Sandbox(true, ...) and returns its result,
		/// which is this object. _mac stays null if the delegate does not complete.
		/// </summary>
		public MTproMacro Redraw(bool force = false)
		{
			MTproMacro _mac = null;

			MTproMathParser.Sandbox(true, () =>
			{
				_mac = RedrawInternal(force);
			});

			return _mac;
		}


		/// <summary>
		/// Counts RedrawInternal calls over the object's lifetime, including those that find
		/// nothing to do.
		/// </summary>
		private uint redrawCount = 0;
		[XmlIgnore]
		public uint RedrawCount
        {
            get { return redrawCount; }
        }

		/// <summary>
		/// Incremental redraw. It solves the tree and collects changed nodes and element key
		/// changes, returning early if there are none and BasicInfo equals the snapshot. Otherwise
		/// it reloads EinfoList, writes the new keys and handles a rename. Under force it deletes
		/// everything, then it refreshes connectors. For each changed node it deletes the drawable
		/// owner's entities and appends the owner again. Last come forced holes and macros, the
		/// gabarit, hidden elements and the stored tree.
		/// </summary>
		private MTproMacro RedrawInternal(bool force)
        {
			redrawCount++;

			MelbeMex.ProgressHelper.ShowEmpty();

			NeedRedraw = false;
			bool needReDraw = false;

			ParametersSolver.SolveNodeObject(NodeData);

			List<NodeObject> changedNodes = new List<NodeObject>();
			List<NodeObject> changedElementKeyNodes = new List<NodeObject>();

			TraceChanges(NodeData, changedNodes, force);
			TraceElementKeyChanges(NodeData, changedElementKeyNodes);

            // Nothing changed: the drawing is left untouched. BasicInfo is compared with the
            // snapshot taken by SetOldBasicInfo.
            if (changedNodes.Count == 0 && changedElementKeyNodes.Count == 0 && BasicInfo.Equals(oldBasicInfo))
            {
                MelbeMex.ProgressHelper.HideEmpty();
				return this;
			}


			EinfoList = new EInfoList(null, EInfoListTypes.Table);
			EinfoList.GetElemInfoList();

			// Each changed element key is written to element info by resetting its default data
			// from the node's new Elem string.
			foreach (var nd in changedElementKeyNodes)
				if (nd is ElementNode)
				{
					var elem = nd as ElementNode;
					var ein = EinfoList.FindIID(elem.iID);
					if (ein != null)
                    {
						ein.SetDefaultElemData(ein.PosKey, elem.Elem.StringValue);
						ein.ExChangeInfo();
					}
				}

			// On a rename, element info is moved from the old name to the new truncated name
			// before name changes. Example: a root renamed to "Cabinet upper left" gives the
			// 13-character name "Cabinet upper".
			string newPosName = ((ComplexNode)NodeData).Name.Truncate(13);
			if (name != newPosName) {
				EinfoList.ExChangePosName(name, newPosName);
				name = newPosName;
			}


            // Only BasicInfo changed, so the dimension text block is rewritten in place instead of
            // redrawing.
            if (changedNodes.Count == 0 && !BasicInfo.Equals(oldBasicInfo))
				ExChangeDimText();


			// A forced redraw starts from scratch: all entities except the first are deleted, the
			// hole and explode flags are reset, and BasicInfo is saved back to the macro.
			if (force) {
				DeleteAllEntities();

				BasicInfo.HolesCreated = false;
				BasicInfo.Exploded = false;
				SaveMinfoToMegacad();
			}

			RefreshConnectors();


			List<NodeObject> redrawNodes = new List<NodeObject>();


			// If the root changed and a gabarit is drawn, the gabarit is removed and the new outer
			// size taken. needReDraw makes the gabarit be inserted again at the end.
			if (NodeData.IsChanged && BasicInfo.DrawGabarit) {
				Gabarit.DeleteGabarit(this);

				BasicInfo.Width = ((ComplexNode)NodeData).W.Value;
				BasicInfo.Depth = ((ComplexNode)NodeData).D.Value;
				BasicInfo.Height = ((ComplexNode)NodeData).H.Value;

				needReDraw = true;
			}

            bool bIsChangedNodes = changedNodes.Count > 0;
            if(bIsChangedNodes)
                MelbeMex.ProgressHelper.Show(this.CountElementNodes(changedNodes), name);

            SortNodesForConnectors(changedNodes);
            foreach (var node in changedNodes) {
				MelbeMex.ProgressHelper.Next();

				// Operations, cuts, chamfers and rounds are redrawn through their owner. For an
				// operation node that is the operation's parent; for a cut, chamfer or round it is
				// the direct parent.
				NodeObject redrawNode = node;

				OperationNode operNode = redrawNode.GetOperationParent();
				if(operNode != null)
                    redrawNode = operNode.Parent;
				else if (redrawNode is CutNode || redrawNode is Chamfer3DNode || redrawNode is Round3DNode)
					redrawNode = redrawNode.Parent;

				// Each owner is handled once, even if several changed nodes lead to it.
				if (!redrawNodes.Contains(redrawNode)) {
					redrawNodes.Add(redrawNode);

					List<uint> eids = new List<uint>();
					// Collects every eid in the subtree. If there are none, the node is simply
					// appended with no anchor.
					ListDelete(redrawNode, eids);

					if (eids.Count > 0) {
						// entityEids holds the node's own eid if it is an IEid. For a ComplexNode
						// it holds the eids of the nearest IEid nodes below it, without descending
						// under them. These select the old entities that mark the insertion spot.
						// Any other node kind that has eids is skipped.
						List<uint> entityEids = new List<uint>();
						if (redrawNode is IEid)
							entityEids.Add((redrawNode as IEid).Eid);
						else if (redrawNode is ComplexNode) {
							Stack<NodeObject> stack = new Stack<NodeObject>();
							if (redrawNode.Nodes != null)
								redrawNode.Nodes.ForEach(child => stack.Push(child));
							while (stack.Count > 0) {
								NodeObject n = stack.Pop();
								if (n is IEid)
									entityEids.Add((n as IEid).Eid);
								else if (n.Nodes != null)
									n.Nodes.ForEach(child => stack.Push(child));
							}
						} else
							continue;

						List<CMegaEntity> oldEntities = null;

						// Without force, the old entities are captured first, and then all eids of
						// the subtree are deleted. Under force everything is already gone, so no
						// anchor is used.
						if (!force) {
							oldEntities = Items.Where(ent => ent.appl.id == 1 && entityEids.Contains(ent.appl.GetEid())).ToList();

							eids.ForEach(e => DeleteEnties(e));
						}

						// A node inside a multiply node is redrawn through that parent, so all
						// copies are rebuilt.
						if (redrawNode.Parent != null && redrawNode.Parent is MultiplyComplexNode)
							Append(redrawNode.Parent, oldEntities, force, true);
						else
							Append(redrawNode, oldEntities, force, true);
					} else
						Append(redrawNode, null, force, true);
				}
			}

            if (bIsChangedNodes)
                MelbeMex.ProgressHelper.Hide();

			FillItems();

			if (force) {
				InsertHoles(NodeData);
				InsertMCmacros2021(0, NodeData.Name);
			}

			if (BasicInfo.DrawGabarit)
				if (force || needReDraw)
					Gabarit.InsertGabarit(this);

			uint[] ids = GetInvisibleIds(NodeData.GetInvisibleElements(), false);
			if (ids.Length > 0)
				Megacad.Call.SetVisibility(ids, SetVisibilityFlags.sf_grp);

			SaveEmbededData();

            MelbeMex.ProgressHelper.HideEmpty();

			return this;
		}


		/// <summary>
		/// Orders changed nodes for connectors, but falls back to the original order if sorting
		/// throws or changes the number of nodes. It does nothing when the flag is off or there are
		/// fewer than two nodes.
		/// </summary>
		private void SortNodesForConnectors(List<NodeObject> changedNodes)
		{
			if (!SORT_CONNECTOR_NODES_ON_APPEND)
				return;
			if (changedNodes.Count <= 1)
				return;

			List<NodeObject> sortedNodes = new List<NodeObject>(changedNodes);
			try {
				SortNodesForConnectors_(changedNodes);
			} catch {
				changedNodes.Clear();
				changedNodes.AddRange(sortedNodes);
			}
			if (changedNodes.Count != sortedNodes.Count) {
				changedNodes.Clear();
				changedNodes.AddRange(sortedNodes);
			}
		}

		/// <summary>
		/// Moves changed nodes that are the Secondary of a connector directly under another changed
		/// node to the front; the rest keep their order. Example: changed [A, B], where A has a
		/// connector whose Secondary is B, becomes [B, A]. Secondaries come first, in set
		/// enumeration order.
		/// </summary>
		private void SortNodesForConnectors_(List<NodeObject> changedNodes)
		{
			HashSet<ElementNode> secondaries = new HashSet<ElementNode>();

			foreach (var nd in changedNodes) {
				var veznikNodes = nd.Nodes.Where(n => n is MTconnConnector).Select(n => n as MTconnConnector).ToList();
				if(veznikNodes.Count == 0)
					continue;

				foreach (var veznik in veznikNodes) {
					if (changedNodes.Contains(veznik.Secondary))
						secondaries.Add(veznik.Secondary);
				}
			}

			if (secondaries.Count == 0)
				return;

			List<NodeObject> sortedNodes = new List<NodeObject>();
			sortedNodes.AddRange(secondaries);
			// A node that is not an ElementNode casts to null, and Contains(null) is false, so it
			// stays among the rest.
			sortedNodes.AddRange(changedNodes.Where(n => !secondaries.Contains(n as ElementNode)).ToList());

			changedNodes.Clear();
			changedNodes.AddRange(sortedNodes);
		}

		/// <summary>
		/// Rewrites only the text block of the first DimensionsNode, using text built from the
		/// current BasicInfo; the dimension lines are not touched.
		/// </summary>
		private void ExChangeDimText()
        {
			DimensionsNode dNode = NodeData.Nodes.FirstOrDefault(nd => nd is DimensionsNode) as DimensionsNode;
			if (dNode != null)
			{
				CMegaEntity ent = GetMegacadObjects(dNode.Eid).FirstOrDefault(e => e is CMegaTextBase);
				if (ent != null && ent is CMegaTextBlock)
				{
					(ent as CMegaTextBlock).astr = dNode.BuildText(BasicInfo).ToArray();
					ent.ExChangeEntity();
				}
			}
		}

		public Box3 GetBox()
		{
			// Only elements with a T value of at least 1.0 and W and L values of at least 20.0 are
			// counted. Of these, only active and visible ones with an entity and ADF data add
			// points, each transformed by its ecs.
			var elements = NodeData.GetElements().Where(e => e.T.Value >= 1.0 && e.W.Value >= 20.0 && e.L.Value >= 20.0).ToList();

			var totBox = new Box3();

			foreach (var elem in elements)
            {
				if (elem.Act.ValueBool && elem.Vis.ValueBool)
				{
					var ent = GetMegacadObject(elem.Eid) as CMegaObj3D;
					if (ent != null)
					{
						var dat = ent.ToAdf();
						if (dat != null)
						{
							for (int i = 0; i < dat.pnt_lst.Length; i++)
								totBox.update(dat.ecs * dat.pnt_lst[i]);
						}
					}
				}
			}

			return totBox;
		}


		/// <summary>
		/// Starts at index 1 so Items[0] survives, because SaveEmbededData treats Items[0] as the
		/// embedded file slot. The nested macro list is cleared as well.
		/// </summary>
		private void DeleteAllEntities()
		{
			for (int i = 1; i < Items.Count; i++)
				Items[i].Delete();
			FillItems();

			MacroList.Clear();
		}

		/// <summary>
		/// Writes the tree to temp.mtpro, deletes the entity at Items[0] and creates a new embedded
		/// file entity in that slot. With no items, the XML is written but no entity is created.
		/// </summary>
		public void SaveEmbededData()
        {
            Fembed = new CMegaEmbeddedFile(System.IO.Path.Combine(Global.Params.MegacadDataPath, "temp.mtpro"));

			XmlSettings.WriteToXmlFile(Fembed.oname, NodeData);
			if (Items.Count > 0) {
				Items[0].Delete();

				Fembed.CreateEntity(id);
				Items[0] = Fembed;
			}
		}

		/// <summary>
		/// Serializes BasicInfo into Info and pushes the macro info to the drawing.
		/// </summary>
		public void SaveMinfoToMegacad()
		{
			XmlSettings.WriteToXmlList(Info, BasicInfo);
			ExChangeMacroInfo();
		}

		
		

		/// <summary>
		/// Collects the eids of all IEid nodes in the subtree, children before parent, skipping 0
		/// and duplicates. Example: a node with eid 3 and a child with eid 5 give [5, 3].
		/// </summary>
		public void ListDelete(NodeObject node, List<uint> eidList)
		{
			if (node.Nodes != null && node.Nodes.Count > 0)
				foreach (NodeObject nd in node.Nodes)
					ListDelete(nd, eidList);

			if (node is IEid && eidList.IndexOf((node as IEid).Eid) < 0
                && (node as IEid).Eid > 0)
				eidList.Add((node as IEid).Eid);
		}


        /// <summary>
        /// Finds the top-most redraw candidates. A node qualifies if it is one of the kinds listed
        /// below and is changed, or force is set; its subtree is then not searched further. Under
        /// force the root ComplexNode qualifies because it has no parent, so only the root is
        /// returned.
        /// </summary>
        private void TraceChanges(NodeObject node, List<NodeObject> changedNodes, bool force)
        {
			// A ComplexNode counts only as the root, when all its children are multiply nodes, or
			// when its Rx, Ry or Rz parameter changed.
			bool changed = node is IEid
							|| node is MultiplyComplexNode
							|| node is DrawerComplexNode
                            || node is WizardDrawerNode
							|| node is PositionNode
							|| node is CutNode
							|| node is Chamfer3DNode	//chamfer je smao operacija, nima svoje narisane objekte
							|| node is Round3DNode		//chamfer je smao operacija, nima svoje narisane objekte
							|| node is ProfilNode
							|| node is ComplexNode && node.Parent == null
							|| node is ComplexNode && node.Nodes.Count > 0 && node.Nodes.Count(n => n is MultiplyComplexNode) == node.Nodes.Count
							|| node is ComplexNode && (node.Parameters["Rx"].Changed || node.Parameters["Ry"].Changed || node.Parameters["Rz"].Changed);

            bool machineChanged = changed && (node.IsChanged ? true : force);

            if (machineChanged)
            {
				// Nested connectors are lifted to the outermost connector, so the whole chain is
				// redrawn together.
				if (node is MTconnConnector)
					while (node.Parent is MTconnConnector)
						node = node.Parent;
				changedNodes.Add(node);

				// Without force, the subtree is searched for hinges connected to shelve holes, and
				// those shelve holes are added so they are redrawn too. The search does not
				// descend below a hinge.
				if (!force)
				{
					Stack<NodeObject> inspect = new Stack<NodeObject>();
					inspect.Push(node);
					while (inspect.Count > 0)
					{
						NodeObject n = inspect.Pop();
						if (n is MTconnHinge)
						{
							var hinge = n as MTconnHinge;
							if (hinge.IsConnectedToShelveHoles())
							{
								MTShelveHoles shelve = hinge.GetShelveHoles(this);
								if (shelve != null && !changedNodes.Contains(shelve))
									changedNodes.Add(shelve);
							}
						}
						else if (n.Nodes != null)
						{
							n.Nodes.ForEach(c => inspect.Push(c));
						}
					}
				}
			}
            else if (node.Nodes != null && node.Nodes.Count > 0)
                foreach (NodeObject child in node.Nodes)
                    TraceChanges(child, changedNodes, force);
		}

        /// <summary>
        /// Collects ProfilNodes whose Mat or Elem changed, or every profile under force, without
        /// descending into them.
        /// </summary>
        private static void TraceProfilChanges(NodeObject node, List<NodeObject> changedNodes, bool force)
        {
            if (node is ProfilNode && (node.Parameters["Mat"].Changed || node.Parameters["Elem"].Changed || force)) {
				if (!changedNodes.Contains(node))
					changedNodes.Add(node);
			} else if (node.Nodes != null && node.Nodes.Count > 0)
                foreach (NodeObject child in node.Nodes)
					TraceProfilChanges(child, changedNodes, force);
		}

		/// <summary>
		/// Collects ElementNodes whose element key changed, stopping at the first such node on each
		/// branch.
		/// </summary>
		private static void TraceElementKeyChanges(NodeObject node, List<NodeObject> changedElementKeyNodes)
		{
			if (node is ElementNode && node.IsElemKeyChanged) {
				changedElementKeyNodes.Add(node);
				return;
			}

			if (node.Nodes != null && node.Nodes.Count > 0)
				foreach (NodeObject child in node.Nodes)
					TraceElementKeyChanges(child, changedElementKeyNodes);
		}

		/// <summary>
		/// Deletes every item with appl.id 1 and the given eid, including all multiply copies.
		/// Items itself is not refreshed here.
		/// </summary>
		public void DeleteEnties(uint eid)
		{
			List<CMegaEntity> ents = Items.Where(ent => ent.appl.id == 1 && CApplicationDataExtension.GetEid(ent.appl) == eid).ToList();
			ents.ForEach(e => e.Delete());
		}

        /// <summary>
        /// Creates or updates the element info record of one element and stores its id in node.iID.
        /// Elements under an operation are skipped unless there is a merge operation parent. A new
        /// record is made only for active elements with a nonzero L·W (or prisms) and a non-empty
        /// Elem; otherwise iID ends as 0.
        /// </summary>
        public void SetEInfo(ElementNode node, List<ElementNode> nodesWithChangedT)
        {
			ComplexNode cn = node.GetMergeOperationParent();

			OperationNode on;
            if (cn == null)
            {
				on = node.GetOperationParent();
				if (on != null)
					return;
			}

			EInfo ein = null;
			ushort iID = 0;

            if (node.Eid == 0)
            {
                // Post-increment: the element takes the counter and LastEid moves up. Example:
                // LastEid 12 gives the element 12 and a first new hole 13, and leaves LastEid at
                // 14.
                node.Eid = ((ComplexNode)node.Root).LastEid++;

				foreach (NodeObject n in node.Nodes)
					if (n is HoleNode && (n as HoleNode).Eid == 0)
						(n as HoleNode).Eid = ((ComplexNode)node.Root).LastEid++;
            }
			else
            {
				// The lookup uses the position name, the Elem string, the eid and eidM 0.
				uint eidM = 0;

				ein = EinfoList.Find(name, node.Elem.StringValue, node.Eid, eidM);
				if (ein != null)
                {
					// Automatic extra material is cleared on the existing record before it is
					// written back.
					if (ein.ExtraMat != null)
						ein.ExtraMat.RemoveAuto1();

					ein.ExChangeInfo();
				}
			}

			string material = "";

			// A drawer bottom takes its drawer's MatV value, which is written as drive material
			// only when a new record is created.
			if (node.Type == ElementTypes.DrawerBottom) {
				IDrawer drawerNode = (IDrawer)node.GetDrawerParent();
				if (drawerNode != null)
					material = drawerNode.MatV.Value;
			}
			

			if (ein == null) {
				ein = new EInfo();

				if (node.Act.ValueBool && (node.L.Value * node.W.Value != 0.0 || node is PrismNode) && !String.IsNullOrEmpty(node.Elem.Value)) {
					ein.SetDefaultElemData(name, node.Elem.Value);

					if (node.ElementProperties != null) {
						ein.ElemKey = node.ElementProperties.Key;
						ein.ElemDesc = node.ElementProperties.Desc;
						ein.Remark = node.ElementProperties.Remark;
						ein.Mat1key = node.ElementProperties.Mat1_key;
						ein.Mat2key = node.ElementProperties.Mat2_key;
						ein.Mat1qty = node.ElementProperties.Mat1_qty;
						ein.Mat2qty = node.ElementProperties.Mat2_qty;
						ein.EFmat = node.ElementProperties.EFmat;
						ein.EBmat = node.ElementProperties.EBmat;
						ein.ELmat = node.ElementProperties.ELmat;
						ein.ERmat = node.ElementProperties.ERmat;
						ein.EFthk = node.ElementProperties.EFthk;
						ein.EBthk = node.ElementProperties.EBthk;
						ein.ELthk = node.ElementProperties.ELthk;
						ein.ERthk = node.ElementProperties.ERthk;
						ein.EFba = node.ElementProperties.EFba;
						ein.EBba = node.ElementProperties.EBba;
						ein.ELba = node.ElementProperties.ELba;
						ein.ERba = node.ElementProperties.ERba;
						ein.SFmat = node.ElementProperties.SFmat;
						ein.SBmat = node.ElementProperties.SBmat;
						ein.UseSF = node.ElementProperties.UseSF;
						ein.UseSB = node.ElementProperties.UseSB;
						ein.VFmat = node.ElementProperties.VFmat;
						ein.VBmat = node.ElementProperties.VBmat;
						ein.Texture = node.ElementProperties.Texture;
					}

					ein.Eid = node.Eid;
					ein.MTproType = node.Type;
					ein.MTproTreeName = node.Name;
					ein.MTproRef = node.Ref.ValueInt;
					// CalculateElemThk is on for non-profile elements whose T formula is exactly
					// "0".
					ein.CalculateElemThk = node.T.Formula == "0" && !(node is ProfilNode);

					// For profiles, a non-empty Mat overrides Mat1key with quantity 1.
					if(node is ProfilNode)
                    {
						var pn = node as ProfilNode;
						if(!string.IsNullOrEmpty(pn.Mat.StringValue))
                        {
							ein.Mat1key = pn.Mat.StringValue;
							ein.Mat1qty = 1;
						}
                    } 

					// Tree info is copied from the parent's Info parameter when that parameter is
					// a ParString.
					var parInfo = node.Parent.Parameters["Info"] as ParString;
					if (parInfo != null)
						ein.MTproTreeInfo = parInfo.StringValue;
					

					if (material != "")
						ein.ExtraMat.WriteDriveMaterial(material);

					// StoreInfo returns the new record's id. An EInfo for that id is added to
					// EinfoList so that later lookups in this pass find it.
					iID = ein.StoreInfo();

					EinfoList.Add(new EInfo(iID));
                }
			} else {
				// Existing record: its fields are compared one by one, and the record is written
				// back only if one of them differs.
				iID = ein.id;

				bool changed = false;

				if (ein.MTproType != node.Type) {
					ein.MTproType = node.Type;
					changed = true;
				}

				if (ein.MTproTreeName != node.Name) {
					ein.MTproTreeName = node.Name;
					changed = true;
				}

				var parInfo = node.Parent.Parameters["Info"] as ParString;
				if (parInfo != null && parInfo.StringValue != ein.MTproTreeInfo) {
					ein.MTproTreeInfo = parInfo.StringValue;
					changed = true;
				}

				if (ein.MTproRef != node.Ref.ValueInt) {
					ein.MTproRef = node.Ref.ValueInt;
					changed = true;
				}

				if (node is ProfilNode) {
					var pn = node as ProfilNode;
					if (ein.Mat1key != pn.Mat.StringValue) {
						ein.Mat1key = pn.Mat.StringValue;
						changed = true;
					}
				}

				if (ein.CalculateElemThk != (node.T.Formula == "0" && !(node is ProfilNode))) {
					ein.CalculateElemThk = node.T.Formula == "0" && !(node is ProfilNode);
					changed = true;
				}

				if (changed)
					ein.ExChangeInfo();
			}

			// A T formula of "0" means the value comes from element info. It is replaced by
			// GetElemThk, and if Compare.IsEqual sees a difference the node is reported so the
			// caller can solve again.
			if (node.T.Formula == "0") {
				double tOld = node.T.Value;
				double tNew = ein.GetElemThk();
				node.T.Value = tNew;
				if (nodesWithChangedT != null && !Compare.IsEqual(tOld, tNew))
					nodesWithChangedT.Add(node);
			}

			node.iID = iID;
		}

		/// <summary>
		/// Applies SetEInfo to every ElementNode depth-first. Only the top call, with setHolesEid
		/// true, sets each connector's LimEl2. That runs after the recursion, so every element
		/// already has its eid when the element at LimEl2path (relative to the connector's parent)
		/// is resolved.
		/// </summary>
		private void SetEInfos(NodeObject node, bool setHolesEid, List<ElementNode> nodesWithChangedT)
        {
			if (node == null)
				return;

			if (node is ElementNode)
                SetEInfo(node as ElementNode, nodesWithChangedT);

			foreach (NodeObject n in node.Nodes)
				SetEInfos(n, false, nodesWithChangedT);

			if (setHolesEid) {
				List<MTconnConnector> veznikNodes = node.GetHoles(new MTconnConnector()).Select(n => n as MTconnConnector).ToList();
				foreach (MTconnConnector v in veznikNodes) {
					string path = v.Parameters["LimEl2path"].StringValue;
					ElementNode el2 = v.Parent.GetRelPathNode(path) as ElementNode;
					if (el2 != null)
						v.Parameters["LimEl2"].Value = el2.Eid;
				}
			}
		}


		/// <summary>
		/// Derives the root node's type name from the second line of an .mtpro file. If the plain
		/// read fails or names no known type, the file is decrypted with
		/// XmlSettings.ReadEncryptedFile and parsed the same way. Errors in that second attempt are
		/// not caught here.
		/// </summary>
		private string ReadType(string mtproFile)
		{
			string t = null;

			try {
			using (System.IO.StreamReader sr = new System.IO.StreamReader(mtproFile)) {
				sr.ReadLine();

				string line = sr.ReadLine();
				if (line != null) {
					int idx1 = line.IndexOf("<");
					int idx2 = line.IndexOf(" ");
					// The type is named by the first tag on the second line. For example
					// "<ComplexNode xmlns=..." gives "ElvoRix.MTpro.ComplexNode".
					t = "ElvoRix.MTpro." + line.Substring(idx1 + 1, idx2 - idx1 - 1);
				}
			}

				// Type.GetType(null) throws, and an unknown name returns null, which is turned
				// into an exception, so both cases lead to the decrypting path.
				if (Type.GetType(t) == null)
					throw new InvalidOperationException();
			} catch {
				string contents = XmlSettings.ReadEncryptedFile(mtproFile, XmlSettings.KEY, XmlSettings.MAGIC);

				var sr = new System.IO.StringReader(contents);
				sr.ReadLine();

				string line = sr.ReadLine();

				int idx1 = line.IndexOf("<");
				int idx2 = line.IndexOf(" ");
				t = "ElvoRix.MTpro." + line.Substring(idx1 + 1, idx2 - idx1 - 1);
			}
			return t;
		}


        /// <summary>
        /// Rebuilds the object from a macro already in the drawing. It reads BasicInfo from Info
        /// and normalizes the name. If loadStructure is set, it deserializes NodeData from the
        /// embedded file, rebuilds parents, upgrades the structure and copies iIDs from entities.
        /// Finally it clears every change flag, so the next Redraw sees only later edits. Missing
        /// data returns early, leaving BasicInfo or NodeData null.
        /// </summary>
        public MTproMacro(CMegaMacro mac, bool loadStructure = true)
            : base(mac, false)
        {
			if (mac == null)
                return;

            if (Info.Count == 0)
                return;

			this.BasicInfo = (MTproBasicInfo)XmlSettings.ReadFromXmlList(Info, typeof(MTproBasicInfo));
			if (BasicInfo == null)
				return;

			// A stored layer or group of 65537 is replaced by the invalid attribute value.
			if (BasicInfo.Layer == 65537)
				BasicInfo.Layer = Megacad.Call.InvalidAttribute();

			if (BasicInfo.Group == 65537)
				BasicInfo.Group = Megacad.Call.InvalidAttribute();


            //POSNAMEchange
            name = name.Replace("/", "##");
            // Slashes are masked while the .MAC extension is stripped, so the Path functions do
            // not split the name. Example: "A/B.mac" becomes "A##B.mac", then "A##B", then "A/B".
            if (System.IO.Path.GetExtension(name).ToUpper() == ".MAC")
                name = System.IO.Path.GetFileNameWithoutExtension(name);
            name = name.Replace("##", "/");
            this.CheckAndCorrectMacroName();

			if (!loadStructure)
				return;


			SelectedEntites = new List<CMegaEntity>();
			SelectedElements = new List<ElementNode>();


			FillItems();


			// The embedded file is found by type among the items, not by position.
			this.Fembed = Items.FirstOrDefault(ent => ent is CMegaEmbeddedFile) as CMegaEmbeddedFile;
			
			if (this.Fembed == null) {
                MessageBox.Show("Error reading mtpro macro.\nEmbeded file missing!");
                return;
            }

            string fileName = Fembed.fname;
			if (System.IO.File.Exists(fileName)) {
				try {
					// Deserializes with the type named inside the file; a failure shows a message
					// and rethrows.
					this.NodeData = (NodeObject)XmlSettings.ReadFromXmlFile(fileName, System.Type.GetType(ReadType(fileName)));
				} catch {
					MessageBox.Show("Napaka pri branju datoteke " + fileName);
					throw;
				}

				if (NodeData != null) {
					// Parents are rebuilt before anything walks upward through Parent.
					NodeData.RebuildParent(null);
					NodeData.UpgradeNodesStructure();

					NodeData.MTproMac = this;

					var realElements = NodeData.GetElements();
					// Each element's iID is taken from its entity's attributes when the entity
					// exists; otherwise the deserialized value stays.
					foreach (ElementNode elNode in realElements) {
						var ent = GetMegacadObject(elNode.Eid);
						if (ent != null)
							elNode.iID = ent.attr.iID;
					}

					// When all three sizes are 0, they are taken from the root's W, D and H
					// values.
					if (BasicInfo.Width == 0.0 && BasicInfo.Depth == 0.0 && BasicInfo.Height == 0.0) {
						BasicInfo.Width = ((ComplexNode)NodeData).W.Value;
						BasicInfo.Depth = ((ComplexNode)NodeData).D.Value;
						BasicInfo.Height = ((ComplexNode)NodeData).H.Value;
					}
				}
			}

			if (NodeData != null)
				ResetChangeFlag(NodeData);
		}


		/// <summary>
		/// Clears Changed on every parameter in the subtree, children first.
		/// </summary>
		private void ResetChangeFlag(NodeObject node)
        {
			if (node.Nodes != null && node.Nodes.Count > 0)
				foreach (NodeObject nd in node.Nodes)
					ResetChangeFlag(nd);

			if (node.Parameters != null)
				foreach (Parameter par in node.Parameters)
					par.Changed = false;
		}

        /// <summary>
        /// Loads the macro that owns a picked entity. It tries the master macro first, and the sub
        /// macro if that one has no BasicInfo, then renumbers eids if needed. Returns null for a
        /// MasterMacId of 0, or when CheckAndCorrectEids redraws the macro.
        /// </summary>
        public static MTproMacro Create(MtEntity ent)
        {
			if (ent.MasterMacId == 0)
				return null;

			MTproMacro m = new MTproMacro((CMegaMacro)Megacad.Call.GetEntity(ent.MasterMacId));
			if(m != null && m.BasicInfo == null)
				m = new MTproMacro((CMegaMacro)Megacad.Call.GetEntity(ent.SubMacId));

			if (m != null)
				m = m.CheckAndCorrectEids();

			return m;
		}

		/// <summary>
		/// Maps an entity to its node by the eid in its application data. An entity whose appl.id
		/// is 0 is looked up as eid 0.
		/// </summary>
		public NodeObject GetNode(MtEntity ent)
		{
			if (NodeData == null)
				return null;

			uint eid = 0;
			if (ent.Ent.appl.id > 0)
				eid = CApplicationDataExtension.GetEid(ent.Ent.appl);

			return NodeData.GetNode(eid);
		}

		public NodeObject GetNode(CMegaEntity ent)
        {
			if (NodeData == null)
				return null;

			uint eid = 0;
			if (ent.appl.id > 0)
				eid = CApplicationDataExtension.GetEid(ent.appl);

			return NodeData.GetNode(eid);
		}

		/// <summary>
		/// Returns the first item with appl.id 1 and a matching eid, skipping excluded ones. For
		/// elements under multiply nodes this is only the first copy.
		/// </summary>
		public CMegaEntity GetMegacadObject(uint eid, List<CMegaEntity> exclude = null)
        {
			foreach (CMegaEntity e in this.Items)
				if (exclude == null || !exclude.Contains(e))
					if (e.appl.GetEid() == eid && e.appl.id == 1)
						return e;

			return null;
		}
		/// <summary>
		/// Unlike GetMegacadObject, this matches any appl.id and returns every match.
		/// </summary>
		public List<CMegaEntity> GetMegacadObjects(uint eid)
        {
			var objs = new List<CMegaEntity>();

			foreach (CMegaEntity e in this.Items)
				if (e.appl.GetEid() == eid)
					objs.Add(e);

			return objs;
		}


		/// <summary>
		/// Lets the user pick a macro, loads it with Create and records the pick in the static
		/// selection. Returns null on cancel, or when the macro has no BasicInfo or NodeData.
		/// </summary>
		public static MTproMacro ClickMacro()
		{
			MtEntity ent = new MtEntity(MegaTypeFlags.chk_mac);

			Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Msg.SelectMacro", "Izberi makro"));
			Megacad.Call.MouseHelp(LangSupp.Macro, LangSupp.Cancel);

			if (!ent.ClickLoopMac())
				return null;

			MTproMacro m = Create(ent);
			if (m == null)
				return null;

			if (m.BasicInfo == null)
				return null;
			if (m.NodeData == null)
				return null;

			SelectedEntity = ent.Ent;
			SelectedNode = m.GetNode(ent);

			return m;
		}


		/// <summary>
		/// Like ClickMacro but for any entity. It also returns null when the entity maps to no
		/// node, though the statics are already set by then.
		/// </summary>
		public static MTproMacro ClickEntity()
		{
			MtEntity ent = new MtEntity(MegaTypeFlags.chk_ent);

			if (!ent.ClickLoopMac())
				return null;

			MTproMacro m = Create(ent);
			if (m == null)
				return null;

			SelectedEntity = ent.Ent;
			SelectedNode = m.GetNode(ent);

			if (SelectedNode == null)
				return null;

			return m;
		}

        /// <summary>
        /// Non-interactive variant. SelectedNode holds the node only if it is an ElementNode;
        /// otherwise null is returned.
        /// </summary>
        public static MTproMacro FromEntity(CMegaEntity ent)
        {
            MtEntity mTentity = new MtEntity(ent);

            MTproMacro m = Create(mTentity);
            if (m == null)
                return null;

            SelectedEntity = ent;
            SelectedNode = m.GetNode(ent) as ElementNode;

            if (SelectedNode == null)
                return null;

            return m;
        }

        /// <summary>
        /// Loads another macro only when the picked entity belongs to a different master macro;
        /// otherwise the pick is resolved in this tree. The static selection is not changed.
        /// </summary>
        public ElementNode ClickElement(out MtEntity ent)
		{
			ent = new MtEntity(MegaTypeFlags.chk_ent);
			
			if (!ent.ClickLoopMac())
				return null;

			if (ent.MasterMacId != id) {
				MTproMacro m = Create(ent);
				if (m == null)
					return null;
				return m.GetNode(ent) as ElementNode;
			} else {
				return GetNode(ent) as ElementNode;
			}
		}

		/// <summary>
		/// Same pattern as ClickElement, but the node must be a HoleNode.
		/// </summary>
		public HoleNode ClickHole()
        {
			MtEntity ent = new MtEntity(MegaTypeFlags.chk_ent);

			if (!ent.ClickLoopMac())
				return null;

			if (ent.MasterMacId != id)
            {
				MTproMacro m = Create(ent);
				if (m == null)
					return null;
				return m.GetNode(ent) as HoleNode;
			}
			return GetNode(ent) as HoleNode;
		}

		/// <summary>
		/// Same pattern as ClickElement, returning the node of any kind.
		/// </summary>
		public NodeObject ClickAny()
		{
			MtEntity ent = new MtEntity(MegaTypeFlags.chk_ent);

			if (!ent.ClickLoopMac())
				return null;

			if (ent.MasterMacId != id)
            {
				MTproMacro m = Create(ent);
				if (m == null)
					return null;
				return m.GetNode(ent);
			}

			return GetNode(ent);
		}


		/// <summary>
		/// An element outside multiply nodes contributes its first entity; one under a multiply
		/// node contributes all its copies. With show false, each entity is moved to group 65535
		/// before its id is collected. Missing entities are skipped.
		/// </summary>
		public uint[] GetInvisibleIds(List<ElementNode> list, bool show)
		{
			List<uint> ids = new List<uint>();
			foreach (ElementNode item in list) {
				var ents = new List<CMegaEntity>();
				if (item.GetMultyParent() == null)
					ents.Add(GetMegacadObject(item.Eid));
				else
					ents.AddRange(Items.Where(e => e.appl.GetEid() == item.Eid && e.appl.id == 1));

				if (!show) {
					foreach (CMegaEntity ent in ents)
						if (ent != null) {
							ent.attr.grp = 65535;
							ent.ExChangeAttribs();
						}
				}

				foreach (CMegaEntity ent in ents)
					if (ent != null)
						ids.Add(ent.id);
			}

			return ids.ToArray();
		}


		/// <summary>
		/// Builds entities into Items by walking the tree. rotationHandler acts as a stack of the
		/// enclosing nodes' rotations, pushed on entry if Add accepts the node and popped on exit.
		/// multiplyOffset is the summed offset of multiply copies. eidM numbers copies of separated
		/// multiply nodes, idx numbers every copy, and both are passed to AddMTproItem.
		/// </summary>
		private void ScanTree(NodeObject node, CVector3D multiplyOffset, RotationHandler rotationHandler, 
                                bool fromOperationNode = false, uint eidM = 0, uint idx = 0)
        {
			bool added = rotationHandler.Add(node);

			if (node is ElementNode) {
                MelbeMex.ProgressHelper.Next();
                // Under an operation, an element becomes an entity only when its parent is a merge
                // operation. Its children are scanned either way.
                if (fromOperationNode) {
					var cn = node.Parent as ComplexNode;
					if (cn != null && cn.Operation == ComplexOperations.MergeOperation)
						AddMTproItem(node, multiplyOffset, rotationHandler, eidM, idx);
				} else
					AddMTproItem(node, multiplyOffset, rotationHandler, eidM, idx);

				foreach (NodeObject n in node.Nodes)
					ScanTree(n, multiplyOffset, rotationHandler, fromOperationNode, eidM, idx);
			} else if (node is MultiplyComplexNode) {
				MultiplyComplexNode mn = node as MultiplyComplexNode;

				uint i = 0;
				uint j = 0;

                // Example: Xn 2, Yn 1, Zn 1, Xof 600 and one child scan the child at offsets
                // (0,0,0) and (600,0,0) with idx 0 and 1. eidM is 0 and then 1 only when Sep is 1;
                // otherwise it stays 0.
                for (int x = 0; x < mn.Xn.Value; x++)
                    for (int y = 0; y < mn.Yn.Value; y++)
                        for (int z = 0; z < mn.Zn.Value; z++) {
                            CVector3D offsetOfCopy = new CVector3D(x * mn.Xof.Value, y * mn.Yof.Value, z * mn.Zof.Value);

                            foreach (NodeObject n in node.Nodes)
                            {
								ScanTree(n, multiplyOffset + offsetOfCopy, rotationHandler, fromOperationNode, i, j);
								if (mn.Sep.Value == 1)
									i++;
								j++;
							}
						}
			} else if (node is OperationNode) {
				foreach (NodeObject n in node.Nodes)
					ScanTree(n, multiplyOffset, rotationHandler, true, eidM, idx);
			} else if (node is MacroNode) {
				MacroNode mn = node as MacroNode;

				MelbeMex.Material mat = null;

				if (mn.Eid == 0)
					mn.Eid = ((ComplexNode)mn.Root).LastEid++;

				if (mn.Act.ValueBool) {
					string macFile = "";
					bool saveXmlTable = false;

					ElementNode el = mn.FindFirstParentElementWithEId();
					// With no Mat, the node's own file is used; otherwise the material's Macro
					// file. For lock materials on doors, HoleData2[0].Int2 selects a variant: 2 on
					// a left door or 1 on a right door switches Mat to HoleData2[0].String3 and
					// regenerates the path.
					if (String.IsNullOrEmpty(mn.Mat.StringValue)) {
						macFile = mn.FullPathFileName;
					} else {
						mat = MelbeMex.Material.Create(mn.Mat.StringValue, null, null);
						if(!string.IsNullOrEmpty(mat.Macro))
                        {
							macFile = System.IO.Path.Combine(MelbeMex.Global.Params.MacPath, mat.Macro);

							if(mat.MatDrill == DrillTypes.Lock && el != null)
                            {
								if (el.Type == ElementTypes.DoorLeft || el.Type == ElementTypes.DoorRight)
								{
									int mode = 0;
									if (mat.HoleData2.Count > 0)
										mode = mat.HoleData2[0].Int2;
									if ((el.Type == ElementTypes.DoorLeft && mode == 2) || (el.Type == ElementTypes.DoorRight && mode == 1))
									{
										mn.Mat.Value = mat.HoleData2[0].String3;
										mn.GenerateBPath();
									}
								}
							} 
						}
					}

					// When the macro has a material and an owning element, the element's automatic
					// extra material swaps the old value for the new one. The macro is then passed
					// (uint)-1 instead of 0.
					if (el != null && !String.IsNullOrEmpty(mn.Mat.StringValue)) {
						ushort iID = el.iID;
						EInfo ein = new EInfo(iID);

						//to je zato, ker skrajne plošce vrat in stranic dobijo posebne materiale in so te damo naknadno pri ScanTree (ElementNode)
						//z OldStringValue samo preverjas ali si poprej že bil vzel nek material, da ne dodaš še nekega tako rekonc drugič
						//saj se ScanTree pozenejo dvakrat tako zoper dobijo 2x isti material
						ein.ExtraMat.RemoveAuto1Material(mn.Mat.OldStringValue, 1);
						ein.ExtraMat.AddAuto1Material(mn.Mat.StringValue, 1);

						ein.ExChangeInfo();

						saveXmlTable = true;
					}

					// Layer and group come from GetLayer and GetGroup: the valid BasicInfo value
					// first, then the material's.
					AddMCmacro(macFile, mn.GetPlaceMac(this, multiplyOffset, rotationHandler), 0, mn.Eid, (uint)(saveXmlTable ? -1 : 0), GetLayer(mat), GetGroup(mat));
				}
			} else if (node is DimensionsNode) {
				DimensionsNode dim = node as DimensionsNode;
				if (dim.Act.ValueBool)
					AddDimensionsObjects(dim);
			} else if (node is DimensionNode) {
				DimensionNode dim = node as DimensionNode;
				if (dim.Act.ValueBool)
					AddDimensionObject(dim);
			} else if (node is WizardDrawerNode) {
				// Wizard drawers create their own child elements, which are added without multiply
				// offset and with a fresh rotation stack.
				WizardDrawerNode wizDrawer = node as WizardDrawerNode;
				if (wizDrawer.Act.ValueBool) {
					wizDrawer.Create(EinfoList);
					foreach (NodeObject n in wizDrawer.Nodes)
						AddMTproItem(n, null, new RotationHandler(), 0, 0);
				}
			} else {
				foreach (NodeObject n in node.Nodes)
					ScanTree(n, multiplyOffset, rotationHandler, fromOperationNode, eidM, idx);
			}

			// Pops only what this call pushed, so siblings see the same stack.
			if (added)
				rotationHandler.RemoveLast();
		}


		/// <summary>
		/// Follows ScanTree's walk without drawing, only to copy the rotation stack at the moment
		/// targetNode is reached. The copy is taken before targetNode's own rotation is pushed.
		/// Macro and dimension nodes are not descended, and targetRotation is left as passed if
		/// targetNode is never reached.
		/// </summary>
		private void TraceRotations(NodeObject node, CVector3D multiplyOffset, RotationHandler rotationHandler, bool fromOperationNode, uint eidM, NodeObject targetNode, RotationHandler targetRotation)
		{
			if (object.ReferenceEquals(node, targetNode)) {
				targetRotation.CopyFrom(rotationHandler);
				return;
			}

			bool added = rotationHandler.Add(node);

			if (node is ElementNode) {
				foreach (NodeObject n in node.Nodes)
					TraceRotations(n, multiplyOffset, rotationHandler, fromOperationNode, eidM, targetNode, targetRotation);
			} else if (node is MultiplyComplexNode) {
				MultiplyComplexNode mn = node as MultiplyComplexNode;
				uint i = 0;
				for (int x = 0; x < mn.Xn.Value; x++)
					for (int y = 0; y < mn.Yn.Value; y++)
						for (int z = 0; z < mn.Zn.Value; z++) {
							CVector3D offsetOfCopy = new CVector3D(x * mn.Xof.Value, y * mn.Yof.Value, z * mn.Zof.Value);

							foreach (NodeObject n in node.Nodes) {
								TraceRotations(n, multiplyOffset + offsetOfCopy, rotationHandler, false, i, targetNode, targetRotation);
								if (mn.Sep.Value == 1)
									i++;
							}
						}
			} else if (node is OperationNode) {
				foreach (NodeObject n in node.Nodes)
					TraceRotations(n, multiplyOffset, rotationHandler, true, eidM, targetNode, targetRotation);
			} else if (node is MacroNode || node is DimensionsNode || node is DimensionNode) {

			} else {
				foreach (NodeObject n in node.Nodes)
					TraceRotations(n, multiplyOffset, rotationHandler, fromOperationNode, eidM, targetNode, targetRotation);
			}

			if (added)
				rotationHandler.RemoveLast();
		}

		
		/// <summary>
		/// Draws up to three overall dimensions and a text block for a DimensionsNode, all tagged
		/// with its eid. Each dimension keeps the default width-to-height ratio of its value text
		/// while its height is set to FhD. Example: Width 800, Depth 560, OfD 50 put the width line
		/// from (0,-560) to (800,-560), with the offset points at y -610.
		/// </summary>
		private void AddDimensionsObjects(DimensionsNode dim)
		{
			double len = dim.FhD.Value;				//dolzina pike
			double offset = dim.OfD.Value;			//odmik od elementa
			double aspectRatio = 0.63;


			if (dim.Eid == 0)
				dim.Eid = ((ComplexNode)NodeData).LastEid++;


			if (dim.DrW.ValueBool) {
				CMegaDimension_P dimW = new CMegaDimension_P();
				aspectRatio = dimW.val.dx / dimW.val.dy;
				dimW.val.dy = len;
				dimW.val.dx = len * aspectRatio;

				dimW.x1 = 0;
				dimW.y1 = -BasicInfo.Depth;
				dimW.x2 = BasicInfo.Width;
				dimW.y2 = dimW.y1;

				dimW.x3 = dimW.x1;
				dimW.y3 = dimW.y1 - offset;
				dimW.x4 = dimW.x2;
				dimW.y4 = dimW.y2 - offset;

				dimW.value = Math.Abs(dimW.x2 - dimW.x1);
				dimW.PrintDimVal(dimW.value);
				dimW.GetDimVal();

				dimW.appl.id = 1;
				dimW.appl.L1 = dim.Eid;

				AddItem(dimW);
			}

			if (dim.DrD.ValueBool) {
				CMegaDimension_P dimD = new CMegaDimension_P();
				aspectRatio = dimD.val.dx / dimD.val.dy;
				dimD.val.dy = len;
				dimD.val.dx = len * aspectRatio;

				// The depth dimension runs along the right edge at x = Width, from y = -Depth to
				// 0, and is offset toward +x.
				dimD.x1 = BasicInfo.Width;
				dimD.y1 = -BasicInfo.Depth;
				dimD.x2 = BasicInfo.Width;
				dimD.y2 = 0;

				dimD.x3 = dimD.x1 + offset;
				dimD.y3 = dimD.y1;
				dimD.x4 = dimD.x2 + offset;
				dimD.y4 = dimD.y2;

				dimD.value = Math.Abs(dimD.y2 - dimD.y1);
				dimD.PrintDimVal(dimD.value);
				dimD.GetDimVal();

				dimD.appl.id = 1;
				dimD.appl.L1 = dim.Eid;

				AddItem(dimD);
			}

			if (dim.DrH.ValueBool) {
				CMegaDimension_P dimH = new CMegaDimension_P();
				aspectRatio = dimH.val.dx / dimH.val.dy;
				dimH.val.dy = len;
				dimH.val.dx = len * aspectRatio;

				// The height dimension is built along x from 0 to Height. It is then rotated about
				// X and Y and moved to x = Width, which stands it vertical.
				dimH.x1 = 0;
				dimH.y1 = 0;
				dimH.x2 = BasicInfo.Height;
				dimH.y2 = 0;

				dimH.x3 = dimH.x1;
				dimH.y3 = dimH.y1 - offset;
				dimH.x4 = dimH.x2;
				dimH.y4 = dimH.y2 - offset;

				dimH.value = Math.Abs(dimH.x2 - dimH.x1);
				dimH.PrintDimVal(dimH.value);
				dimH.GetDimVal();

				CMat44 rotDimH = new CMat44();
				rotDimH.RotateAxisX(Math.PI / 2);
				rotDimH.RotateAxisY(-Math.PI / 2);
				rotDimH.Move(BasicInfo.Width, 0, 0);
				dimH.ecs = rotDimH;

				dimH.appl.id = 1;
				dimH.appl.L1 = dim.Eid;

				AddItem(dimH);
			}

			double txtLen = dim.FhT.Value;				//dolzina pike
			double txtOffset = dim.OfT.Value;			//odmik od elementa
			List<string> strs = dim.BuildText(BasicInfo);
			if (strs.Count > 0) {
				CMegaTextBlock txt = new CMegaTextBlock(strs.ToArray());
				CPoint2D posPnt = new CPoint2D();

				// The text goes below the depth line: y = -FhT·2/ld - (Depth + OfT). ld is read
				// from a first block built without a position, and a second block is built at that
				// point.
				posPnt.y = -txtLen * 2.0 / txt.val.ld;
				posPnt.y -= BasicInfo.Depth + txtOffset;

				txt = new CMegaTextBlock(strs.ToArray(), posPnt);

				aspectRatio = txt.val.dx / txt.val.dy;
				txt.val.dy = txtLen;
				txt.val.dx = txtLen * aspectRatio;

				txt.appl.id = 1;
				txt.appl.L1 = dim.Eid;

				// With TxtFr, the text is rotated 90 degrees about X and moved by (0, -Depth,
				// Depth).
				if (dim.TxtFr.ValueBool) {
					CMat44 rotTxt = new CMat44();
					rotTxt.RotateAxisX(Math.PI / 2);
					rotTxt.Move(0, -BasicInfo.Depth, BasicInfo.Depth);
					txt.ecs = rotTxt;
				}

				if (BasicInfo != null) {
					if (BasicInfo.Layer < Megacad.Call.InvalidAttribute())
						txt.attr.lay = (ushort)BasicInfo.Layer;

					if (BasicInfo.Group < Megacad.Call.InvalidAttribute())
						txt.attr.grp = (ushort)BasicInfo.Group;
				}

				AddItem(txt);
			}
		}

		/// <summary>
		/// Draws one dimension between two points of a DimensionNode, in a layout chosen by the
		/// axis from GetAxisFromKs. Rdw rotates the dimension, and Side shifts the line by twice
		/// the offset. Mir negates one ecs axis and shifts it likewise. Lay and Grp are applied
		/// first, but a valid BasicInfo layer or group overrides them.
		/// </summary>
		private void AddDimensionObject(DimensionNode dim)
        {
			double len = dim.FhD.Value;				//dolzina pike
			double offset = dim.OfD.Value;			//odmik od elementa
			double aspectRatio = 0.63;

			if (dim.Eid == 0)
				dim.Eid = ((ComplexNode)NodeData).LastEid++;


			CMegaDimension_P dimObj = new CMegaDimension_P();
			aspectRatio = dimObj.val.dx / dimObj.val.dy;
			dimObj.val.dy = len;
			dimObj.val.dx = len * aspectRatio;

			dimObj.x1 = 0;
			dimObj.y1 = 0;

			double value = 0;

			var mir = dim.Mir.ValueBool;
			var side = dim.Side.ValueBool;
			var rotd = dim.Rdw.ValueBool;

			if (dim.GetAxisFromKs() == DimensionNode.DimensionAxis.X)
			{
				// Example: X1 100 and X2 400 give a line from (0,0) to (300,0) with its offset
				// points at y = -OfD; the ecs is then moved to (X1, Y1, Z).
				value = dim.X2.Value - dim.X1.Value;
				dimObj.x2 = value;
				dimObj.y2 = 0;

				dimObj.x3 = 0;
				dimObj.y3 = -offset;
				dimObj.x4 = value;
				dimObj.y4 = -offset;

				if (rotd)
				{
					double angle = Math.PI / 2;
					dimObj.ecs.RotateAxisX(angle);
				}

				dimObj.ecs.Move(dim.X1.Value, dim.Y1.Value, dim.Z.Value);

				if (side)
					dimObj.ecs.MoveRel(0, offset * 2, 0);

				if (mir)
				{
					dimObj.ecs.VectorY = -dimObj.ecs.VectorY;
					dimObj.ecs.MoveRel(0, offset * 2, 0);
				}
			}
			else if (dim.GetAxisFromKs() == DimensionNode.DimensionAxis.Z)
			{
				// The span here is Y2 - Y1, drawn along y after rotating about X. Side negates the
				// offset, and the move uses (X1, Z, Y1), so the roles of the Y and Z values are
				// swapped.
				value = dim.Y2.Value - dim.Y1.Value;
				dimObj.x2 = 0;
				dimObj.y2 = value;

				offset *= (side ? -1 : 1);
				dimObj.x3 = -offset;
				dimObj.y3 = 0;
				dimObj.x4 = -offset;
				dimObj.y4 = value;

				dimObj.ecs.RotateAxisX(Math.PI / 2);
				if (rotd)
				{
					double angle = Math.PI / 2;
					if (!side)
						angle *= -1;

					dimObj.ecs.RotateAxisZ(angle);
				}

				dimObj.ecs.Move(dim.X1.Value, dim.Z.Value, dim.Y1.Value);

				if (mir)
				{
					dimObj.ecs.VectorX = -dimObj.ecs.VectorX;
					dimObj.ecs.MoveRel(offset * 2, 0, 0);
				}
			}
			else if (dim.GetAxisFromKs() == DimensionNode.DimensionAxis.Y)
			{
				value = dim.Y2.Value - dim.Y1.Value;
				dimObj.x2 = 0;
				dimObj.y2 = value;

				dimObj.x3 = -offset;
				dimObj.y3 = 0;
				dimObj.x4 = -offset;
				dimObj.y4 = value;

				if (rotd)
				{
					double angle = Math.PI / 2;
					dimObj.ecs.RotateAxisY(angle);
				}

				dimObj.ecs.Move(dim.X1.Value, dim.Y1.Value, dim.Z.Value);

				if (side)
					dimObj.ecs.MoveRel(offset * 2, 0, 0);

				if (mir)
				{
					dimObj.ecs.VectorX = -dimObj.ecs.VectorX;
					dimObj.ecs.MoveRel(offset * 2, 0, 0);
				}
			}

			// The length is made absolute, so reversed points still print a positive value. Pref
			// and Post are joined to the printed text with single spaces.
			dimObj.value = Math.Abs(value);
			dimObj.PrintDimVal(dimObj.value);

			if (!string.IsNullOrEmpty(dim.Pref.StringValue))
				dimObj.str[0] = dim.Pref.StringValue + " " + dimObj.str[0];
			if (!string.IsNullOrEmpty(dim.Post.StringValue))
				dimObj.str[0] = dimObj.str[0] + " " + dim.Post.StringValue;

			dimObj.GetDimVal(GetDimValFlags.dc_txt | GetDimValFlags.dc_ovrr);

			if (!Megacad.Call.IsInvalidAttribute(dim.Lay.ValueUInt) && dim.Lay.ValueInt >= 0)
				dimObj.attr.lay = Convert.ToUInt16(dim.Lay.ValueInt);

			if (!Megacad.Call.IsInvalidAttribute(dim.Grp.ValueUInt) && dim.Grp.ValueInt >= 0)
				dimObj.attr.grp = Convert.ToUInt16(dim.Grp.ValueInt);

			dimObj.appl.id = 1;
			dimObj.appl.L1 = dim.Eid;

			if (BasicInfo != null) {
				if (BasicInfo.Layer < Megacad.Call.InvalidAttribute())
					dimObj.attr.lay = (ushort)BasicInfo.Layer;

				if (BasicInfo.Group < Megacad.Call.InvalidAttribute())
					dimObj.attr.grp = (ushort)BasicInfo.Group;
			}

			AddItem(dimObj);
		}

		/// <summary>
		/// Turns one ElementNode into a 3D entity. It sets the info id and attributes, tags the
		/// entity with appl.id 1, the eid and the copy index in L2, and applies child operations,
		/// rotation, offset and OpenGL materials. It returns without adding anything when no entity
		/// is built or the operations yield null.
		/// </summary>
		private void AddMTproItem(NodeObject node, CVector3D multiplyOffset, RotationHandler rotationHandler, uint eidM, uint idx)
        {
			CMegaObj3D ent = (node as ElementNode).GetMegacadObject();
			if (ent == null)
				return;

			EInfo ein;
			// A copy of a separated multiply node (eidM of 1 or more) gets its own record. If none
			// is found, one is created from the element's record with EidM set, and added to
			// EinfoList. With eidM 0 the entity shares the element's iID.
			if (eidM >= 1) {
				ein = EinfoList.Find(node.Root.Name, (node as ElementNode).Elem.StringValue, (node as ElementNode).Eid, eidM);
				if (ein != null) {
					ent.attr.iID = ein.id;
				} else {
					ein = new EInfo((node as ElementNode).iID);
					ein.EidM = eidM;
					ent.attr.iID = ein.StoreInfo();

					EinfoList.Add(new EInfo(ent.attr.iID));
				}

				ein.SetAttributes(ent.attr, this.BasicInfo);

			} else {
				ent.attr.iID = (node as ElementNode).iID;

				ein = EinfoList.Find(node.Root.Name, (node as ElementNode).Elem.StringValue, (node as ElementNode).Eid, eidM);
				if (ein != null) {
					ein.SetAttributes(ent.attr, this.BasicInfo);
				}
			}

			// Without an element info record, the valid BasicInfo layer and group are used
			// directly.
			if (ein == null) {
				if (this.BasicInfo != null) {
					if (BasicInfo.Layer < Megacad.Call.InvalidAttribute())
						ent.attr.lay = (ushort)BasicInfo.Layer;

					if (BasicInfo.Group < Megacad.Call.InvalidAttribute())
						ent.attr.grp = (ushort)BasicInfo.Group;
				}
			}

			ent.appl.id = 1;

			if ((node as ElementNode).Eid == 0)
				(node as ElementNode).Eid = ((ComplexNode)node.Root).LastEid++;

			// Hole tool elements store their eid through SetEid with 4; other elements put it in
			// L1.
			if ((node as ElementNode).Type == ElementTypes.CreateHolesTool)
				ent.appl.SetEid((node as ElementNode).Eid, 4);
			else
				ent.appl.L1 = (node as ElementNode).Eid;

			ent.appl.L2 = idx;


            if (node is SweepNode && ein != null)
            {
                ein.L = -((SweepNode)node).L.Value;
                ein.W = -((SweepNode)node).W.Value;
                ein.T = -((SweepNode)node).T.Value;
                ein.ExChangeInfo();
            }


            // Order matters: child operations are applied first, then the rotation stack, then the
            // multiply offset.
            CMegaObj3D ex = ent;
			if (node.Nodes.Count > 0)
				ex = ProcessMegacadObject(ent, node);

			if (ex == null)
				return;

			rotationHandler.ApplyTo(node, ex);

			if (multiplyOffset != null)
				ex.ecs.Move(multiplyOffset);


			// The material library entry comes from the record's OpenGL key. When Texture is 1 and
			// MAT_ROT is off, the "#Z90" variant is requested. A result of 0 leaves the body
			// material unchanged.
			if (Global.SettingsMTpro.UseOpenGLmat && ein != null) {
				uint mtxId = 0;

				string mtxKey = ein.GetOPGLmatKey();
				string opglMat = Data.ReadString("MATERIALS", "MAT_MC_MAT", mtxKey);
				bool opglRot = Data.ReadBool("MATERIALS", "MAT_ROT", mtxKey);

				if (ein.Texture == 1 && !opglRot)
					mtxId = Material.SelectMaterialLib(opglMat + "#Z90");
				else
					mtxId = Material.SelectMaterialLib(opglMat);

				if (mtxId > 0)
					ex.WriteBodyMaterial(mtxId);

				// Separate face materials are written only for cuboids and prisms whose SFmat and
				// SBmat differ.
				if (ein.SFmat != ein.SBmat) {
					if (node is CuboidNode || node is PrismNode)
						ex.UpdatePsPzOPGLmaterials(ein.SFmat, ein.SBmat, (node as ElementNode).T.Value, ein.Texture);
				}

				if (Global.SettingsMTpro.UseOpenGLedgeMat) {
					if (node is CuboidNode) {
						ex.UpdateEdgeOPGLmaterials(ein.Mat1key, (node as ElementNode).L.Value, (node as ElementNode).W.Value, ein.Texture,
													ein.EFmat, ein.EBmat, ein.ELmat, ein.ERmat);
					}
				}
			}


			if(node is ElementNode && (node as ElementNode).Type == ElementTypes.CreateHolesTool) {
				SubAttrData subAttr = new SubAttrData();
				subAttr.FullPath = node.FullPath;
				subAttr.Eid = (node as ElementNode).Eid;

				// ColorIndex is increased on every draw and passed to the CNC data. Because of the
				// byte cast, 255 becomes 0.
				subAttr.Index = (node as ElementNode).ColorIndex = (byte)((node as ElementNode).ColorIndex + 1);

				OperationNode.WriteCncDataToObject(ex, subAttr);
			}

			AddItem(ex);
		}

		/// <summary>
		/// Applies the node's child operations in child order. A cut that returns null keeps the
		/// previous body, while boolean, round and chamfer results replace it even when null.
		/// </summary>
		public static CMegaObj3D ProcessMegacadObject(CMegaObj3D obj, NodeObject node)
		{
			CMegaObj3D ex = obj;

			foreach (NodeObject n in node.Nodes) {
				if (n is CutNode) {
					var r = (n as CutNode).CutBodyPlane(ex);
					if (r != null)
						ex = r;
				} else if (n is OperationNode) {
					ex = (n as OperationNode).BooleanOperation(ex, n);
				} else if (n is Round3DNode) {
					ex = (n as Round3DNode).RoundMegacadObject(ex);
				} else if (n is Chamfer3DNode) {
					ex = (n as Chamfer3DNode).ChamferMegacadObject(ex);
				}
			}

			return ex;
		}


		/// <summary>
		/// Inserts holes for the whole tree without writing element info.
		/// </summary>
		public void InsertHoles()
		{
			InsertHoles(this.NodeData, false);
		}

		/// <summary>
		/// Places the connectors of the whole tree in refresh mode, then restores JointCache.
		/// </summary>
		public void RefreshConnectors()
		{
			RefreshConnectors(this.NodeData);
			JointCache.Restore(null);
		}


		/// <summary>
		/// When LimEl2P is set, the secondary element is looked up in the macro that JointCache
		/// returns for it; otherwise it is looked up in this tree. LimEl2 holds its eid, and a
		/// missing macro gives null.
		/// </summary>
		private ElementNode getSecondaryElementNode(MTconnConnector veznik)
		{
			if (veznik.Parameters["LimEl2P"] != null && veznik.Parameters["LimEl2P"].StringValue != "") {
				MTproMacro mac = JointCache.getMacro(veznik.Parameters["LimEl2P"].StringValue);
				if (mac == null)
					return null;
				return mac.NodeData.GetNode(veznik.Parameters["LimEl2"].ValueUInt) as ElementNode;
			} else {
				return NodeData.GetNode(veznik.Parameters["LimEl2"].ValueUInt) as ElementNode;
			}
		}

		/// <summary>
		/// Searches the subtree for a connector that joins e0 and e1, in either direction, and
		/// whose CDiv parameter exists and is false.
		/// </summary>
		private bool IsAnyCDivFalse(NodeObject node, ElementNode e0, ElementNode e1)
		{
			foreach (NodeObject n in node.Nodes) {
				if (n is MTconnConnector) {
					MTconnConnector veznik = n as MTconnConnector;
					ElementNode e0tek = n.Parent as ElementNode;
					ElementNode e1tek = getSecondaryElementNode(veznik);

					bool ok = (ReferenceEquals(e0, e0tek) && ReferenceEquals(e1, e1tek)) || (ReferenceEquals(e0, e1tek) && ReferenceEquals(e1, e0tek));
					if (!ok)
						continue;

					Parameter cdiv = veznik.Parameters["CDiv"];
					if (cdiv == null || (cdiv as ParFloat).ValueBool)
						continue;

					return true;
				} else if (n is ElementNode) {
					if (IsAnyCDivFalse(n, e0, e1))
						return true;

				} else if (n is ComplexNode) {
					if (IsAnyCDivFalse(n, e0, e1))
						return true;
				}
			}
			return false;
		}


		/// <summary>
		/// When false, IsMergeAllowed always allows merging.
		/// </summary>
		private static bool CheckIfMergeAllowed = true;
		/// <summary>
		/// Walks node's children and inserts each hole-like node with this macro as Poz. Elements
		/// and complex nodes are descended, and drawer nodes insert their drive first. Most
		/// fittings are skipped when their element is not visible, but MTShelveHoles, MTSliding and
		/// MTInteriorHoles are inserted regardless.
		/// </summary>
		public void InsertHoles(NodeObject node, bool writeEInfo = true)
		{
			foreach (NodeObject n in node.Nodes) {
				if (n is MTconnConnector) {
					MTconnConnector veznik = n as MTconnConnector;
					ElementNode e0 = n.GetParent<ElementNode>();
					ElementNode e1 = getSecondaryElementNode(veznik);

					if (!e0.Vis.ValueBool)
						continue;

					JointCache.registerMacro(e0);
					JointCache.registerMacro(e1);

					// Merge path: a connector between the pair has CDiv false and the cached
					// joints are distinct. All cached joints for the pair are merged into one and
					// drawn by a single connector, and connectors with CDiv true are skipped.
					var useCdiv3 = IsAnyCDivFalse(node.Root, e0, e1);
					if (useCdiv3 && IsMergeAllowed(e0, e1)) {
						// prejeli smo veznik, ki je lahko z eno ali z obema stisnjenima CDiv, ali pa s sovpadabjo s tretjim dolocenim veznikom
						//		v spodnji sintaksi smo "prej" naredili master veznik, ki ima iz vseh mozno kombinacij step-ov, ki ga bo samo enkrat narisal

						Parameter cdiv = veznik.Parameters["CDiv"];
						if (cdiv != null) {
							bool v = (cdiv as ParFloat).ValueBool;
							if (v) // če gre za veznik, ki je skupen dvema ali več veznikom, ki pa imajo omogočeno funkcijo ČAS, ga preskoči pri narisu
								continue;
						}

						List<ElvoRix.Locator.Joint> joints = new List<ElvoRix.Locator.Joint>();

						ElvoRix.Locator.Joint joint = null;

						while ((joint = JointCache.getAndRemoveFromCache(e0, e1)) != null) {
							joints.Add(joint);
						}

						// Pairwise fold: [J1, J2, J3] becomes [merge(J1,J2), J3] and then
						// [merge(merge(J1,J2), J3)].
						while (joints.Count > 1) {
							joints[0] = MergeJoints(joints[0], joints[1]);
							joints.RemoveAt(1);
						}

						if (joints.Count > 0) {
							joint = joints[0];
							veznik.Poz = this;
							veznik.Joint = joint;
							veznik.Insert(false, false, false, writeEInfo);
						}

						HandleNestedConnectors(veznik, writeEInfo);
					} else {
						// Joints are tried in cache order until Insert accepts one. The used
						// joint, or null, stays on the connector for its nested connectors. Every
						// joint tried is removed from the cache.
						ElvoRix.Locator.Joint joint = null;
						ElvoRix.Locator.Joint usedJoint = null;
						while ((joint = JointCache.getAndRemoveFromCache(e0, e1)) != null) {
							veznik.Poz = this;
							veznik.Joint = joint;
							if (veznik.Insert(false, false, false, writeEInfo)) {
								usedJoint = joint;
								break;
							}
						}

						veznik.Joint = usedJoint;
						HandleNestedConnectors(veznik, writeEInfo);
					}
				} else if (n is MTShelveHoles) {
					MTShelveHoles shelve = n as MTShelveHoles;
					shelve.Poz = this;
					shelve.Insert();
				} else if (n is MTconnHinge) {
					MTconnHinge tecaj = n as MTconnHinge;
					tecaj.Poz = this;
					tecaj.Vrata = n.Parent as ElementNode;

					if (tecaj.Vrata.Vis.ValueBool) {
						tecaj.Stranica = NodeData.GetNode(tecaj.Parameters["LimStr"].ValueUInt) as ElementNode;
						tecaj.Insert(writeEInfo);
					}
				} else if (n is MTHandle) {
					MTHandle rocaj = n as MTHandle;
					rocaj.Poz = this;
					rocaj.Elem = n.Parent as ElementNode;

					if (rocaj.Elem.Vis.ValueBool)
						rocaj.Insert(writeEInfo);
				} else if (n is MTSilencer) {
					MTSilencer z = n as MTSilencer;
					z.Poz = this;
					z.Elem = n.Parent as ElementNode;

					if (z.Elem.Vis.ValueBool)
						z.Insert(writeEInfo);
				} else if (n is MTLeg) {
					MTLeg l = n as MTLeg;
					l.Poz = this;
					l.Elem = n.Parent as ElementNode;

					if (l.Elem.Vis.ValueBool)
						l.Insert(writeEInfo);
				} else if (n is MTLift) {
					MTLift l = n as MTLift;
					l.Poz = this;
					l.Elem = n.Parent as ElementNode;

					if (l.Elem.Vis.ValueBool)
						l.Insert(writeEInfo);
				} else if (n is MTLock) {
					MTLock l = n as MTLock;
					l.Poz = this;
					l.Elem = n.Parent as ElementNode;

					if (l.Elem.Vis.ValueBool)
						l.Insert(writeEInfo);
				} else if (n is MTSliding) {
					MTSliding l = n as MTSliding;
					l.Poz = this;
					l.Elem = n.Parent as ElementNode;

                    l.Insert(null, writeEInfo);
					
				} else if (n is MTInteriorHoles) {
					MTInteriorHoles iToolCirc = n as MTInteriorHoles;
					iToolCirc.Poz = this;
					iToolCirc.Insert(writeEInfo, false);
				} else if (n is MTFreeHoles) {
                    MTFreeHoles freeHoles = n as MTFreeHoles;
                    freeHoles.Poz = this;
                    freeHoles.Elem = n.Parent as ElementNode;
                    
                    if (freeHoles.Elem.Vis.ValueBool)
                        freeHoles.Insert(writeEInfo);
                } else if (n is DrawerComplexNode || n is DrawerMultiplyComplexNode) {
					var mtd = new MTDrive(n, this);
					mtd.Insert(writeEInfo);

					InsertHoles(n, writeEInfo);
				} else if (n is ElementNode) {
					InsertHoles(n, writeEInfo);
				} else if (n is ComplexNode) {
					InsertHoles(n, writeEInfo);
				}
			}
		}

		/// <summary>
		/// Nested connectors reuse the parent's joint and are inserted recursively. j is read
		/// before the loop reassigns veznik, so every child gets the same joint.
		/// </summary>
		private void HandleNestedConnectors(MTconnConnector veznik, bool writeEInfo)
		{
			if (veznik.Nodes == null || veznik.Nodes.Count == 0)
				return;

			ElvoRix.Locator.Joint j = veznik.Joint;
			foreach (NodeObject nd in veznik.Nodes)
				if (nd is MTconnConnector) {
					veznik = nd as MTconnConnector;

					veznik.Poz = this;
					veznik.Joint = j;
                    veznik.Insert(false, false, false, writeEInfo);

					HandleNestedConnectors(veznik, writeEInfo);
				}
		}

		/// <summary>
		/// Merging needs at least two cached joints with geometry for the pair, and none of the
		/// later joints may equal the first after normalization. Example: three joints where the
		/// third equals the first return false.
		/// </summary>
		private bool IsMergeAllowed(ElementNode e0, ElementNode e1)
		{
			if (!CheckIfMergeAllowed)
				return true;

			List<Joint> joints = JointCache.getFromCache(e0, e1);
			if (joints == null || joints.Count < 2)
				return false;

			var first = joints[0].x;
			if(first == null)
				return false;
            for (int i = 1; i < joints.Count; i++)
            {
				var next = joints[i].x;
				if(next == null)
					return false;
				if(first.EqualsNormalized(next))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Builds a new joint with a's surfaces and the convex hull of both geometries. Its cycles
		/// follow the largest absolute component of surface B's plane normal.
		/// </summary>
		private Joint MergeJoints(Joint a, Joint b)
		{
			var ch = new NetTopologySuite.Algorithm.ConvexHull(a.x.Union(b.x));
			NetTopologySuite.Geometries.Geometry c = ch.GetConvexHull();

			int ix = ElvoRix.Locator.Utils.getMaxAbsComponentIndex(a.SurfaceB.plane.n);
			ElvoRix.Locator.Joint d = new ElvoRix.Locator.Joint();
			d.SurfaceA = a.SurfaceA;
			d.SurfaceB = a.SurfaceB;
			d.x = c;
			d.buildCycles(c, ix);

			return d;
		}

		
		/// <summary>
		/// Uses the same joint trial as InsertHoles, without merging, calling Insert(false, true).
		/// Connectors whose element is hidden or whose secondary is missing are skipped.
		/// </summary>
		private void RefreshConnectors(NodeObject node)
		{
			foreach (NodeObject n in node.Nodes) {
				if (n is MTconnConnector) {
					MTconnConnector veznik = n as MTconnConnector;
					ElementNode e0 = n.Parent as ElementNode;
					ElementNode e1 = getSecondaryElementNode(veznik);

					if (e0.Vis.ValueBool && e1 != null) {
						JointCache.registerMacro(e0);
						JointCache.registerMacro(e1);

						ElvoRix.Locator.Joint joint = null;
						ElvoRix.Locator.Joint usedJoint = null;
						while ((joint = JointCache.getAndRemoveFromCache(e0, e1)) != null) {
							veznik.Poz = this;
							veznik.Joint = joint;
							if (veznik.Insert(false, true)) {
								usedJoint = joint;
								break;
							}
						}

						veznik.Joint = usedJoint;
					}
				} else if (n is ElementNode) {
					RefreshConnectors(n);
				} else if (n is ComplexNode) {
					RefreshConnectors(n);
				}
			}
		}

		/// <summary>
		/// Marks the element's first entity in red through DrawInvID and redraws; HighlightOff
		/// calls EraseInv and redraws.
		/// </summary>
		public void HighlightEntity(ElementNode node)
		{
			var ent = GetMegacadObject(node.Eid);
			if (ent != null) {
				Megacad.Call.DrawInvID(ent.id, 1, Color.Red, 5);
				Megacad.Redraw();
			}
		}

        public void HighlightEntity(CMegaEntity ent)
        {
            if (ent != null)
            {
                Megacad.Call.DrawInvID(ent.id, 1, Color.Red, 5);
                Megacad.Redraw();
            }
        }

		public void HighlightOff()
        {
			Megacad.Call.EraseInv();
			Megacad.Redraw();
		}

		public void HolesDelete(List<Type> holesToDelete)
		{
			HolesDelete(NodeData.Nodes, holesToDelete);
		}

		/// <summary>
		/// Removes nodes of exactly a listed type, subclasses not included, together with their
		/// entities. A connector is removed only when its Mat is set and its parent element is not
		/// a drawer side or bottom; its nested connectors are handled first. Other nodes are
		/// searched further.
		/// </summary>
		internal void HolesDelete(NodesList nodes, List<Type> holesToDelete)
		{
			if (nodes == null || nodes.Count == 0)
				return;

			var toDelete = new List<NodeObject>();
			Type nodeType;
			foreach (NodeObject nd in nodes)
            {
				nodeType = nd.GetType();
				if (holesToDelete.Contains(nodeType))
                {
					if ((!(nd is MTconnConnector) || !string.IsNullOrEmpty((nd as MTconnConnector).Mat.StringValue))
						&& (!(nd is MTconnConnector) || !(nd.Parent is ElementNode) || !excludeDeleteConnectors.Contains((nd.Parent as ElementNode).Type)))
                    {
						if (nd is MTconnConnector)
							HolesDelete(nd.Nodes, holesToDelete);

						toDelete.Add(nd);
					}
				} else
					HolesDelete(nd.Nodes, holesToDelete);
			}

			// Removal waits until the loop ends, so nodes is not changed while it is enumerated.
			// The parent element's Vis parameter is marked changed.
			foreach (var nd in toDelete)
            {
				if (nd is IEid)
					DeleteEnties((nd as IEid).Eid);

				if (nd.Parent is ElementNode)
					(nd.Parent as ElementNode).Vis.Changed = true;

				nd.Remove(true);
			}
		}

		private static ElementTypes[] excludeDeleteConnectors = new ElementTypes[]
		{
			ElementTypes.DrawerSideBack, ElementTypes.DrawerSideFront, ElementTypes.DrawerSideLeft,
			ElementTypes.DrawerSideRight, ElementTypes.DrawerBottom
		};


		public void PrepareForExChangeDrawers()
        {
			DrawersList = NodeData.GetDrawers();
		}


        /// <summary>
        /// Returns the entity's transform when the element is drawn, and a computed one otherwise.
        /// </summary>
        public CMat44 GetEcs(ElementNode elem)
		{
			CMegaEntity ent = GetMegacadObject(elem.Eid);
			if (ent != null)
				return ent.ecs;
			else
				return elem.GetManualyComputedEcs();
		}


		/// <summary>
		/// Priority: a valid BasicInfo layer, then the material's, otherwise the invalid attribute
		/// value. GetGroup follows the same rule.
		/// </summary>
		public uint GetLayer(Material mat)
        {
			if (BasicInfo != null && BasicInfo.Layer < Megacad.Call.InvalidAttribute())
				return BasicInfo.Layer;

			if(mat != null && mat.Layer < Megacad.Call.InvalidAttribute())
				return mat.Layer;

			return Megacad.Call.InvalidAttribute();
		}

		public uint GetGroup(Material mat)
		{
			if (BasicInfo != null && BasicInfo.Group < Megacad.Call.InvalidAttribute())
				return BasicInfo.Group;

			if (mat != null && mat.Group < Megacad.Call.InvalidAttribute())
				return mat.Group;

			return Megacad.Call.InvalidAttribute();
		}

		/// <summary>
		/// When LastEid has reached 1000, all nonzero eids are renumbered from 1 in
		/// GetElementsWithEidNotZero order. Lim parameters are remapped, unknown ones set to 0,
		/// LastEid is set to the next number and the macro is fully redrawn; null is then returned.
		/// Example: eids 5, 900, 1200 become 1, 2, 3, and LastEid becomes 4.
		/// </summary>
		internal MTproMacro CheckAndCorrectEids()
		{
			if (NodeData == null)
				return this;

			if (((ComplexNode)NodeData).LastEid >= 1000)
            {
				var elements = NodeData.GetElementsWithEidNotZero();

				var corEids = new Dictionary<uint, uint>();
				uint eid = 1;

				foreach (NodeObject e in elements)
                {
					corEids.Add((e as IEid).Eid, eid);
					(e as IEid).Eid = eid++;
				}

				((ComplexNode)NodeData).LastEid = eid;

				foreach (var p in NodeData.GetLimParamers())
                {
					try{
						if (p.ValueUInt != 0)
							p.Value = corEids[p.ValueUInt];
					} catch {
						p.Value = 0;
					}
				}

				RedrawFull();
				return null;
			}
			return this;
		}


		/// <summary>
		/// Vrne rotacijsko matriko položaja makroja.
		/// </summary>
		/// <returns></returns>
		internal CMat44 GetRotationMatrix()
		{
			CMat44 mat44 = new CMat44();

			// Returns the identity when Compare.IsZero treats Phi as zero, and otherwise a
			// rotation about Z by Phi.
			if (Compare.IsZero(Phi))
				return mat44;

			mat44.RotateAxisZ(Phi);

			return mat44;
		}
	}
    
}
