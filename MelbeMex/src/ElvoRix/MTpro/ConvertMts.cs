/*
 * Converts text files made of bracketed section lines and key=value lines into a tree of nodes,
 * then writes the tree out. The file-path constructor reads the file from disk and writes an .mtsx
 * file next to it. The lines constructor takes the text in memory, wraps the top-level complex
 * node in a PositionNode and writes XML. Convert makes one pass over the lines and keeps the
 * current record's state in locals: Type, Name, Parent and Param set that state, and Oper, Mtype
 * or Etype builds the node and attaches it to a parent found through FindTreeNode. Hole records
 * find their target element and their limit elements by path through GetElementNode and GetEid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VelraLin.LanguageSupport;
using VelraLin;
using System.Windows.Forms;
using System.IO;
using MelbeMex;
using MelbeMex.MatConvert;

namespace ElvoRix.MTpro {
  /// <summary>
  /// Each instance converts one input inside its constructor, so the fields only hold state while
  /// that conversion runs. The static methods at the end create instances and discard them once
  /// they have been built.
  /// </summary>
  public class ConvertMts {
    /// <summary>
    /// Convert casts the raw number of the Type key to this enum. The cast accepts any integer, so
    /// a value outside these four matches none of the COMPLEX, OPERATION or SIMPLE checks, and that
    /// record builds no node.
    /// </summary>
    enum NodeType { NONE = -1, COMPLEX = 0, OPERATION = 1, SIMPLE = 2 }
    /// <summary>
    /// This is the input file path in file mode. The lines constructor never sets it, so it stays
    /// null there, and every message guarded by IsNullOrEmpty(file) is skipped in that mode.
    /// </summary>
    string file;
    /// <summary>
    /// This prefix is cut from file with Substring(path.Length) so that messages show a shorter
    /// name. ConvertMtsFile passes "" and the folder conversion passes the chosen folder.
    /// </summary>
    string path;
    /// <summary>
    /// Filled from the "Makro desc" entry of the [CONFIG] section. Only the file-mode constructor
    /// writes it out.
    /// </summary>
    string description;
    /// <summary>
    /// In file mode this is the first parentless complex node itself. In lines mode it is a
    /// PositionNode that copies that node's W, D, H and Info. FindTreeNode, GetEid and the
    /// interior-hole placement all search from here.
    /// </summary>
    NodeObject root;
    /// <summary>
    /// This is optional. In lines mode it receives the DrawHoles flag and the overall width, depth
    /// and height of the top-level complex.
    /// </summary>
    MTproBasicInfo basicInfo = null;
    /// <summary>
    /// Static, so it is shared by every instance in the process. A hinge record asks the user for a
    /// material only while this is empty, so the first choice is reused for every later hinge in
    /// any file. If the user cancels, it stays empty and the next hinge asks again.
    /// </summary>
    static string montPl = "";

    /// <summary>
    /// Resolves a path-valued parameter to the Eid of an ElementNode in the tree built so far. It
    /// returns 0 for an empty string, for an unknown path or for a node that is not an ElementNode,
    /// and the Lim* parameters below store that 0 as the result.
    /// </summary>
    private uint GetEid(string path) {
      if (string.IsNullOrEmpty(path))
        return 0;
      // Drops the first four characters and the last one before the lookup, so a value of length
      // 10 keeps characters 4 to 8. The string needs at least five characters, or Substring
      // throws.
      path = path.Substring(4, path.Length - 5);
      ElementNode node = root.GetFullPathNode(path) as ElementNode;
      if (node != null)
        return node.Eid;
      return 0;
    }

    /// <summary>
    /// Does the same trimming and lookup as GetEid but returns the node itself. The hole blocks
    /// below skip the whole hole when this returns null.
    /// </summary>
    private ElementNode GetElementNode(string path) {
      if (string.IsNullOrEmpty(path))
        return null;
      path = path.Substring(4, path.Length - 5);
      return root.GetFullPathNode(path) as ElementNode;
    }

    /// <summary>
    /// File mode: Convert(null) reads the file itself. The tree is then saved under the same name
    /// with its extension changed, so "x/a.mts" becomes "x/a.mtsx".
    /// </summary>
    public ConvertMts(String file, String path) {
      this.file = file;
      this.path = path;
      Convert(null);
      // Writes whatever root Convert built, together with the description read from [CONFIG].
      TreeIO.WriteToMtsxFile(Path.ChangeExtension(file, ".mtsx"), root, description);
    }

    /// <summary>
    /// Lines mode: here file is the output XML path and is not stored in the field, so Convert sees
    /// a null file and shows none of its file-guarded messages.
    /// </summary>
    public ConvertMts(String[] lines, String file, MTproBasicInfo basicInfo = null) {
      this.basicInfo = basicInfo;
      // Convert runs only when lines are supplied. The version stamp and the write below use root
      // in either case.
      if (lines != null)
        Convert(lines);
      // Stamps the current tree version on the root before it is serialized.
      root.Version = NodeObject.CurrentVersion;
      VelraLin.XmlSettings.WriteToXmlFile(file, root);
    }

    /// <summary>
    /// Parses all lines in one pass and builds root as a side effect. Within a record, Param must
    /// come before the key that builds the node, because that key attaches whatever nParams holds
    /// at that moment. Parents must also appear before their children, because FindTreeNode only
    /// searches nodes already added.
    /// </summary>
    private void Convert(string[] _lines) {
      root = null;
      NodeObject lastOne = null;
      String rootLine = "";
      // A null argument means file mode. This flag decides the shape of root, whether Eids are
      // assigned, and whether the [.X]-style formula rewrites below are applied.
      bool saveOnServer = _lines == null;

      String[] lines = null;
      if (_lines == null)
        lines = File.ReadAllLines(@file, Encoding.Default);
      else
        lines = _lines;

      ElemConvert elemConvert = null;
      if (Global.Params.Language == Languages.Deutsch) {
        elemConvert = new ElemConvert();
      }
      // None of these locals is reset between records. A record that omits a key inherits the
      // value from an earlier record, for example the Parent, the Stype or the Oper of a previous
      // record.
      String currentSection = "";
      String currentParent = "";
      NodeType currentNodeType = NodeType.NONE;
      int currentOperationType = -1;
      ComplexOperations currentComplexOper = ComplexOperations.Undefined;
      Operations currentOper = Operations.Undefined;
      ComplexTypes currentMType = ComplexTypes.Complex;
      ElementNodeTypes currentSTypes = ElementNodeTypes.Undefined;
      ElementTypes currentEType = ElementTypes.Other;
      String currentName = "";

      // These locals hold the node built by the current line. They are cleared on every key line,
      // so that the null checks further down only see a node created by this same line.
      OperationNode operationNode = null;
      CutNode cutNode = null;
      Round3DNode round3DNode = null;
      Chamfer3DNode chamfer3DNode = null;
      ElementNode elementNode = null;
      MacroNode macroNode = null;
      ComplexNode complexNode = null;
      NodesParameters nParams = null;
      HoleNode holeNode = null;
      DimensionsNode dimensionsNode = null;
      DimensionNode dimensionNode = null;

      // Set by an Eid key and applied to the next SIMPLE element built in lines mode. It keeps its
      // value until another Eid key arrives.
      uint currentEid = 0;
      foreach (String line in lines) {
        // Empty lines are skipped entirely. They neither end a record nor change the current
        // section.
        if (!String.IsNullOrEmpty(line)) {
          // Any line that starts with "[" becomes the current section. Only "[CONFIG]" is treated
          // specially, and every other section feeds the same record parser.
          if (line.StartsWith("[")) //section
            currentSection = line;
          else {
            if (currentSection == "[CONFIG]") { //config
              // Only the "Makro desc" key of [CONFIG] is used. All other config keys are ignored.
              String[] configs = line.Split('=');
              if (configs[0] == "Makro desc")
                description = configs[1];
            }
            else { //nadaljne sekcije
              // Splits the line on every "=" sign and then joins the extra pieces back into the
              // value. For example "P=a=b=c" gives split[1] = "a=b=c", which keeps whole parameter
              // strings that contain "=" intact.
              String[] split = line.Split('=');
              if (split.Length > 2) {
                for (int i = 2;i < split.Length;i++)
                  split[1] = split[1] + "=" + split[i];
              }

              // Clears every node local before each key line, so that only the key which creates a
              // node sees a non-null node below.
              operationNode = null;
              cutNode = null;
              round3DNode = null;
              chamfer3DNode = null;
              elementNode = null;
              macroNode = null;
              complexNode = null;
              holeNode = null;
              dimensionsNode = null;
              dimensionNode = null;

              // Dis, Child, Kside and EidM lines carry nothing that this converter keeps.
              if (split[0] == "Dis") {
              }
              else if (split[0] == "Type" || split[0] == "T") {
                try {
                  // The value selects COMPLEX, OPERATION or SIMPLE for the keys that follow, and
                  // it stays in effect until the next Type line.
                  currentNodeType = (ConvertMts.NodeType)MtConvert.StrToInt(split[1]);
                }
                catch {
                  // file.Substring(path.Length) throws when file is null. In lines mode the
                  // message is skipped, because this path, like the default cases, checks for a
                  // null file.
                  if (!String.IsNullOrEmpty(file))
                    MessageBox.Show(file.Substring(path.Length) + "\n\nUnknown Type " + split[1]);
                }
              }
              else if (split[0] == "Name" || split[0] == "N") {
                currentName = split[1];
              }
              else if (split[0] == "Parent" || split[0] == "PI") {
                // A leading "root" is removed, so "root.A.B" becomes ".A.B" and FindTreeNode later
                // drops the dot. An empty Parent marks a top-level record.
                String parent = split[1];
                if (parent.StartsWith("root"))
                  currentParent = parent.Substring(4);
                else
                  currentParent = parent;
              }
              else if (split[0] == "Param" || split[0] == "P") {
                // Replaces nParams with a new collection built from the whole value of this line.
                // That same object is later attached to the node built by Oper, Mtype or Etype.
                nParams = ConvertParam(split[1], currentNodeType, elemConvert, currentParent);

              }
              else if (split[0] == "Child" || split[0] == "CI") {
              }
              else if (split[0] == "Oper" || split[0] == "O") {
                try {
                  // For complex nodes, 5 selects MergeOperation and 0 selects Merge. Any other
                  // number leaves the previous currentComplexOper as it was but is still stored
                  // raw in currentOperationType, which Mtype then tests for 1 and 2.
                  if (currentNodeType == ConvertMts.NodeType.COMPLEX) {
                    if (MtConvert.StrToInt(split[1]) == 5)
                      currentComplexOper = ComplexOperations.MergeOperation;
                    else if (MtConvert.StrToInt(split[1]) == 0)
                      currentComplexOper = ComplexOperations.Merge;
                    currentOperationType = MtConvert.StrToInt(split[1]);
                  }
                  else if (currentNodeType == ConvertMts.NodeType.OPERATION) {
                    // The raw number is cast straight to Operations. The switch below only builds
                    // a node for the listed members.
                    currentOper = (Operations)MtConvert.StrToInt(split[1]);
                  }
                }
                catch {
                  MessageBox.Show(file.Substring(path.Length) + "\n\nUknown operation at name " + currentName + ". Operation " + split[1]);
                }
                if (currentNodeType == ConvertMts.NodeType.OPERATION) {
                  // Builds at most one node. Sum, Intersect and Subtract share OperationNode with
                  // the operation passed in, CUT, ROUND3D and CUT3D get their own types, and any
                  // other member builds nothing.
                  switch (currentOper) {
                    case Operations.Sum:
                    case Operations.Intersect:
                    case Operations.Subtract:
                      operationNode = new OperationNode(currentOper);
                      break;
                    case Operations.CUT:
                      cutNode = new CutNode(currentName);
                      break;
                    case Operations.ROUND3D:
                      round3DNode = new Round3DNode(currentName);
                      break;
                    case Operations.CUT3D:
                      chamfer3DNode = new Chamfer3DNode(currentName);
                      break;
                    case Operations.Undefined:
                      if (!String.IsNullOrEmpty(file))
                        MessageBox.Show(file.Substring(path.Length) + "\n\nOperation not supported: " + currentOper.ToString());
                      break;
                  }
                  // The node is attached only when its parent has already been added to the tree.
                  // When the parent is not found, the node is dropped without a message.
                  lastOne = FindTreeNode(currentParent);
                  if (lastOne != null) {
                    if (operationNode != null) {
                      operationNode.Parameters = nParams;
                      operationNode.Name = currentName;
                      lastOne.Nodes.Add(operationNode, true);
                    }
                    else if (cutNode != null) {
                      cutNode.Parameters = nParams;
                      cutNode.Name = currentName;
                      lastOne.Nodes.Add(cutNode, true);
                    }
                    else if (round3DNode != null) {
                      round3DNode.Parameters = nParams;
                      round3DNode.Name = currentName;
                      lastOne.Nodes.Add(round3DNode, true);
                      // Parameters must be set and the node added before this line, because it
                      // reads Edges from the node. The parent must be an ElementNode, whose Ks
                      // selects the remapping. For example, with Ks 2, "1#4" becomes "5#2".
                      round3DNode.Parameters["Edges"].Value = convertEdges((lastOne as ElementNode).Ks.ValueUInt, round3DNode.Parameters["Edges"].StringValue);
                    }
                    else if (chamfer3DNode != null) {
                      chamfer3DNode.Parameters = nParams;
                      chamfer3DNode.Name = currentName;
                      lastOne.Nodes.Add(chamfer3DNode, true);
                      // The chamfer node remaps its Edges the same way as the rounding node, using
                      // the Ks of its parent.
                      chamfer3DNode.Parameters["Edges"].Value = convertEdges((lastOne as ElementNode).Ks.ValueUInt, chamfer3DNode.Parameters["Edges"].StringValue);
                    }
                  }
                }
              }
              else if (split[0] == "Mtype" || split[0] == "MT") {
                try {
                  // A raw value of 50 maps to ComplexTypes.Complex. Every other value is cast
                  // directly.
                  if (MtConvert.StrToInt(split[1]) == 50)
                    currentMType = ComplexTypes.Complex;  //Normal type complex
                  else
                    currentMType = (ComplexTypes)MtConvert.StrToInt(split[1]);
                }
                catch {
                  MessageBox.Show(file.Substring(path.Length) + "\n\nUknown Mtype at name " + currentName + ". Mtype " + split[1]);
                }
                if (currentNodeType == ConvertMts.NodeType.COMPLEX) {
                  // A complex record of operation type 2 builds no node. It only sets
                  // basicInfo.DrawHoles, and only when Dt was kept by ConvertParam, which drops Dt
                  // whenever the parameter text contains "Rwb".
                  if (currentOperationType == 2) {//operacija za luknjanje
                    if (basicInfo != null && nParams["Dt"] != null) {
                      basicInfo.DrawHoles = nParams["Dt"].ValueBool;
                    }
                  }
                  else {
                    // Operation type 1 picks the multiply variants. The Drawer Mtype then picks
                    // the drawer subclass in both branches.
                    if (currentOperationType == 1) {
                      //multiply complex
                      if (currentMType == ComplexTypes.Drawer)
                        complexNode = new DrawerMultiplyComplexNode(currentName);
                      else
                        complexNode = new MultiplyComplexNode(currentName);
                    }
                    else {
                      if (currentMType == ComplexTypes.Drawer)
                        complexNode = new DrawerComplexNode(currentName);
                      else
                        complexNode = new ComplexNode(currentName);
                    }
                    complexNode.Type = currentMType;
                    // The first parentless complex record becomes the tree root. A later
                    // parentless complex record replaces root again.
                    if (String.IsNullOrEmpty(currentParent)) { //RootNode
                      complexNode.Parameters = nParams;
                      complexNode.Name = currentName;
                      // File mode keeps the complex node itself as root, together with its
                      // operation-free parameters.
                      if (saveOnServer)
                        root = complexNode;
                      else {
                        // Lines mode builds a PositionNode from the parsed W, D and H values. It
                        // then copies the formula and the value of W, D, H and Info and moves over
                        // any child nodes the complex node already holds. This requires nParams to
                        // contain Info, which comes from the INFO key.
                        root = new PositionNode(complexNode.Name, complexNode.W.Value, complexNode.D.Value, complexNode.H.Value);
                        root.Parameters["W"].Formula = complexNode.Parameters["W"].Formula;
                        root.Parameters["W"].Value = complexNode.Parameters["W"].Value;
                        root.Parameters["D"].Formula = complexNode.Parameters["D"].Formula;
                        root.Parameters["D"].Value = complexNode.Parameters["D"].Value;
                        root.Parameters["H"].Formula = complexNode.Parameters["H"].Formula;
                        root.Parameters["H"].Value = complexNode.Parameters["H"].Value;

                        root.Parameters["Info"].Formula = complexNode.Parameters["Info"].Formula;
                        root.Parameters["Info"].Value = complexNode.Parameters["Info"].Value;
                        root.Nodes.AddRange(complexNode.Nodes);

                        // Reports the parsed overall size to the caller through basicInfo.
                        if (!saveOnServer && basicInfo != null) {
                          basicInfo.Width = complexNode.W.Value;
                          basicInfo.Depth = complexNode.D.Value;
                          basicInfo.Height = complexNode.H.Value;
                        }
                      }
                    }
                    else {
                      // For a nested complex, the operation is applied only here, so the top-level
                      // complex never receives currentComplexOper.
                      lastOne = FindTreeNode(currentParent);
                      if (lastOne != null) {
                        complexNode.Operation = currentComplexOper;
                        complexNode.Parameters = nParams;
                        complexNode.Name = currentName;
                        lastOne.Nodes.Add(complexNode, true);
                        // Under a PositionNode, references to the parent's own coordinates are
                        // removed. A formula that is exactly "[.X]" becomes empty, and "[.X]+18"
                        // becomes "0+18". Y and Z are handled the same way.
                        if (!saveOnServer && complexNode.Parent is PositionNode) {
                          if (complexNode.Parameters["X"].Formula == "[.X]")
                            complexNode.Parameters["X"].Formula = "";
                          else
                            complexNode.Parameters["X"].Formula = complexNode.Parameters["X"].Formula.Replace("[.X]", "0");
                          if (complexNode.Parameters["Y"].Formula == "[.Y]")
                            complexNode.Parameters["Y"].Formula = "";
                          else
                            complexNode.Parameters["Y"].Formula = complexNode.Parameters["Y"].Formula.Replace("[.Y]", "0");
                          if (complexNode.Parameters["Z"].Formula == "[.Z]")
                            complexNode.Parameters["Z"].Formula = "";
                          else
                            complexNode.Parameters["Z"].Formula = complexNode.Parameters["Z"].Formula.Replace("[.Z]", "0");
                        }
                        // When the grandparent is the PositionNode, every "[..Y]" in the D formula
                        // becomes "0", so "[..Y]-36" becomes "0-36".
                        if (!saveOnServer && complexNode.Parent != null && complexNode.Parent.Parent != null && complexNode.Parent.Parent is PositionNode)
                          complexNode.Parameters["D"].Formula = complexNode.Parameters["D"].Formula.Replace("[..Y]", "0");
                      }
                    }
                  }
                }
              }
              else if (split[0] == "Stype" || split[0] == "ST") {
                try {
                  // Stored only here. The element is built later, when the record's Etype line
                  // arrives.
                  currentSTypes = (ElementNodeTypes)MtConvert.StrToInt(split[1]);
                }
                catch {
                  MessageBox.Show(file.Substring(path.Length) + "\n\nUknown Stype at name " + currentName + ". Stype " + split[1]);
                }
              }
              else if (split[0] == "Kside" || split[0] == "KS") {
              }
              else if (split[0] == "Etype" || split[0] == "ET") {
                try {
                  // A raw value of 50 maps to ElementTypes.Other. Every other value is cast
                  // directly.
                  if (MtConvert.StrToInt(split[1]) == 50)
                    currentEType = ElementTypes.Other;  //Normal type element
                  else
                    currentEType = (ElementTypes)MtConvert.StrToInt(split[1]);
                }
                catch {
                  MessageBox.Show(file.Substring(path.Length) + "\n\nUknown Etype at name " + currentName + ". Etype " + split[1]);
                }

                // Picks the node class from the Stype stored earlier. Plain solids become
                // ElementNode subclasses, Macro becomes MacroNode, the *_HOLE members become hole
                // nodes, KOT_POZ becomes DimensionsNode and KOT becomes DimensionNode. EXCENT_HOLE
                // and MOZNIK_HOLE both build MTconnConnector.
                if (currentNodeType == ConvertMts.NodeType.SIMPLE) {
                  switch (currentSTypes) {
                    case ElementNodeTypes.Cuboid:
                      elementNode = new CuboidNode(currentName);
                      elementNode.Type = currentEType;
                      break;
                    case ElementNodeTypes.Prism:
                      elementNode = new PrismNode(currentName);
                      elementNode.Type = currentEType;
                      break;
                    case ElementNodeTypes.Cylinder:
                      elementNode = new CylinderNode(currentName);
                      elementNode.Type = currentEType;
                      break;
                    case ElementNodeTypes.Sweep:
                      elementNode = new SweepNode(currentName);
                      elementNode.Type = currentEType;
                      break;
                    case ElementNodeTypes.Macro:
                      macroNode = new MacroNode(currentName);
                      break;
                    case ElementNodeTypes.PANT_HOLE:
                      holeNode = new MTconnHinge();
                      break;
                    case ElementNodeTypes.HANDLE_HOLE:
                      holeNode = new MTHandle();
                      break;
                    case ElementNodeTypes.SILENCE_HOLE:
                      holeNode = new MTSilencer();
                      break;
                    case ElementNodeTypes.LEG_HOLE:
                      holeNode = new MTLeg();
                      break;
                    case ElementNodeTypes.LIFT_HOLE:
                      holeNode = new MTLift();
                      break;
                    case ElementNodeTypes.LOCK_HOLE:
                      holeNode = new MTLock();
                      break;
                    case ElementNodeTypes.NOT_HOLE:
                      holeNode = new MTInteriorHoles();
                      break;
                    case ElementNodeTypes.SHELF_HOLE:
                      holeNode = new MTShelveHoles();
                      break;
                    case ElementNodeTypes.FREE_HOLE:
                      holeNode = new MTFreeHoles();
                      break;
                    case ElementNodeTypes.KOT_POZ:
                      dimensionsNode = new DimensionsNode();
                      break;
                    case ElementNodeTypes.EXCENT_HOLE:
                      holeNode = new MTconnConnector();
                      break;
                    case ElementNodeTypes.MOZNIK_HOLE:
                      holeNode = new MTconnConnector();
                      break;
                    case ElementNodeTypes.SLIDE_HOLE:
                      holeNode = new MTSliding();
                      break;
                    case ElementNodeTypes.KOT:
                      dimensionNode = new DimensionNode();
                      break;
                    default:
                      if (!String.IsNullOrEmpty(file)) {
                        MessageBox.Show(file.Substring(path.Length) + "\n\nStype unknown: " + currentSTypes.ToString());
                      }
                      break;
                  }
                  // Hole nodes are handled in the else branch further down, so they are placed
                  // only when this lookup returns null, meaning an empty or unmatched Parent.
                  // Their target element comes from Fpth instead.
                  lastOne = FindTreeNode(currentParent);
                  if (lastOne != null) {
                    if (elementNode != null) {
                      if (!saveOnServer) {
                        // In lines mode the element takes the last Eid read. A value of 0 triggers
                        // a warning, but the element is still added.
                        elementNode.Eid = currentEid;
                        if (currentEid == 0)
                          MessageBox.Show("Warning: possible error on eid = 0! Element " + elementNode.Name);
                      }
                      // Adds the numeric element type as an ETyp parameter to the record's
                      // parameters before they are attached.
                      nParams.Add(new ParFloat("ETyp", true, true, "", ((int)currentEType).ToString()));
                      elementNode.Parameters = nParams;
                      elementNode.Name = currentName;
                      lastOne.Nodes.Add(elementNode, true);
                      // Applies the same [.X], [.Y] and [.Z] removal as for complex nodes, but
                      // only when the direct parent is the PositionNode.
                      if (!saveOnServer && lastOne is PositionNode) {
                        if (elementNode.Parameters["X"].Formula == "[.X]")
                          elementNode.Parameters["X"].Formula = "";
                        else
                          elementNode.Parameters["X"].Formula = elementNode.Parameters["X"].Formula.Replace("[.X]", "0");
                        if (elementNode.Parameters["Y"].Formula == "[.Y]")
                          elementNode.Parameters["Y"].Formula = "";
                        else
                          elementNode.Parameters["Y"].Formula = elementNode.Parameters["Y"].Formula.Replace("[.Y]", "0");
                        if (elementNode.Parameters["Z"].Formula == "[.Z]")
                          elementNode.Parameters["Z"].Formula = "";
                        else
                          elementNode.Parameters["Z"].Formula = elementNode.Parameters["Z"].Formula.Replace("[.Z]", "0");
                      }
                    }
                    else if (macroNode != null) {
                      // A macro takes the whole parameter set and gets the same coordinate rewrite
                      // as elements directly under the PositionNode.
                      macroNode.Parameters = nParams;
                      macroNode.Name = currentName;
                      lastOne.Nodes.Add(macroNode, true);
                      if (!saveOnServer && lastOne is PositionNode) {
                        if (macroNode.Parameters["X"].Formula == "[.X]")
                          macroNode.Parameters["X"].Formula = "";
                        else
                          macroNode.Parameters["X"].Formula = macroNode.Parameters["X"].Formula.Replace("[.X]", "0");
                        if (macroNode.Parameters["Y"].Formula == "[.Y]")
                          macroNode.Parameters["Y"].Formula = "";
                        else
                          macroNode.Parameters["Y"].Formula = macroNode.Parameters["Y"].Formula.Replace("[.Y]", "0");
                        if (macroNode.Parameters["Z"].Formula == "[.Z]")
                          macroNode.Parameters["Z"].Formula = "";
                        else
                          macroNode.Parameters["Z"].Formula = macroNode.Parameters["Z"].Formula.Replace("[.Z]", "0");
                      }
                    }
                    else if (dimensionsNode != null) {
                      // A DimensionsNode keeps its own parameter set and copies selected values
                      // into it under renamed keys: OfN goes to OfT, NH to FhT, DrSif to DrArt and
                      // DrNum to DrQty. OfD and FhD already come renamed from OfK and FS in
                      // ConvertParam. The node is added to root only in lines mode under a
                      // PositionNode parent.
                      dimensionsNode.Name = currentName;
                      if (!saveOnServer && lastOne is PositionNode) {
                        dimensionsNode.Parameters["OfD"].Value = nParams["OfD"].Value;
                        dimensionsNode.Parameters["FhD"].Value = nParams["FhD"].Value;
                        dimensionsNode.Parameters["OfT"].Value = nParams["OfN"].Value;
                        dimensionsNode.Parameters["FhT"].Value = nParams["NH"].Value;
                        dimensionsNode.Parameters["DrW"].Value = nParams["DrW"].Value;
                        dimensionsNode.Parameters["DrD"].Value = nParams["DrD"].Value;
                        dimensionsNode.Parameters["DrH"].Value = nParams["DrH"].Value;
                        dimensionsNode.Parameters["DrN"].Value = nParams["DrN"].Value;
                        dimensionsNode.Parameters["DrDe"].Value = nParams["DrDe"].Value;
                        dimensionsNode.Parameters["DrArt"].Value = nParams["DrSif"].Value;
                        dimensionsNode.Parameters["DrQty"].Value = nParams["DrNum"].Value;
                        root.Nodes.Add(dimensionsNode, false);
                      }
                    }
                    else if (dimensionNode != null) {
                      // A DimensionNode takes the whole parameter set and attaches to the parent
                      // that was found.
                      dimensionNode.Parameters = nParams;
                      dimensionNode.Name = currentName;
                      lastOne.Nodes.Add(dimensionNode, true);
                    }
                  }
                  else if (holeNode != null) {
                    //block za luknje
                    holeNode.Name = currentName;
                    // Each hole block resolves Fpth to the element that will own the hole. When
                    // that element is not found, the hole is not added at all.
                    if (holeNode is MTconnHinge) {
                      ElementNode node = GetElementNode(nParams["Fpth"].StringValue);
                      if (node != null) {
                        (holeNode as MTconnHinge).Parameters["Mat"].Value = MATERIALSUBST.CheckSubstituteMaterial(nParams["Mat"].StringValue);
                        // Asks the user once for a material through a lookup dialog. The choice is
                        // kept in the static montPl for every later hinge.
                        if (string.IsNullOrEmpty(montPl)) {
                          String s = LangSupp.MTpro.LoadString("Msg.SelectMaterialForAngleClamp", "Potrebno je izbrati material montažne ploščice za kotne spone!");
                          MessageBoxes.ShowInfo(s);
                          using (FormLookup frm = new FormLookup(LookupTypes.LookupMaterials)) {
                            // The lookup dialog is limited to materials matching this filter
                            // expression.
                            frm.Filter = "MAT_DRILL=" + 4;
                            if (frm.ShowDialog() == DialogResult.OK) {
                              montPl = frm.KeyValue;
                            }
                          }
                        }
                        (holeNode as MTconnHinge).Parameters["MatPl"].Value = montPl;
                        (holeNode as MTconnHinge).Parameters["Num"].Value = nParams["Num"].Value;
                        (holeNode as MTconnHinge).Parameters["Vof"].Value = nParams["Vof"].Value;
                        (holeNode as MTconnHinge).Parameters["OfT"].Value = nParams["Pot"].Value;
                        (holeNode as MTconnHinge).Parameters["OfB"].Value = nParams["Pob"].Value;
                        (holeNode as MTconnHinge).Parameters["HC"].Value = nParams["HC"].Value;
                        (holeNode as MTconnHinge).Parameters["LimStr"].Value = GetEid(nParams["Spth"].StringValue);
                        // The hole becomes a child of the element named by Fpth, not of the
                        // record's Parent.
                        node.Nodes.Add(holeNode, false);
                      }
                    }
                    else if (holeNode is MTHandle) {
                      // A handle copies its material, offsets, depth and sides one to one from the
                      // parsed parameters.
                      ElementNode node = GetElementNode(nParams["Fpth"].StringValue);
                      if (node != null) {
                        (holeNode as MTHandle).Parameters["Mat"].Value = MATERIALSUBST.CheckSubstituteMaterial(nParams["Mat"].StringValue);
                        (holeNode as MTHandle).Parameters["OfW"].Value = nParams["OfW"].Value;
                        (holeNode as MTHandle).Parameters["OfH"].Value = nParams["OfH"].Value;
                        (holeNode as MTHandle).Parameters["Dep"].Value = nParams["Dep"].Value;
                        (holeNode as MTHandle).Parameters["Sides"].Value = nParams["Sides"].Value;
                        (holeNode as MTHandle).Parameters["OMH"].Value = nParams["OMH"].Value;
                        (holeNode as MTHandle).Parameters["OfDP"].Value = nParams["OfDP"].Value;
                        node.Nodes.Add(holeNode, false);
                      }
                    }
                    else if (holeNode is MTSilencer) {
                      ElementNode node = GetElementNode(nParams["Fpth"].StringValue);
                      if (node != null) {
                        (holeNode as MTSilencer).Parameters["Mat"].Value = MATERIALSUBST.CheckSubstituteMaterial(nParams["Mat"].StringValue);
                        (holeNode as MTSilencer).Parameters["OfW"].Value = nParams["OfW"].Value;
                        (holeNode as MTSilencer).Parameters["OfH"].Value = nParams["OfH"].Value;
                        (holeNode as MTSilencer).Parameters["Sides"].Value = nParams["Sides"].Value;
                        node.Nodes.Add(holeNode, false);
                      }
                    }
                    else if (holeNode is MTLeg) {
                      // A leg gets Hig set to 0. The single OfW value goes to both OfWL and OfWR,
                      // and OfDe becomes OfDeB.
                      ElementNode node = GetElementNode(nParams["Fpth"].StringValue);
                      if (node != null) {
                        (holeNode as MTLeg).Parameters["Mat"].Value = MATERIALSUBST.CheckSubstituteMaterial(nParams["Mat"].StringValue);
                        (holeNode as MTLeg).Parameters["Hig"].Value = 0;
                        (holeNode as MTLeg).Parameters["OfWL"].Value = nParams["OfW"].Value;
                        (holeNode as MTLeg).Parameters["OfWR"].Value = nParams["OfW"].Value;
                        (holeNode as MTLeg).Parameters["OfDeF"].Value = nParams["OfDeF"].Value;
                        (holeNode as MTLeg).Parameters["OfDeB"].Value = nParams["OfDe"].Value;
                        (holeNode as MTLeg).Parameters["Sides"].Value = nParams["Sides"].Value;
                        node.Nodes.Add(holeNode, false);
                      }
                    }
                    else if (holeNode is MTLift) {
                      // A lift stores the Eids of the four elements named by the Lpth, Rpth, Upth
                      // and Dpth paths.
                      ElementNode node = GetElementNode(nParams["Fpth"].StringValue);
                      if (node != null) {
                        (holeNode as MTLift).Parameters["Mat"].Value = MATERIALSUBST.CheckSubstituteMaterial(nParams["Mat"].StringValue);
                        (holeNode as MTLift).Parameters["Sides"].Value = nParams["Sides"].Value;

                        (holeNode as MTLift).Parameters["LimL"].Value = GetEid(nParams["Lpth"].StringValue);
                        (holeNode as MTLift).Parameters["LimR"].Value = GetEid(nParams["Rpth"].StringValue);
                        (holeNode as MTLift).Parameters["LimT"].Value = GetEid(nParams["Upth"].StringValue);
                        (holeNode as MTLift).Parameters["LimB"].Value = GetEid(nParams["Dpth"].StringValue);
                        node.Nodes.Add(holeNode, false);
                      }
                    }
                    else if (holeNode is MTLock) {
                      // A lock copies its offsets and stores the same four limit Eids as a lift.
                      ElementNode node = GetElementNode(nParams["Fpth"].StringValue);
                      if (node != null) {
                        (holeNode as MTLock).Parameters["Mat"].Value = MATERIALSUBST.CheckSubstituteMaterial(nParams["Mat"].StringValue);
                        (holeNode as MTLock).Parameters["Sides"].Value = nParams["Sides"].Value;
                        (holeNode as MTLock).Parameters["OfW"].Value = nParams["OfW"].Value;
                        (holeNode as MTLock).Parameters["OfH"].Value = nParams["OfH"].Value;
                        (holeNode as MTLock).Parameters["OfBo"].Value = nParams["OfBo"].Value;
                        (holeNode as MTLock).Parameters["OfTo"].Value = nParams["OfTo"].Value;
                        (holeNode as MTLock).Parameters["LimL"].Value = GetEid(nParams["Lpth"].StringValue);
                        (holeNode as MTLock).Parameters["LimR"].Value = GetEid(nParams["Rpth"].StringValue);
                        (holeNode as MTLock).Parameters["LimT"].Value = GetEid(nParams["Upth"].StringValue);
                        (holeNode as MTLock).Parameters["LimB"].Value = GetEid(nParams["Dpth"].StringValue);
                        node.Nodes.Add(holeNode, false);
                      }
                    }
                    else if (holeNode is MTInteriorHoles) {
                      (holeNode as MTInteriorHoles).Parameters["Mat"].Value = MATERIALSUBST.CheckSubstituteMaterial(nParams["Mat"].StringValue);
                      (holeNode as MTInteriorHoles).Parameters["LimL"].Value = GetEid(nParams["Lpth"].StringValue);
                      (holeNode as MTInteriorHoles).Parameters["LimR"].Value = GetEid(nParams["Rpth"].StringValue);
                      (holeNode as MTInteriorHoles).Parameters["LimT"].Value = GetEid(nParams["Upth"].StringValue);
                      (holeNode as MTInteriorHoles).Parameters["LimB"].Value = GetEid(nParams["Dpth"].StringValue);
                      (holeNode as MTInteriorHoles).Parameters["LimBa"].Value = GetEid(nParams["Bpth"].StringValue);
                      (holeNode as MTInteriorHoles).Parameters["LimF"].Value = GetEid(nParams["Fpth"].StringValue);
                      // Interior holes are not attached to an element. They go under the Interiors
                      // common node of a PositionNode root, so in file mode this record is not
                      // added to the tree.
                      ComplexNode cNode = null;
                      PositionNode posNode = root as PositionNode;
                      if (posNode != null) {
                        cNode = posNode.AddCommonNode(CommonNodeNames.Interiors);
                      }

                      if (cNode != null) {
                        cNode.Nodes.Add(holeNode, false);
                      }
                    }
                    else if (holeNode is MTShelveHoles) {
                      (holeNode as MTShelveHoles).Parameters["OfFL"].Value = nParams["OfFL"].Value;
                      (holeNode as MTShelveHoles).Parameters["OfFR"].Value = nParams["OfFR"].Value;
                      (holeNode as MTShelveHoles).Parameters["OfBL"].Value = nParams["OfBL"].Value;
                      (holeNode as MTShelveHoles).Parameters["OfBR"].Value = nParams["OfBR"].Value;
                      (holeNode as MTShelveHoles).Parameters["OfU"].Value = nParams["OfU"].Value;
                      (holeNode as MTShelveHoles).Parameters["OfD"].Value = nParams["OfD"].Value;
                      (holeNode as MTShelveHoles).Parameters["Ras"].Value = nParams["Ras"].Value;
                      (holeNode as MTShelveHoles).Parameters["Dia"].Value = nParams["Dia"].Value;
                      (holeNode as MTShelveHoles).Parameters["Dep"].Value = nParams["Dep"].Value;
                      (holeNode as MTShelveHoles).Parameters["Mid"].Value = nParams["Mid"].Value;
                      (holeNode as MTShelveHoles).Parameters["Num"].Value = nParams["Num"].Value;
                      (holeNode as MTShelveHoles).Parameters["NumS"].Value = nParams["NumS"].Value;
                      (holeNode as MTShelveHoles).Parameters["OnSh"].Value = nParams["OnSh"].Value;
                      (holeNode as MTShelveHoles).Parameters["OfSh"].Value = nParams["OfSh"].Value;
                      (holeNode as MTShelveHoles).Parameters["DepSh"].Value = nParams["DepSh"].Value;
                      (holeNode as MTShelveHoles).Parameters["DiaSh"].Value = nParams["DiaSh"].Value;
                      (holeNode as MTShelveHoles).Parameters["ScO"].Value = nParams["ScO"].Value;
                      (holeNode as MTShelveHoles).Parameters["LimL"].Value = GetEid(nParams["Lpth"].StringValue);
                      (holeNode as MTShelveHoles).Parameters["LimR"].Value = GetEid(nParams["Rpth"].StringValue);
                      (holeNode as MTShelveHoles).Parameters["LimT"].Value = GetEid(nParams["Upth"].StringValue);
                      (holeNode as MTShelveHoles).Parameters["LimB"].Value = GetEid(nParams["Dpth"].StringValue);
                      (holeNode as MTShelveHoles).Parameters["LimBa"].Value = GetEid(nParams["Bpth"].StringValue);
                      (holeNode as MTShelveHoles).Parameters["LimSh"].Value = GetEid(nParams["Shelf"].StringValue);

                      // Shelf holes look for the same Interiors node, which serves as the fallback
                      // parent when no shelf element is found.
                      ComplexNode cNode = null;
                      PositionNode posNode = root as PositionNode;
                      if (posNode != null) {
                        cNode = posNode.AddCommonNode(CommonNodeNames.Interiors);
                      }

                      // In file mode, root is not a PositionNode, so no node is looked up.
                      var node = posNode == null ? null : posNode.GetNode((holeNode as MTShelveHoles).Parameters["LimSh"].ValueUInt) as ElementNode;
                      // When LimSh resolves to an element, the hole goes under that shelf element.
                      // Otherwise it goes under the Interiors node.
                      if (node == null) {
                        if (cNode != null) {
                          cNode.Nodes.Add(holeNode, false);
                        }
                      }
                      else {
                        node.Nodes.Add(holeNode, false);
                      }

                      // When no shelf was given, the limit areas found under the Interiors node
                      // are searched for the first one whose five side Eids all equal this hole's
                      // limits. LimSh then takes that area's shelf Eid, or 0. The hole has already
                      // been attached at this point, so this only changes the parameter.
                      if (cNode != null && (holeNode as MTShelveHoles).Parameters["LimSh"].ValueUInt == 0) {
                        Limits lim = new Limits(root);
                        lim.FindLimits(LimitTypes.LIM_NOT, cNode.FullPath + ".Dummy");
                        // WithShelves is asked to split by shelves only when the record has a
                        // positive NumS.
                        lim = lim.WithShelves(root, nParams["NumS"].ValueInt > 0);
                        foreach (Limit item in lim.Items) {
                          if (item.Left.Eid == (holeNode as MTShelveHoles).Parameters["LimL"].ValueUInt &&
                              item.Right.Eid == (holeNode as MTShelveHoles).Parameters["LimR"].ValueUInt &&
                              item.Bottom.Eid == (holeNode as MTShelveHoles).Parameters["LimB"].ValueUInt &&
                              item.Top.Eid == (holeNode as MTShelveHoles).Parameters["LimT"].ValueUInt &&
                              item.Back.Eid == (holeNode as MTShelveHoles).Parameters["LimBa"].ValueUInt) {
                            (holeNode as MTShelveHoles).Parameters["LimSh"].Value = item.Shelf == null ? 0 : item.Shelf.Eid;
                            break;
                          }
                        }
                      }
                    }
                    else if (holeNode is MTFreeHoles) {
                      // Free holes convert their side code and axes to the target element's
                      // orientation before they copy their parameters.
                      ElementNode node = GetElementNode(nParams["Fpth"].StringValue);
                      if (node != null) {
                        int side = nParams["SideH"].ValueInt;
                        // Remaps SideH as 1→0, 2→4, 3→5, 4→2, 5→3 and 6→1. Any other value passes
                        // through unchanged.
                        switch (side) {
                          case 1:
                            side = 0;
                            break;
                          case 2:
                            side = 4;
                            break;
                          case 3:
                            side = 5;
                            break;
                          case 4:
                            side = 2;
                            break;
                          case 5:
                            side = 3;
                            break;
                          case 6:
                            side = 1;
                            break;
                        }
                        // Each value is read separately from OfX, OfY, OfZ and RazX, RazY, RazZ.
                        // The switch below may overwrite some of them depending on the target
                        // element's Ks.
                        double offX = System.Convert.ToDouble(nParams["OfX"].Value);
                        double offY = System.Convert.ToDouble(nParams["OfY"].Value);
                        double offZ = System.Convert.ToDouble(nParams["OfZ"].Value);
                        double razX = System.Convert.ToDouble(nParams["RazX"].Value);
                        double razY = System.Convert.ToDouble(nParams["RazY"].Value);
                        double razZ = System.Convert.ToDouble(nParams["RazZ"].Value);
                        // Ks 2 swaps Y and Z, Ks 3 swaps X and Z, and Ks 6 swaps X and Y. Ks 4
                        // sets X from Z and Y from X, and Ks 5 sets X from Y and Z from X. For
                        // example, OfX=10, OfY=20 and OfZ=30 with Ks 4 give OfL=30, OfW=10 and
                        // OfT=30.
                        switch (node.Ks.ValueInt) {
                          case 2:
                            offY = System.Convert.ToDouble(nParams["OfZ"].Value);
                            offZ = System.Convert.ToDouble(nParams["OfY"].Value);
                            razY = System.Convert.ToDouble(nParams["RazZ"].Value);
                            razZ = System.Convert.ToDouble(nParams["RazY"].Value);
                            break;
                          case 3:
                            offX = System.Convert.ToDouble(nParams["OfZ"].Value);
                            offZ = System.Convert.ToDouble(nParams["OfX"].Value);
                            razX = System.Convert.ToDouble(nParams["RazZ"].Value);
                            razZ = System.Convert.ToDouble(nParams["RazX"].Value);
                            break;
                          case 4:
                            offX = System.Convert.ToDouble(nParams["OfZ"].Value);
                            offY = System.Convert.ToDouble(nParams["OfX"].Value);
                            razX = System.Convert.ToDouble(nParams["RazZ"].Value);
                            razY = System.Convert.ToDouble(nParams["RazX"].Value);
                            break;
                          case 5:
                            offX = System.Convert.ToDouble(nParams["OfY"].Value);
                            offZ = System.Convert.ToDouble(nParams["OfX"].Value);
                            razX = System.Convert.ToDouble(nParams["RazY"].Value);
                            razZ = System.Convert.ToDouble(nParams["RazX"].Value);
                            break;
                          case 6:
                            offX = System.Convert.ToDouble(nParams["OfY"].Value);
                            offY = System.Convert.ToDouble(nParams["OfX"].Value);
                            razX = System.Convert.ToDouble(nParams["RazY"].Value);
                            razY = System.Convert.ToDouble(nParams["RazX"].Value);
                            break;
                        }
                        (holeNode as MTFreeHoles).Parameters["Act"].Value = nParams["Act"].Value;
                        (holeNode as MTFreeHoles).Parameters["Act"].Formula = nParams["Act"].Formula.Replace("[...", "[..");
                        (holeNode as MTFreeHoles).Parameters["Side"].Value = side;
                        string posH = nParams["PosH"].StringValue;
                        // For the remapped side 1 (SideH 6), the PosH digits 0, 3 and 6 become 2,
                        // 5 and 8, so "036" becomes "258". No replaced digit is turned into a
                        // later search digit, so the order of the three replacements does not
                        // matter.
                        if (side == 1) {
                          posH = posH.Replace("0", "2");
                          posH = posH.Replace("3", "5");
                          posH = posH.Replace("6", "8");
                        }
                        (holeNode as MTFreeHoles).Parameters["PosH"].Value = posH;
                        (holeNode as MTFreeHoles).Parameters["OfL"].Value = offX;
                        (holeNode as MTFreeHoles).Parameters["OfW"].Value = offY;
                        (holeNode as MTFreeHoles).Parameters["OfT"].Value = offZ;
                        (holeNode as MTFreeHoles).Parameters["DistL"].Value = razX;
                        (holeNode as MTFreeHoles).Parameters["DistW"].Value = razY;
                        (holeNode as MTFreeHoles).Parameters["DistT"].Value = razZ;
                        (holeNode as MTFreeHoles).Parameters["Dia"].Value = nParams["Dia"].Value;
                        (holeNode as MTFreeHoles).Parameters["Dep"].Value = nParams["Dep"].Value;
                        (holeNode as MTFreeHoles).Parameters["Dia2"].Value = nParams["DiaB"].Value;
                        (holeNode as MTFreeHoles).Parameters["Dep2"].Value = nParams["DepB"].Value;
                        (holeNode as MTFreeHoles).Parameters["Qty"].Value = nParams["Num"].Value;
                        node.Nodes.Add(holeNode, false);
                      }
                    }
                    else if (holeNode is MTconnConnector) {
                      // A connector copies its optional keys only when present. Raz takes RazM
                      // when present and otherwise RazE. LimEl2 is the Eid resolved from Spth.
                      ElementNode node = GetElementNode(nParams["Fpth"].StringValue);
                      if (node != null) {
                        (holeNode as MTconnConnector).Parameters["Mat"].Value = MATERIALSUBST.CheckSubstituteMaterial(nParams["Mat"].StringValue);
                        (holeNode as MTconnConnector).Parameters["Num"].Value = nParams["Num"].Value;
                        (holeNode as MTconnConnector).Parameters["OfF"].Value = nParams["OfF"].Value;
                        (holeNode as MTconnConnector).Parameters["OfB"].Value = nParams["OfB"].Value;
                       
                        if (nParams["Ras"] != null)
                          (holeNode as MTconnConnector).Parameters["Ras"].Value = nParams["Ras"].Value;
                        if (nParams["Mid"] != null)
                          (holeNode as MTconnConnector).Parameters["Mid"].Value = nParams["Mid"].Value;
                        if (nParams["NRas"] != null)
                          (holeNode as MTconnConnector).Parameters["NRas"].Value = nParams["NRas"].Value;
                        if (nParams["AddR"] != null)
                          (holeNode as MTconnConnector).Parameters["AddR"].Value = nParams["AddR"].Value;
                        if (nParams["AddO"] != null)
                          (holeNode as MTconnConnector).Parameters["AddO"].Value = nParams["AddO"].Value;
                        if (nParams["AddF"] != null)
                          (holeNode as MTconnConnector).Parameters["AddF"].Value = nParams["AddF"].Value;
                        if (nParams["AddB"] != null)
                          (holeNode as MTconnConnector).Parameters["AddB"].Value = nParams["AddB"].Value;
                        if (nParams["RazM"] != null)
                          (holeNode as MTconnConnector).Parameters["Raz"].Value = nParams["RazM"].Value;
                        else if (nParams["RazE"] != null)
                          (holeNode as MTconnConnector).Parameters["Raz"].Value = nParams["RazE"].Value;
                        (holeNode as MTconnConnector).Parameters["HC"].Value = nParams["HC"].Value;
                        if (nParams["OfTh"] != null)
                          (holeNode as MTconnConnector).Parameters["OfTh"].Value = nParams["OfTh"].Value;
                        (holeNode as MTconnConnector).Parameters["Mir"].Value = nParams["Mir"].Value;
                        (holeNode as MTconnConnector).Parameters["Rev"].Value = nParams["Rev"].Value;
                        (holeNode as MTconnConnector).Parameters["LimEl2"].Value = GetEid(nParams["Spth"].StringValue);
                        node.Nodes.Add(holeNode, false);
                      }
                    }
                    else if (holeNode is MTSliding) {
                      // Fpth can list several paths separated by ";". The first path names the
                      // owning element, and every path is turned into an Eid for LimFSL. For
                      // example, "p;q" with q unresolved gives "12;0" when p has Eid 12.
                      string[] paths = nParams["Fpth"].StringValue.Split(';');
                      if (paths != null) {
                        ElementNode node = GetElementNode(paths[0]);
                        if (node != null) {
                          (holeNode as MTSliding).Parameters["Mat"].Value = MATERIALSUBST.CheckSubstituteMaterial(nParams["Mat"].StringValue);
                          (holeNode as MTSliding).Parameters["LimT"].Value = GetEid(nParams["Upth"].StringValue);
                          (holeNode as MTSliding).Parameters["LimB"].Value = GetEid(nParams["Dpth"].StringValue);
                          String lfsl = "";
                          foreach (var item in paths) {
                            uint eid = GetEid(item);
                            if (lfsl != "")
                              lfsl += ";";
                            lfsl += eid.ToString();
                          }
                          (holeNode as MTSliding).Parameters["LimFSL"].Value = lfsl;
                          node.Nodes.Add(holeNode, false);
                        }
                      }
                    }

                  }
                }
              }
              else if (split[0] == "LEID") {
                // LEID is applied only at top level. In file mode root is not a PositionNode, so
                // the key is ignored there.
                if (String.IsNullOrEmpty(currentParent) && root is PositionNode)
                  (root as PositionNode).LastEid = (uint)MtConvert.StrToInt(split[1]);
              }
              else if (split[0] == "Eid") {
                // The value is cast to uint and waits in currentEid for the next element built in
                // lines mode.
                currentEid = (uint)MtConvert.StrToInt(split[1]);
              }

              else if (split[0] == "EidM") {
                // The value is parsed but not stored.
                MtConvert.StrToInt(split[1]);
              }
              else {
                // Unrecognised keys only produce a message in file mode. The rest of the line is
                // ignored.
                if (!String.IsNullOrEmpty(file)) {
                  MessageBox.Show(file.Substring(path.Length) + "\n\nUnknown key: " + split[0] + " in section " + currentSection);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns null for an empty parent, which callers read as "top level or not found". One
    /// leading dot is removed before the root's Name is compared. The rest of the tree is compared
    /// by FullPath through ScanTree.
    /// </summary>
    private NodeObject FindTreeNode(String currenParent) {
      if (String.IsNullOrEmpty(currenParent))
        return null;
      if (currenParent.StartsWith(".")) {
        currenParent = currenParent.Remove(0, 1);
      }
      if (root.Name == currenParent)
        return root;
      return ScanTree(root, currenParent);
    }

    /// <summary>
    /// Searches depth first in child order and returns the first node whose FullPath matches, or
    /// null when no node in the subtree matches.
    /// </summary>
    private NodeObject ScanTree(NodeObject node, String currenParent) {
      foreach (NodeObject subNode in node.Nodes) {
        if (subNode.FullPath == currenParent)
          return subNode;
        else {
          NodeObject found = ScanTree(subNode, currenParent);
          if (found != null)
            return found;
        }
      }
      return null;
    }

    /// <summary>
    /// Parses a "|"-separated list of key=value=formula entries into typed parameters. Any extra
    /// "=" signs are joined back into the formula, so "W=600=[..W]-2" gives value 600 and formula
    /// "[..W]-2". Each entry needs at least two "=" signs.
    /// </summary>
    private NodesParameters ConvertParam(String param, NodeType type, ElemConvert elemConvert, string parent) {
      NodesParameters nParams = new NodesParameters();

      foreach (String p in param.Split('|')) {
        String[] split = p.Split('=');
        if (split.Length > 3) {
          for (int i = 3; i < split.Length; i++)
            split[2] = split[2] + "=" + split[i];
        }
        String pKey = split[0];
        String pKeyValue = split[1];
        String pKeyFormula = split[2];

        // Rewrites Tx], Ty] and Tz] references to X], Y] and Z], to match the Tx, Ty and Tz keys
        // that are stored as X, Y and Z below.
        pKeyFormula = pKeyFormula.Replace("Tx]", "X]");
        pKeyFormula = pKeyFormula.Replace("Ty]", "Y]");
        pKeyFormula = pKeyFormula.Replace("Tz]", "Z]");
        // When the formula contains IF, IFELSE, FRRAD, MAX, MIN or VAL, matched
        // case-insensitively, every comma in the whole formula becomes a semicolon, so
        // "IF(a>0,1,2)" becomes "IF(a>0;1;2)".
        pKeyFormula = pKeyFormula.Replace("IF (", "IF(");
        if (pKeyFormula.ToUpper().IndexOf("IF(") >= 0 ||pKeyFormula.ToUpper().IndexOf("IFELSE(") >= 0 || pKeyFormula.ToUpper().IndexOf("FRRAD(") >= 0 || pKeyFormula.ToUpper().IndexOf("MAX(") >= 0 || pKeyFormula.ToUpper().IndexOf("MIN(") >= 0 || pKeyFormula.ToUpper().IndexOf("VAL(") >= 0)
          pKeyFormula = pKeyFormula.Replace(",", ";");
        // Brings .INFO] references in line with the Info parameter name used below.
        if (pKeyFormula.IndexOf(".INFO]") >= 0)
          pKeyFormula = pKeyFormula.Replace(".INFO]", ".Info]");
        // Puts round brackets around each NEG[...] and ABS[...] reference through the helpers at
        // the end of the class.
        if (pKeyFormula.IndexOf("NEG[") >= 0)
          pKeyFormula = ProcessNegFault(pKeyFormula);

        if (pKeyFormula.IndexOf("ABS[") >= 0)
          pKeyFormula = ProcessAbsFault(pKeyFormula);

        // Each known key maps to a typed parameter. The second argument of ParFloat is the one the
        // user-table branch at the end fills from AllowNeg. Keys such as KsProf, MirXY, Db, Add,
        // Mt, Cy3D, Rig and KEC are dropped with continue.
        if (pKey == "Act") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Tx") {
          // The translation keys Tx, Tx1, Tx2, Ty and so on are stored under the names X, X1, X2,
          // Y and so on.
          nParams.Add(new ParFloat("X", true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Tx1") {
          nParams.Add(new ParFloat("X1", true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Tx2") {
          nParams.Add(new ParFloat("X2", true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Ty") {
          nParams.Add(new ParFloat("Y", true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Ty1") {
          nParams.Add(new ParFloat("Y1", true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Ty2") {
          nParams.Add(new ParFloat("Y2", true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Tz") {
          nParams.Add(new ParFloat("Z", true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Rx") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Ry") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Rz") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "KsProf") {
          continue;
        }
        else if (pKey == "Ks") {
          // A Ks of "0" in either the formula or the value is stored as "1", so convertEdges and
          // the free-hole axis switch never see 0.
          pKeyFormula = (pKeyFormula == "0") ? "1" : pKeyFormula;
          pKeyValue = (pKeyValue == "0") ? "1" : pKeyValue;
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "W") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "D") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "H") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "MirXY") {
          continue;
        }
        else if (pKey == "L") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "W") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "T") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "INFO") {
          // For a top-level record the Info formula is cleared, keeping only its value. It is
          // stored as "Info" rather than "INFO".
          if (String.IsNullOrEmpty(parent))
            pKeyFormula = "";
          nParams.Add(new ParString("Info", true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Ref") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "ELEM") {
          // The key is renamed to Elem in the formula and in the parameter name. The value goes
          // through ELEMENTSUBST.CheckSubstituteElement first.
          pKeyFormula = pKeyFormula.Replace("ELEM", "Elem");
          pKeyValue = ELEMENTSUBST.CheckSubstituteElement(pKeyValue);
          nParams.Add(new ParString("Elem", true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "MAT") {
          // MAT references in the formula and the parameter name become Mat. The value is stored
          // unchanged.
          pKeyFormula = pKeyFormula.Replace("MAT", "Mat");
          nParams.Add(new ParString("Mat", true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Db") {
          continue;
        }
        else if (pKey == "Rwb") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "RotX") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "RotY") {
          // Negates RotY. A value of "-30" becomes "30", and a formula "-a" loses its sign while
          // any other formula becomes "-(...)".
          if (pKeyValue.StartsWith("-")) {
            pKeyValue = pKeyValue.Substring(1);
            if (pKeyFormula.StartsWith("-"))
              pKeyFormula = pKeyFormula.Substring(1);
            else if (!String.IsNullOrEmpty(pKeyFormula))
              pKeyFormula = "-(" + pKeyFormula + ")";
          }
          else {
            // For a positive value, "30" becomes "-30". A numeric formula gets a plain minus sign,
            // and a formula that does not parse becomes "-(...)", using float.MaxValue to detect a
            // failed parse.
            pKeyValue = "-" + pKeyValue;
            if (!String.IsNullOrEmpty(pKeyFormula)) {
              if (MtConvert.StrToFloatDef(pKeyFormula, float.MaxValue) == float.MaxValue)
                pKeyFormula = "-(" + pKeyFormula + ")";
              else
                pKeyFormula = "-" + pKeyFormula;
            }
          }
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "RotZ") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OffX") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OffY") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OffZ") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Side") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OnRot") {
          // The formula "0" becomes "1", and the value is forced to "1" whatever was read.
          if (!String.IsNullOrEmpty(pKeyFormula) && pKeyFormula == "0")
            pKeyFormula = "1";
          pKeyValue = "1";
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Add") {
          continue;
        }
        else if (pKey == "Xn") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Yn") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Zn") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Xof") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Yof") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Zof") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Sep") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "MatV") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Dt") {
          // Dt is kept only when the whole parameter text has no "Rwb" anywhere in it, not just no
          // Rwb key.
          if (!param.Contains("Rwb")) {
            nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
          }
        }
        else if (pKey == "Mt") {
          continue;
        }
        else if (pKey == "Cy3D") {
          continue;
        }
        else if (pKey == "Edges") {
          // Edges is kept as an enum parameter. The rounding and chamfer nodes later rewrite it
          // through convertEdges.
          nParams.Add(new ParEnum(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Rad") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Off1") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Off2") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Ppt") {
          nParams.Add(new ParPpt(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "PptProf") {
          nParams.Add(new ParPpt(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Rig") {
          continue;
        }
        else if (pKey == "Mir") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Mid") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "MPath") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Dia") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Dep") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Num") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "NumS") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Vof") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Vof") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Sof") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Pob") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Pot") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Sh") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "HC") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Fpth") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Spth") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Lpth") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Rpth") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Upth") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Dpth") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Bpth") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Mpth") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Shelf") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfW") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfH") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Sides") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfDP") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OMH") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfDe") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfDeF") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfBo") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfTo") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Large") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "FromB") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfFL") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfFR") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfBL") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfBR") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfU") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfD") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Ras") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OnSh") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DiaSh") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DepSh") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfSh") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "ScO") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DiaB") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DepB") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfX") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfY") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfZ") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "RazX") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "RazY") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "RazZ") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "PosH") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "SideH") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfK") {
          // OfK is stored as OfD, which the DimensionsNode copy and the shelf holes read under
          // that name.
          nParams.Add(new ParFloat("OfD", true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfN") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DrW") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DrD") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DrH") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DrN") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DrDe") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DrSif") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "DrNum") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "FS") {
          // FS is stored as FhD for the DimensionsNode copy.
          nParams.Add(new ParFloat("FhD", false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "NH") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Pref") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Post") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "KEC") {
          continue;
        }
        else if (pKey == "Grp") {
          // A group of "-1" is replaced by the value of AlsaZo.Megacad.Call.InvalidAttribute(),
          // written as a string.
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue == "-1" ? AlsaZo.Megacad.Call.InvalidAttribute().ToString() : pKeyValue));
        }
        else if (pKey == "AddB") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "AddF") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "AddR") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfF") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfB") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "NRas") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "AddO") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "RazM") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfTh") {
          nParams.Add(new ParFloat(pKey, true, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "Rev") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "RazE") {
          nParams.Add(new ParString(pKey, true, pKeyFormula, pKeyValue));
        }
        //odpiranje volumnov
        else if (pKey == "OfFM") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }
        else if (pKey == "OfLM") {
          nParams.Add(new ParFloat(pKey, false, true, pKeyFormula, pKeyValue));
        }

        else {
          // Any other key is looked up in the global user parameter table. Only float and string
          // entries are rebuilt, with AllowNeg and Description taken from the table and the second
          // flag set to false. Keys that are missing from the table, or that have another
          // parameter type, are dropped.
          Parameter par = Global.MTproUserParamTable[pKey];
          if (par == null) {
            if (!String.IsNullOrEmpty(file)) {
              MessageBox.Show(file.Substring(path.Length) + "\n\nParameter " + pKey + " not found in UserParameterTable!");
            }
          }
          else if (par is ParFloat)
            nParams.Add(new ParFloat(pKey, par.AllowNeg, false, pKeyFormula, pKeyValue, par.Description));
          else if (par is ParString)
            nParams.Add(new ParString(pKey, false, pKeyFormula, pKeyValue, par.Description));
        }
      }
      // Keys appear in the order they were read. A repeated key is added once for each time it
      // occurs.
      return nParams;
    }

    //prestavi tocke na 4. planu
    private String convertEdges(UInt32 ks, String edges) {
      // Remaps "#"-separated edge numbers 1 to 12 by the parent's Ks. Ks 1 returns the text
      // unchanged, and so does any Ks above 6 or any entry outside 1 to 12.
      if (ks == 1) return edges;
      String[] e = edges.Split('#');
      for (int i = 0;i < e.Length;i++) {
        if (ks == 2) {
          // The else-if chain replaces each entry at most once, so an output such as 5 is not
          // remapped again within the same entry. With Ks 2, "1#8" becomes "5#1".
          if (e[i] == "1") { e[i] = "5"; } else if (e[i] == "2") { e[i] = "10"; } else if (e[i] == "3") { e[i] = "6"; } else if (e[i] == "4") { e[i] = "2"; } else if (e[i] == "5") { e[i] = "9"; } else if (e[i] == "6") { e[i] = "11"; } else if (e[i] == "7") { e[i] = "3"; } else if (e[i] == "8") { e[i] = "1"; } else if (e[i] == "9") { e[i] = "8"; } else if (e[i] == "10") { e[i] = "12"; } else if (e[i] == "11") { e[i] = "7"; } else if (e[i] == "12") { e[i] = "4"; }
        } else if (ks == 3) {
          // Ks 3 rotates each group of four forward: 1→2→3→4→1, 5→8 likewise and 9→12 likewise.
          // For example, "1#4#12" becomes "2#1#9".
          if (e[i] == "1") { e[i] = "2"; } else if (e[i] == "2") { e[i] = "3"; } else if (e[i] == "3") { e[i] = "4"; } else if (e[i] == "4") { e[i] = "1"; } else if (e[i] == "5") { e[i] = "6"; } else if (e[i] == "6") { e[i] = "7"; } else if (e[i] == "7") { e[i] = "8"; } else if (e[i] == "8") { e[i] = "5"; } else if (e[i] == "9") { e[i] = "10"; } else if (e[i] == "10") { e[i] = "11"; } else if (e[i] == "11") { e[i] = "12"; } else if (e[i] == "12") { e[i] = "9"; }
        } else if (ks == 4) {
          // Ks 4 uses its own one-to-one table over 1 to 12. For example, "1#7" becomes "10#1".
          if (e[i] == "1") { e[i] = "10"; } else if (e[i] == "2") { e[i] = "6"; } else if (e[i] == "3") { e[i] = "2"; } else if (e[i] == "4") { e[i] = "5"; } else if (e[i] == "5") { e[i] = "11"; } else if (e[i] == "6") { e[i] = "3"; } else if (e[i] == "7") { e[i] = "1"; } else if (e[i] == "8") { e[i] = "9"; } else if (e[i] == "9") { e[i] = "12"; } else if (e[i] == "10") { e[i] = "7"; } else if (e[i] == "11") { e[i] = "4"; } else if (e[i] == "12") { e[i] = "8"; }
        } else if (ks == 5) {
          // Ks 5 uses another one-to-one table. For example, "4#8" becomes "1#4".
          if (e[i] == "1") { e[i] = "8"; } else if (e[i] == "2") { e[i] = "9"; } else if (e[i] == "3") { e[i] = "5"; } else if (e[i] == "4") { e[i] = "1"; } else if (e[i] == "5") { e[i] = "12"; } else if (e[i] == "6") { e[i] = "10"; } else if (e[i] == "7") { e[i] = "2"; } else if (e[i] == "8") { e[i] = "4"; } else if (e[i] == "9") { e[i] = "7"; } else if (e[i] == "10") { e[i] = "11"; } else if (e[i] == "11") { e[i] = "6"; } else if (e[i] == "12") { e[i] = "3"; }
        } else if (ks == 6) {
          // Ks 6 uses another one-to-one table. For example, "3#6" becomes "1#2".
          if (e[i] == "1") { e[i] = "9"; } else if (e[i] == "2") { e[i] = "5"; } else if (e[i] == "3") { e[i] = "1"; } else if (e[i] == "4") { e[i] = "8"; } else if (e[i] == "5") { e[i] = "10"; } else if (e[i] == "6") { e[i] = "2"; } else if (e[i] == "7") { e[i] = "4"; } else if (e[i] == "8") { e[i] = "12"; } else if (e[i] == "9") { e[i] = "11"; } else if (e[i] == "10") { e[i] = "6"; } else if (e[i] == "11") { e[i] = "3"; } else if (e[i] == "12") { e[i] = "7"; }
        }
      }
      // Unchanged entries, including empty ones, are kept in their original positions.
      return String.Join("#", e);
    }

    /// <summary>
    /// Turns each NEG[x] into NEG([x]). Inserting "(" right after NEG means a processed occurrence
    /// no longer matches "NEG[", so the loop moves on to the next one. For example, "NEG[a]+NEG[b]"
    /// becomes "NEG([a])+NEG([b])".
    /// </summary>
    private string ProcessNegFault(string formula) {
      int i = formula.IndexOf("NEG[");
      while (i >= 0) {
        formula = formula.Insert(i + 3, "(");
        // The closing bracket goes right after the first "]" at or after the match, so a nested
        // bracket closes at the inner "]".
        int ix = formula.IndexOf("]", i);
        formula = formula.Insert(ix + 1, ")");
        i = formula.IndexOf("NEG[");
      }
      return formula;
    }
    /// <summary>
    /// Applies the same wrapping to ABS[...] that ProcessNegFault applies to NEG[...].
    /// </summary>
    private string ProcessAbsFault(string formula) {
      int i = formula.IndexOf("ABS[");
      while (i >= 0) {
        formula = formula.Insert(i + 3, "(");
        int ix = formula.IndexOf("]", i);
        formula = formula.Insert(ix + 1, ")");
        i = formula.IndexOf("ABS[");
      }
      return formula;
    }
    /// <summary>
    /// Lets the user pick one .mts file and converts it in file mode. The message prefix is "", so
    /// any message shows the full file path.
    /// </summary>
    public static void ConvertMtsFile() {
      using (var Dialog = new OpenFileDialog()) {
        Dialog.InitialDirectory = Global.Params.MtsxPath;
        Dialog.Filter = "Mts files (*.mts)|*.mts";
        Dialog.FilterIndex = 1;
        Dialog.RestoreDirectory = true;
        // The constructor converts the file and writes the .mtsx file. The instance itself is not
        // kept.
        if (Dialog.ShowDialog() == DialogResult.OK && File.Exists(Dialog.FileName)) {
          new ConvertMts(Dialog.FileName, "");
        }
      }
    }

    /// <summary>
    /// Converts every file under a chosen folder, either only at the top level or recursively. Each
    /// file gets its own .mtsx file beside it.
    /// </summary>
    public static void ConvertMtsFolder(bool topOnly) {
      SearchOption opt;
      if (topOnly)
        opt = SearchOption.TopDirectoryOnly;
      else
        opt = SearchOption.AllDirectories;

      FolderBrowserDialog browser = new FolderBrowserDialog();
      string path = Global.Params.MtsxPath;
      browser.SelectedPath = path;
      if (browser.ShowDialog() == DialogResult.OK) {
        path = browser.SelectedPath;
        // Keeps any file whose lowercase name ends with "mts", whether or not the name has a dot
        // before it.
        List<string> files = (from file in Directory.GetFiles(path, "*.*", opt)
                              where file.ToLower().EndsWith("mts")
                              select file).ToList();
        // Sorted with the default string comparer, so the files are converted in that order. The
        // shared montPl prompt therefore appears while the first hinge record is converted.
        files.Sort();
        foreach (String file in files) {
          // The chosen folder is passed as the prefix, so messages show the file path relative to
          // it.
          new ConvertMts(file, path);
        }
      }
    }

    /// <summary>
    /// Always searches all subdirectories.
    /// </summary>
    public static void ConvertMtsFolders() {
      ConvertMtsFolder(false);
    }
  }
}
