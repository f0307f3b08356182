/*
 * Applies one of several parametric form changes to a macro's node tree, chosen by a ButtonSpecial
 * value and, for Var4, Var8 and Var9, by a sub-variant enum. Process looks up the option object
 * for the chosen form through GetOptions, stops when there is none, and otherwise hands the
 * options and a dispatching callback to UndoNode.RecordChangesSpecialForms. Apply takes the other
 * path: it locates a stored special-form node and replays the option object it receives through
 * the matching Process method. Both paths then redraw and update the save count. Every Process
 * method reads the mac and settings fields, so these must be set before any of them runs.
 */
namespace MTpro
{
    using ElvoRix.MTpro;
    using AlsaZo;
    using MelbeMex;
    using VelraLin;
    using System;
    using System.Linq;

    public partial class SpecialForms
    {
        /// <summary>
        /// Macro whose NodeData is the tree being edited. The constructor sets it on the Process
        /// path, and ApplyInternal sets it on the replay path.
        /// </summary>
        private MTproMacro mac;
        /// <summary>
        /// Chooses which Process method runs. var4, var8 and var9 are read only when this is Var4,
        /// Var8 or Var9 respectively.
        /// </summary>
        private ButtonSpecial formType;
        private ButtonVar4 var4;
        private ButtonVar9 var9;
        private ButtonVar8 var8;
        /// <summary>
        /// Holds one option object per form; each Process method reads only the property that
        /// matches its own form.
        /// </summary>
        private SettingsSpecialForms settings;
        /// <summary>
        /// Assigned only in ApplyInternal from UndoNode.Locate. Inside Process, the callback
        /// parameter of the same name shadows this field, so there the Var4 methods receive the
        /// node passed by the recorder.
        /// </summary>
        private UndoNode specialForm;

        /// <summary>
        /// Used by Apply; every field stays unset until ApplyInternal fills in specialForm, mac and
        /// settings.
        /// </summary>
        public SpecialForms()
        {
        }

        /// <summary>
        /// Used for the Process path; specialForm is not set here, because Process passes the
        /// recorder's node to the Var4 methods instead.
        /// </summary>
        public SpecialForms(MTproMacro mac, ButtonSpecial type, SettingsSpecialForms settings, ButtonVar4 var4, ButtonVar9 var9, ButtonVar8 var8)
        {
            this.mac = mac;
            formType = type;
            this.settings = settings;
            this.var4 = var4;
            this.var9 = var9;
            this.var8 = var8;
        }

        public void Process()
        {
            // A null result happens for Var4d, the VarZ forms and any sub-variant not listed in
            // GetOptions. In that case nothing is recorded, redrawn or counted.
            object opt = GetOptions(formType);
            if (opt == null)
            {
                return;
            }
            var data = mac.NodeData;
            // The callback always returns true. Var4d never reaches its empty case here, because
            // GetOptions already returned null for it.
            UndoNode.RecordChangesSpecialForms(data, opt, specialForm =>
            {
                switch (formType)
                {
                    case ButtonSpecial.Var1:
                        ProcessVar1();
                        break;
                    case ButtonSpecial.Var2:
                        ProcessVar2();
                        break;
                    case ButtonSpecial.Var3:
                        ProcessVar3();
                        break;
                    case ButtonSpecial.Var4:
                        switch (var4)
                        {
                            case ButtonVar4.Var4d:
                                break;
                            case ButtonVar4.Var4a:
                                ProcessVar4a(specialForm);
                                break;
                            case ButtonVar4.Var4b:
                                ProcessVar4b(specialForm);
                                break;
                            case ButtonVar4.Var4c:
                                ProcessVar4c(specialForm);
                                break;
                        }
                        break;
                    case ButtonSpecial.Var5:
                        ProcessVar5();
                        break;
                    case ButtonSpecial.Var6:
                        ProcessVar6();
                        break;
                    case ButtonSpecial.Var7:
                        ProcessVar7();
                        break;
                    case ButtonSpecial.Var8:
                        switch (var8)
                        {
                            case ButtonVar8.Var8a:
                                ProcessVar8a();
                                break;

                            case ButtonVar8.Var8b:
                                ProcessVar8b();
                                break;
                        }
                        break;
                    case ButtonSpecial.Var9:
                        switch (var9)
                        {
                            case ButtonVar9.Var9a:
                                ProcessVar9a();
                                break;

                            case ButtonVar9.Var9b:
                                ProcessVar9b();
                                break;
                        }
                        break;
                    case ButtonSpecial.Var10:
                        ProcessVar10();
                        break;
                    case ButtonSpecial.Var11:
                        ProcessVar11();
                        break;
                    case ButtonSpecial.VarI1:
                        ProcessVarI1();
                        break;
                    case ButtonSpecial.VarI2:
                        ProcessVarI2();
                        break;
                }
                return true;
            });
            // Runs only after the callback has finished changing the tree, so the redraw shows the
            // new formulas.
            mac.Redraw(false);
            Megacad.Savecount();
        }

        /// <summary>
        /// Maps the form, plus the sub-variant where one applies, to its settings property. For
        /// example, Var8 with var8 set to Var8b returns settings.Var8b. It returns null for VarZ1
        /// to VarZ3, for Var4d and for any value not handled.
        /// </summary>
        private object GetOptions(ButtonSpecial formType)
        {
            switch (formType)
            {
                case ButtonSpecial.Var1:
                    return settings.Var1;
                case ButtonSpecial.Var2:
                    return settings.Var2;
                case ButtonSpecial.Var3:
                    return settings.Var3;
                case ButtonSpecial.Var4:
                    switch (var4)
                    {
                        case ButtonVar4.Var4a:
                            return settings.Var4a;
                        case ButtonVar4.Var4b:
                            return settings.Var4b;
                        case ButtonVar4.Var4c:
                            return settings.Var4c;
                    }
                    return null;
                case ButtonSpecial.Var5:
                    return settings.Var5;
                case ButtonSpecial.Var6:
                    return settings.Var6;
                case ButtonSpecial.Var7:
                    return settings.Var7;
                case ButtonSpecial.Var8:
                    switch (var8)
                    {
                        case ButtonVar8.Var8a:
                            return settings.Var8a;
                        case ButtonVar8.Var8b:
                            return settings.Var8b;
                    }
                    return null;
                case ButtonSpecial.Var9:
                    switch(var9)
                    {
                        case ButtonVar9.Var9a:
                            return settings.Var9a;
                        case ButtonVar9.Var9b:
                            return settings.Var9b;
                    }
                    return null;
                case ButtonSpecial.Var10:
                    return settings.Var10;
                case ButtonSpecial.Var11:
                    return settings.Var11;
                case ButtonSpecial.VarZ1:
                    return null;
                case ButtonSpecial.VarZ2:
                    return null;
                case ButtonSpecial.VarZ3:
                    return null;
                case ButtonSpecial.VarI1:
                    return settings.VarI1;
                case ButtonSpecial.VarI2:
                    return settings.VarI2;
            }
            return null;
        }

        /// <summary>
        /// Replays an already recorded special form on mac using a fresh instance, so no state is
        /// left over from a Process call.
        /// </summary>
        public static void Apply(MTproMacro mac)
        {
            new SpecialForms().ApplyInternal(mac);
        }

        private void ApplyInternal(MTproMacro mac)
        {
            // When the tree holds no SpecialForms node, the method returns before touching mac, so
            // no redraw or save count happens.
            specialForm = UndoNode.Locate(mac.NodeData, UndoType.SpecialForms);
            if (specialForm == null)
            {
                return;
            }
            // mac must be assigned before the callback runs, because every Process method reads
            // mac.NodeData.
            this.mac = mac;
            var data = mac.NodeData;
            UndoNode.ApplyExistingSpecialForms(data, options =>
            {
                // A new settings object is built on every callback call, so only the property for
                // the matched option type is set. The type checks run in order and the first match
                // wins. An option of any other type changes nothing.
                settings = new SettingsSpecialForms();
                if(options is MTVar1)
                {
                    settings.Var1 = options as MTVar1;
                    ProcessVar1();
                }
                else if (options is MTVar2)
                {
                    settings.Var2 = options as MTVar2;
                    ProcessVar2();
                }
                else if (options is MTVar3)
                {
                    settings.Var3 = options as MTVar3;
                    ProcessVar3();
                }
                else if (options is MTVar4a)
                {
                    settings.Var4a = options as MTVar4a;
                    ProcessVar4a(specialForm);
                }
                else if (options is MTVar4b)
                {
                    settings.Var4b = options as MTVar4b;
                    ProcessVar4b(specialForm);
                }
                else if (options is MTVar4c)
                {
                    settings.Var4c = options as MTVar4c;
                    ProcessVar4c(specialForm);
                }
                else if (options is MTVar5)
                {
                    settings.Var5 = options as MTVar5;
                    ProcessVar5();
                }
                else if (options is MTVar6)
                {
                    settings.Var6 = options as MTVar6;
                    ProcessVar6();
                }
                else if (options is MTVar7)
                {
                    settings.Var7 = options as MTVar7;
                    ProcessVar7();
                }
                else if (options is MTVar8a)
                {
                    settings.Var8a = options as MTVar8a;
                    ProcessVar8a();
                }
                else if (options is MTVar8b)
                {
                    settings.Var8b = options as MTVar8b;
                    ProcessVar8b();
                }
                else if (options is MTVar9a)
                {
                    settings.Var9a = options as MTVar9a;
                    ProcessVar9a();
                }
                else if (options is MTVar9b)
                {
                    settings.Var9b = options as MTVar9b;
                    ProcessVar9b();
                }
                else if (options is MTVar10)
                {
                    settings.Var10 = options as MTVar10;
                    ProcessVar10();
                }
                else if (options is MTVar11)
                {
                    settings.Var11 = options as MTVar11;
                    ProcessVar11();
                }
                else if (options is MTvarI1)
                {
                    settings.VarI1 = options as MTvarI1;
                    ProcessVarI1();
                }
                else if (options is MTvarI2)
                {
                    settings.VarI2 = options as MTvarI2;
                    ProcessVarI2();
                }
            });
            mac.Redraw(false);
            Megacad.Savecount();
        }

        /// <summary>
        /// Static and stateless; it only forwards to UndoNode.Undo.
        /// </summary>
        public static void Undo()
        {
            UndoNode.Undo();
        }

        /// <summary>
        /// Adds the angle parameter named str1, then tilts the mask's complex node and its two
        /// elements by that angle. It adds cut nodes to the sides, top, bottom, fronts and inner
        /// parts, and shortens their widths with tan terms so they follow the slope. ori1 and ori2
        /// choose the direction of the slope and which extra terms are added.
        /// </summary>
        private void ProcessVar1()
        {
            var data = mac.NodeData;
            var number1 = settings.Var1.Number1;
            var str1 = settings.Var1.Str1;
            var isRadian = settings.Var1.rb1;
            var number2 = settings.Var1.Number2;
            var str2 = settings.Var1.Str2;
            var ori1 = settings.Var1.Orient1;
            var ori2 = settings.Var1.Orient2;

            // When isRadian is true, number1 is stored as the value of str1, with an empty formula
            // and five decimals. Otherwise str1 gets a formula linked to the str2 parameter, D and
            // W.
            if (isRadian)
            {
                data.Parameters.Add(new ParFloat(str1, false, false, "", MtConvert.FormatUni(number1, 5)));
            }
            else
            {
                // Example: Depth 600, number2 400, Width 200 gives atan(200/200) = 45 degrees,
                // stored as number1.
                number1 = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Depth - number2) / mac.BasicInfo.Width));
                data.Parameters.Add(new ParFloat(str1, false, false, "atan(([D]-[" + str2 + "])/[W])", MtConvert.FormatUni(number1, 5)));
                data.Parameters.Add(new ParFloat(str2, false, false, "", MtConvert.FormatUni(number2)));
            }

            // FirstOrDefault yields null when an element type is absent; every later use of these
            // four is guarded against null.
            var sr = data.GetElements(ElementTypes.SideRight).FirstOrDefault();
            var sl = data.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            var top = data.GetElements(ElementTypes.Top).FirstOrDefault();
            var btm = data.GetElements(ElementTypes.Bottom).FirstOrDefault();
            var mask = GetMask(top);
            // The code below takes mask.Nodes[0] as a ComplexNode whose first two children are
            // ElementNodes.
            if (mask != null)
            {
                var elemV1 = mask.Nodes[0].Nodes[0] as ElementNode;
                var elemV2 = mask.Nodes[0].Nodes[1] as ElementNode;
                var cmplx = mask.Nodes[0] as ComplexNode;
                var var1 = data.Parameters[str1] as ParFloat;
                // SetParametersParent runs on data, the complex node, each present side and both
                // elements before var1 is indexed against any of them.
                data.SetParametersParent();
                cmplx.SetParametersParent();
                sl?.SetParametersParent();
                sr?.SetParametersParent();
                elemV1.SetParametersParent();
                elemV2.SetParametersParent();

                // Moves the Y offset from elemV1 onto the complex node. elemV1.Y becomes "[.Y]",
                // and that text is removed from the old formula. Example: with "[.Y]+18", forMu is
                // "+18", which is adapted from elemV1 to cmplx and appended to cmplx.Y.
                var formula = elemV1.Y.Formula;
                elemV1.Y.Formula = "[.Y]";
                var forMu = formula.Replace(elemV1.Y.Formula, "");
                var Miter = Formulizer.Of(forMu);
                Miter.AdaptTo(elemV1, cmplx, null);
                cmplx.Y.AppendFormula(Miter);

                #region Ori: Vertical
                // The complex node rotates by the negated angle when ori1 is set, and by the plain
                // angle otherwise.
                cmplx.Rz.AssignFormula(ori1 ? -var1[cmplx] : var1[cmplx]);
                var orient = true;
                #endregion
                #region Ori: Horizontal
                if (ori2)
                {
                    // Dividing by the cosine lengthens the element for the slope. Example: with L
                    // 300 and an angle of 60, 300 / cos 60 = 600.
                    elemV1.L.AssignFormula(elemV1.L.WrapFormula() / Formulizer.Cos(var1[elemV1]));
                    var phk = Formulizer.RT.nk_pk_ang(elemV1.T.RelTo(null), var1[elemV1]);
                    elemV1.X.AppendFormula(-phk);
                    elemV1.L.AppendFormula(phk);
                    elemV2.L.AssignFormula(elemV2.L.WrapFormula() / Formulizer.Cos(var1[elemV2]));
                    // Elem end position
                    phk = Formulizer.RT.nk_pk_ang(elemV2.W.RelTo(null), var1[elemV2]);
                    // elemV2 is lengthened by an extra 100 and its X is moved back by the same
                    // 100.
                    elemV2.L.AppendFormula(phk + 100);
                    elemV2.X.AppendFormula(-Formulizer.Of(100));
                    orient = true;
                }
                #endregion
                #region Ori: Normal
                else
                {
                    // As in the ori2 branch, both lengths are divided by the cosine. Here elemV1.X
                    // is not shifted; instead elemV2 is moved in X and Y by the two RT terms
                    // computed from phk.
                    elemV1.L.AssignFormula(elemV1.L.WrapFormula() / Formulizer.Cos(var1[elemV1]));
                    var phk = Formulizer.RT.nk_pk_ang(elemV1.T.RelTo(null), var1[elemV1]);
                    elemV1.L.AppendFormula(phk);
                    elemV2.L.AssignFormula(elemV2.L.WrapFormula() / Formulizer.Cos(var1[elemV2]));
                    // Elem final position
                    phk = Formulizer.RT.nk_pk_ang(elemV2.W.RelTo(null), var1[elemV2]);
                    elemV2.L.AppendFormula(phk);
                    elemV2.X.AppendFormula(-Formulizer.RT.pk_hip_ang(phk, var1[elemV2]));
                    elemV2.Y.AppendFormula(Formulizer.RT.nk_hip_ang(phk, var1[elemV2]));

                    // Raises the complex node by (POSW - X) * tan(angle).
                    cmplx.Y.AppendFormula((Formulizer.Of("POSW") - cmplx.X.RelTo(null)) * Formulizer.Tan(var1[cmplx]));
                    orient = true;
                }
                #endregion
                // orient is set true in both branches, so the cuts for the present sides are
                // always added once a mask exists.
                if (orient)
                {
                    // Each new cut is added to elemV2, and a clone of it is added to elemV1. The
                    // left cut sits at sl.X with Side set to 1, and the right cut sits at sr.X +
                    // sr.T.
                    CutNode part;
                    if (sl != null)
                    {
                        part = elemV2.Nodes.Add(new CutNode(), false) as CutNode;
                        part.RotY.Formula = "90";
                        part.OffX.AssignFormula(sl.X[part]);
                        part.Side.Value = 1;
                        elemV1.Nodes.Add(part.Clone(), false);
                    }

                    if (sr != null)
                    {
                        part = elemV2.Nodes.Add(new CutNode(), false) as CutNode;
                        part.RotY.Formula = "90";
                        part.OffX.AssignFormula(sr.X[part] + sr.T[part]);
                        elemV1.Nodes.Add(part.Clone(), false);
                    }
                }
            }
            // Template cut: c itself is never attached; each element gets a clone of it.
            var c = new CutNode();
            c.RotX.Formula = "90";
            c.RotY.Formula = "0";
            // With ori1, the rotation is negated and the offset starts at POSW. Otherwise the
            // rotation is positive and OffX is left unset.
            if (ori1)
            {
                c.RotZ.Formula = "-[..." + str1 + "]";
                c.OffX.Formula = "POSW";
            }
            else
            {
                c.RotZ.Formula = "[..." + str1 + "]";
            }
            c.OffY.Formula = "-POSD";
            // Any side, top or bottom may be missing, so each is checked for null.
            if (sl != null)
            {
                sl.Nodes.Add(c.Clone(), false);
                if (ori1)
                {
                    // The width formulas are extended with +=, so each term subtracts a tan-scaled
                    // distance from the existing width expression.
                    sl.W.Formula += "-([.W]-([X]+[T]))*tan([.." + str1 + "])";
                }
            }
            if (sr != null)
            {
                sr.Nodes.Add(c.Clone(), false);
                if (ori2)
                {
                    sr.W.Formula += "-([X]-[.X])*tan([.." + str1 + "])";
                }
            }
            if (top != null)
            {
                top.Nodes.Add(c.Clone(), false);
                // The ori1 and ori2 checks are independent, so when both flags are set, top and
                // bottom receive both width terms.
                if (ori1)
                {
                    top.W.Formula += "-([.W]-([X]+[L]))*tan([.." + str1 + "])";
                }
                if (ori2)
                {
                    top.W.Formula += "-[X]*tan([.." + str1 + "])";
                }
            }
            if (btm != null)
            {
                btm.Nodes.Add(c.Clone(), false);
                if (ori1)
                {
                    btm.W.Formula += "-([.W]-([X]+[L]))*tan([.." + str1 + "])";
                }
                if (ori2)
                {
                    btm.W.Formula += "-[X]*tan([.." + str1 + "])";
                }
            }
            // Lados Frontales
            var fl = ((mac.NodeData as PositionNode)).GetCommonNode(CommonNodeNames.Fronts);
            if (fl != null)
            {
                foreach (ComplexNode item in fl.Nodes)
                {
                    // When both flags are set, the ori2 assignment to Rz runs last and replaces
                    // the ori1 rotation. The ori1 Y term is kept.
                    if (ori1)
                    {
                        item.Rz.Formula = "-[.." + str1 + "]";
                        item.Y.Formula += "+(POSW-[X])*tan([.." + str1 + "])";
                    }
                    if (ori2)
                    {
                        item.Rz.Formula = "[.." + str1 + "]";
                    }
                    // Every front's width is divided by the cosine, whatever the flags.
                    item.W.Formula = "(" + item.W.Formula + ")/cos([.." + str1 + "])";
                }
            }
            // Middle sides, middle bottoms and shelves get their own cuts. Each reference to str1
            // is prefixed with the part's relative path to data, so the formula finds the
            // parameter from that depth.
            var el = data.GetElements(new ElementTypes[] { ElementTypes.MiddleSide,
                ElementTypes.MiddleBottom, ElementTypes.Shelf });
            foreach (var elemPart in el)
            {
                #region Ori: Normal
                if (ori1)
                {
                    // Ks equal to 1 uses L as the extent; any other value uses T.
                    if (elemPart.Ks.Value == 1)
                    {
                        elemPart.W.Formula += "-(POSW-([X]+[L]))*tan([" + elemPart.RelPathTo(data, true) + str1 + "])";
                    }
                    else
                    {
                        elemPart.W.Formula += "-(POSW-([X]+[T]))*tan([" + elemPart.RelPathTo(data, true) + str1 + "])";
                    }
                    var c2 = elemPart.Nodes.Add(new CutNode(), false) as CutNode;
                    c2.RotX.Formula = "90";
                    c2.RotZ.Formula = "-[" + c2.RelPathTo(data, true) + str1 + "]";
                    if (elemPart.Ks.Value == 1)
                    {
                        c2.OffX.Formula = "[.X]+[.L]";
                    }
                    else
                    {
                        c2.OffX.Formula = "[.X]+[.T]";
                    }
                    c2.OffY.Formula = "[.Y]-[.W]";
                    c2.OffZ.Formula = "[.Z]";
                }
                #endregion
                #region Ori: Horizontal
                // Independent of ori1, so a part can receive both cuts and both width terms.
                if (ori2)
                {
                    elemPart.W.Formula += "-[X]*tan([" + elemPart.RelPathTo(data, true) + str1 + "])";
                    var c3 = elemPart.Nodes.Add(new CutNode(), false) as CutNode;
                    c3.RotX.Formula = "90";
                    c3.RotZ.Formula = "[" + c3.RelPathTo(data, true) + str1 + "]";
                    c3.OffX.Formula = "[.X]";
                    c3.OffY.Formula = "[.Y]-[.W]";
                    c3.OffZ.Formula = "[.Z]";
                } 
                #endregion
            }
        }

        /// <summary>
        /// Compares the top's mid-thickness height, Z + T/2, with each side's upper end, Z + L. The
        /// left side is checked first. The right side is checked only when the left is missing or
        /// the top is over it, so with both sides present the result is true only if the top is
        /// over both. Example: top Z 700, T 18 gives 709; left Z 0, L 700 gives 709 &gt; 700, so
        /// the right side is checked next.
        /// </summary>
        private bool IsTopOverSides(NodeObject root)
        {
            var t = root.GetElements(ElementTypes.Top).FirstOrDefault();
            var sr = root.GetElements(ElementTypes.SideRight).FirstOrDefault();
            var sl = root.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            var isOverSides = false;
            if (sl != null && t != null)
            {
                isOverSides = t.Z.Value + t.T.Value/2 > sl.Z.Value + sl.L.Value;
            }
            if (isOverSides || sl == null)
            {
                if (sr != null && t != null)
                {
                    isOverSides = t.Z.Value + t.T.Value / 2 > sr.Z.Value + sr.L.Value;
                }
            }
            return isOverSides;
        }

        /// <summary>
        /// Same pattern in depth: the back's Y - T/2 is compared with each side's Y, the left
        /// first, then the right only when the left is missing or already passed.
        /// </summary>
        private static bool IsBackBehindSides(NodeObject root)
        {
            var b = root.GetElements(ElementTypes.Back).FirstOrDefault();
            var sr = root.GetElements(ElementTypes.SideRight).FirstOrDefault();
            var sl = root.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            var isBehindSides = false;
            if (sl != null && b != null)
            {
                isBehindSides = b.Y.Value - b.T.Value / 2 > sl.Y.Value;
            }
            if (isBehindSides || sl == null)
            {
                if (sr != null && b != null)
                {
                    isBehindSides = b.Y.Value - b.T.Value / 2 > sr.Y.Value;
                }
            }
            return isBehindSides;
        }

        /// <summary>
        /// Only one side is compared: the left if present, otherwise the right. It returns true
        /// when the bottom's Z + T/2 is below that side's Z, and false when the bottom or both
        /// sides are missing.
        /// </summary>
        private bool IsBottomBelowSides(NodeObject root)
        {
            var t = root.GetElements(ElementTypes.SideLeft).FirstOrDefault();
            var sr = root.GetElements(ElementTypes.SideRight).FirstOrDefault();
            var btm = root.GetElements(ElementTypes.Bottom).FirstOrDefault();
            var isBelowSides = false;
            if (t != null || sr != null)
            {
                if (btm != null)
                {
                    var el = t != null ? t : sr;
                    isBelowSides = btm.Z.Value + btm.T.Value / 2 < el.Z.Value;
                }
            }
            return isBelowSides;
        }

        /// <summary>
        /// Chooses one of six Var2 methods. The top's position against the sides picks the Top or
        /// plain family. Within that family, Number2 equal to 0 together with rb2 picks H0;
        /// otherwise Mitter chooses Miter over Slant.
        /// </summary>
        private void ProcessVar2()
        {
            var data = mac.NodeData;
            var t = data.GetElements(ElementTypes.Top).FirstOrDefault();
            var sr = data.GetElements(ElementTypes.SideRight).FirstOrDefault();
            var top = data.GetElements(ElementTypes.Top).FirstOrDefault();
            // Computed once, so the choice rests on the element values as they stand before any
            // Var2 method changes them.
            bool isTopOverSides = IsTopOverSides(data);
            #region isTopOverGreater
            if (isTopOverSides)
            {
                if (settings.Var2.Number2 == 0 && settings.Var2.rb2)
                {
                    ProcessVar2H0Top();
                }
                else
                {
                    if (settings.Var2.Mitter)
                    {
                        ProcessVar2MiterTop();
                    }
                    else
                    {
                        ProcessVar2SlantTop();
                    }
                }
            }
            #endregion
            #region else
            else
            {
                if (settings.Var2.Number2 == 0 && settings.Var2.rb2)
                {
                    ProcessVar2H0();
                }
                else
                {
                    if (settings.Var2.Mitter)
                    {
                        ProcessVar2Miter();
                    }
                    else
                    {
                        ProcessVar2Slant();
                    }
                }
            }
            #endregion
        }
    }
}
