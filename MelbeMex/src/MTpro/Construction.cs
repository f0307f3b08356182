/*
 * Builds and extends parametric furniture positions in the CAD drawing through a chain of dialogs
 * and picks. Most commands follow the same path. SelectMtsx loads a template, SetUserVariables and
 * SetMaterials let the user adjust it, and the template is cloned into a common node of the
 * clicked macro. Formula strings tie each clone to limits or neighbouring elements, using
 * bracketed relative paths from TreeIO.GetRelPath or P. The macro is then appended, its embedded
 * data saved and Megacad.Savecount called. SelectedMtsxFolder is shared state: SelectMtsx writes
 * it and the two adjustment dialogs read it, so a lookup must come first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using MelbeMex;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
using ElvoRix.SelroDor;

namespace MTpro
{
    public static class Construction
    {
        /// <summary>
        /// Folder of the most recent confirmed template lookup. It is null until the first OK in
        /// SelectMtsx. It keeps its old value when a later lookup is cancelled, so the parameter
        /// and material dialogs may see the folder of an earlier template.
        /// </summary>
        public static string SelectedMtsxFolder = null;

        /// <summary>
        /// Opens FormMain in Lookup mode on the tab named by defTab. Every caller treats a null
        /// result as "user cancelled" and stops or goes back one step.
        /// </summary>
        public static Mtsx SelectMtsx(string defTab)
        {
            using (FormMain form = new FormMain(FormMainModes.Lookup, defTab))
            {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var result = form.SelectedMtsx;
                    // Recorded before Mtsx.Create so that the SetUserVariables and SetMaterials
                    // calls that always follow can hand the same folder to their own forms.
                    SelectedMtsxFolder = form.SelectedMtsxFolder;
                    return Mtsx.Create(result);
                }
            }
            // Reached when the lookup dialog is closed with anything other than OK.
            return null;
        }

        /// <summary>
        /// Returns true when the caller may go on and false when the user cancelled. Without a
        /// dialog it returns true if DefineParams is off or the template has no free parameters.
        /// Otherwise the dialog reopens after each distance measurement, and a plain OK solves the
        /// node, optionally saves the template and returns true.
        /// </summary>
        public static bool SetUserVariables(Mtsx mtsx)
        {
            if (!Global.SettingsMTpro.DefineParams) return true;

            using (FormMain form = new FormMain(FormMainModes.SetVar, ""))
            {
                // The cast assumes the template root is a ComplexNode; the parameter filter below
                // reads form.SetNode, so a root of another type would leave SetNode null.
                form.SetNode = mtsx.NodeData as ComplexNode;
                form.SelectedMtsxFolder = SelectedMtsxFolder;
                // Only parameters the user can set freely count. For example, among a reserved
                // parameter, one with formula "[X]*2" and one with an empty formula, only the last
                // is kept, so the dialog is shown.
                var userParams = form.SetNode.Parameters
                    .Where(param => !param.Reserved && string.IsNullOrEmpty(param.Formula)).ToList();
                // With nothing to edit the call counts as confirmed, and the template stays
                // exactly as loaded.
                if (userParams.Count == 0) return true;


                // Each OK either measures a distance or finishes. Cancel leaves the loop and falls
                // through to return false.
                while (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // ActionContext means the user asked to pick a distance in the drawing for
                    // CurrentTextBox; the loop then shows the same dialog again with the measured
                    // value.
                    if (form.ActionContext)
                    {
                        Distance dist = new Distance();
                        dist.GetDistanceForm(form.CurrentTextBox);
                    }
                    else
                    {
                        // Solving runs before the optional save and before any caller reads the
                        // node's values.
                        ParametersSolver.SolveNodeObject(mtsx.NodeData);
                        // Saving writes the edited template back to its file, so later lookups of
                        // the same template start from these values.
                        if (Global.SettingsMTpro.SaveChangedPar)
                            mtsx.Save();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Lets the user confirm materials for template elements and writes the chosen keys back.
        /// Like SetUserVariables, true means "go on" and false means "cancelled". It returns true
        /// without a dialog when DefineMaterials is off or there are no candidate elements.
        /// </summary>
        public static bool SetMaterials(Mtsx mtsx)
        {
            if (!Global.SettingsMTpro.DefineMaterials) return true;

            // An element is a candidate only if its Elem parameter has no formula, its Act flag is
            // true, and L times W is non-zero or it is a PrismNode. For example, an active cuboid
            // with L 600 and W 0 is skipped.
            var list = mtsx.NodeData.GetElementsWithElemKey().Where(e => string.IsNullOrEmpty(e.Elem.Formula) && e.Act.ValueBool &&
                (e.L.Value * e.W.Value != 0d || e is PrismNode)).ToList();
            if (list.Count == 0) return true;
            // With 21 or more candidates the dialog is skipped entirely and the call still reports
            // success, leaving every element key as it was.
            if (list.Count > 20) return true;

            // One ElementProperties collection, named after the template root, receives an entry
            // per candidate, and each entry is also kept on the element so it can be matched after
            // the dialog.
            var ep = new ElementProperties(mtsx.NodeData.Name);
            foreach (ElementNode sel in list)
            {
                // Profiles pass their own Mat value as the starting material; all other element
                // types pass null.
                if (sel is ProfilNode)
                    sel.ElementProperties = ep.AddElement(sel.Elem.Value, sel.Name, (sel as ProfilNode).Mat.Value);
                else
                    sel.ElementProperties = ep.AddElement(sel.Elem.Value, sel.Name, null);
            }

            using (FormElemProperties form = new FormElemProperties(Global.SettingsMTpro.SaveChangedMat))
            {
                form.ElemProperties = ep;
                form.MtsxFolder = SelectedMtsxFolder;
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Results are matched back by ElementName, not by position. If two candidates
                    // share a name, both receive the first matching entry.
                    for (int i = 0; i < list.Count; i++)
                    {
                        var elem = form.ElemProperties.FirstOrDefault(e => e.ElementName == list[i].ElementProperties.ElementName);
                        if (elem != null)
                        {
                            list[i].Elem.Value = elem.Key;
                            list[i].ElementProperties = elem;
                        }
                        else
                        {
                            // An element whose entry is missing keeps its previous key; the
                            // message is shown once per such element and the method still returns
                            // true.
                            MessageBox.Show(string.Format(LanguageSupport.LangSupp.MTpro.LoadString("Message.ElementNotDefined", "Materiali elementa \"{0}\" niso določeni!"), list[i].ElementProperties.ElementName));
                        }
                    }
                    // Saving happens only on OK and only when SaveChangedMat is set, which is the
                    // same flag the form was created with.
                    if (Global.SettingsMTpro.SaveChangedMat)
                        mtsx.Save();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a new position macro. It proposes a name and the last used dimensions, and
        /// reopens the form after distance picks or duplicate names. It builds either an empty box
        /// (Gabarid) or a box holding a corpus template. It then stores the values for next time
        /// and advances the position counter.
        /// </summary>
        public static void AddPosition()
        {
            string pos;
            var en = new MTproMacroList(true, true, false);
            // With automatic numbering, any generated name that already belongs to a macro is
            // skipped by raising NextNr and generating again until an unused name comes up.
            if (Global.PosNr.AutoInc)
            {
                pos = Global.PosNr.GetNextPos();
                while (en.MacroNameExists(pos))
                {
                    Global.PosNr.NextNr++;
                    pos = Global.PosNr.GetNextPos();
                }
            }
            else
            {
                // Without automatic numbering the last name is proposed unchanged. The duplicate
                // check below rejects it until the user edits it in the form.
                pos = Global.SettingsMTpro.LastPosName;
            }
            // bi is bound to the form, so the name and sizes read after OK are the user's edited
            // values.
            MTproBasicInfo bi = new MTproBasicInfo(pos);
            bi.Width = Global.SettingsMTpro.LastPosW;
            bi.Depth = Global.SettingsMTpro.LastPosD;
            bi.Height = Global.SettingsMTpro.LastPosH;

            using (FormPosition form = new FormPosition(bi))
            {
                // Cancel ends the command without creating anything; every other exit from the
                // loop goes through the break at the end.
                while (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (form.ActionContext)
                    {
                        Distance dist = new Distance();
                        dist.GetDistanceForm(form.CurrentTextBox);
                    }
                    else
                    {
                        // A fresh macro list is built on each OK, because the user may have
                        // changed the name since the list at the start was made.
                        MTproMacroList macroList = new MTproMacroList(true, true, false);
                        if (macroList.MacroNameExists(bi.PosName))
                        {
                            MessageBox.Show(string.Format(LanguageSupport.LangSupp.MTpro.LoadString("Message.PosExists", "Pozicija z imenom {0} že obstaja!"), bi.PosName));
                            // Continue reopens the same form with the same bi, so the user only
                            // has to correct the name.
                            continue;
                        }

                        // Gabarid creates a bare PositionNode of the entered size without loading
                        // any template.
                        if (form.Gabarid)
                        {
                            PositionNode p = new PositionNode(bi.PosName, bi.Width, bi.Depth, bi.Height);
                            MTproMacro.Create(p, bi);
                            Megacad.Savecount();
                        }
                        else
                        {
                            // The corpus lookup uses the DefCorpuses tab. If it is cancelled, no
                            // macro is created, but the settings block below still runs and the
                            // loop ends.
                            Mtsx mt = SelectMtsx(Global.SettingsData.DefCorpuses);
                            if (mt != null)
                            {
                                // Cancelling either adjustment dialog reopens the position form
                                // rather than the template lookup.
                                if (!SetUserVariables(mt)) continue;
                                if (!SetMaterials(mt)) continue;

                                // A one-dot reference reaches the parent node, the same form used
                                // by the profile paths in CreateHandleProfile. These six formulas
                                // therefore make the corpus follow the position it is added to.
                                // They are set before the node is attached to p.
                                ComplexNode co = mt.NodeData as ComplexNode;
                                co.X.Formula = "[.X]";
                                co.Y.Formula = "[.Y]";
                                co.Z.Formula = "[.Z]";
                                co.W.Formula = "[.W]";
                                co.D.Formula = "[.D]";
                                co.H.Formula = "[.H]";

                                PositionNode p = new PositionNode(bi.PosName, bi.Width, bi.Depth, bi.Height);
                                // The template root itself is attached, not a clone, because each
                                // call loads its own Mtsx.
                                p.Nodes.Add(mt.NodeData, false);
                                MTproMacro.Create(p, bi);
                                Megacad.Savecount();
                            }
                        }

                        {
                            // Saved values prefill the name and size on the next call; they are
                            // stored only after a successful creation path reaches this block.
                            Global.SettingsMTpro.LastPosName = bi.PosName;
                            Global.SettingsMTpro.LastPosW = bi.Width;
                            Global.SettingsMTpro.LastPosD = bi.Depth;
                            Global.SettingsMTpro.LastPosH = bi.Height;
                            Global.SettingsMTpro.Save();
                            // IncreaseNr(false) moves the automatic counter on, so the next call
                            // proposes a different name.
                            Global.PosNr.IncreaseNr(false);
                        }
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Writes the placement formula of one middle element from the border type chosen in
        /// FormPregradaProperties. A MiddleSide gets an X formula and a MiddleBottom or Shelf a Z
        /// formula; other element types are left alone. Codes 10 to 32 measure from the left (or
        /// bottom) limit element, and codes 40 to 62 measure back from the right (or top) one. The
        /// tens digit adds 0, half or all of that limit element's [T]. The units digit subtracts 0,
        /// half or all of the element's own [T]. A code not listed leaves the formula unchanged.
        /// </summary>
        public static void SetMiddleSide(ElementNode elem, Limit limit, FormPregradaProperties props)
        {
            // The offset is formatted once with MtConvert.FormatUni and appended as text to every
            // formula below.
            string offsetFormula = MtConvert.FormatUni(props.Odmik);
            var borderType = props.BorderType;

            if (elem.Type == ElementTypes.MiddleSide)
            {
                // An empty path marks "no limit element on this side" and selects the fallback
                // text in each branch.
                string leftRelPath = "";
                string rightRelPath = "";

                // Paths are relative from the middle element to the limit element, the form the
                // bracketed references expect.
                if (limit.Left != null)
                {
                    leftRelPath = TreeIO.GetRelPath(elem.FullPath, limit.Left.FullPath, true);
                }
                if (limit.Right != null)
                {
                    rightRelPath = TreeIO.GetRelPath(elem.FullPath, limit.Right.FullPath, true);
                }

                // Middle takes priority over any border type and centres the element by its own
                // [T] inside the parent's [.X]..[.X]+[.W] span.
                if (props.Middle)
                {
                    elem.X.Formula = "[.X]+[.W]/2-[T]/2";
                }
                else if (borderType == 10)
                {
                    // Example: path "R" and offset "18" give "[R.X]+18". Without a left element
                    // the formula is just "18".
                    elem.X.Formula = (leftRelPath == "") ?
                              offsetFormula :
                             "[" + leftRelPath + ".X]+" + offsetFormula;
                }
                else if (borderType == 11)
                {
                    // Code 11 shifts back by half the element's own [T]. With path "R" and offset
                    // "18" it gives "[R.X]-[T]/2+18".
                    elem.X.Formula = leftRelPath == "" ?
                             "-[T]/2+" + offsetFormula :
                             "[" + leftRelPath + ".X]-[T]/2+" + offsetFormula;
                }
                else if (borderType == 12)
                {
                    elem.X.Formula = leftRelPath == "" ?
                             "-[T]+" + offsetFormula :
                             "[" + leftRelPath + ".X]-[T]+" + offsetFormula;
                }
                else if (borderType == 20)
                {
                    // The 2x codes add half the left element's [T]. Without a left element this
                    // term is absent, so code 20 falls back to the same text as code 10.
                    elem.X.Formula = leftRelPath == "" ?
                              offsetFormula :
                             "[" + leftRelPath + ".X]+[" + leftRelPath + ".T]/2+" + offsetFormula;
                }
                else if (borderType == 21)
                {
                    elem.X.Formula = leftRelPath == "" ?
                             "-[T]/2+" + offsetFormula :
                             "[" + leftRelPath + ".X]+[" + leftRelPath + ".T]/2-[T]/2+" + offsetFormula;
                }
                else if (borderType == 22)
                {
                    elem.X.Formula = leftRelPath == "" ?
                             "-[T]+" + offsetFormula :
                             "[" + leftRelPath + ".X]+[" + leftRelPath + ".T]/2-[T]+" + offsetFormula;
                }
                else if (borderType == 30)
                {
                    // The 3x codes add the whole left element's [T], so the measurement starts
                    // from that element's far face. Example for 32 with path "R" and offset "18":
                    // "[R.X]+[R.T]-[T]+18".
                    elem.X.Formula = leftRelPath == "" ?
                             offsetFormula :
                             "[" + leftRelPath + ".X]+[" + leftRelPath + ".T]+" + offsetFormula;
                }
                else if (borderType == 31)
                {
                    elem.X.Formula = leftRelPath == "" ?
                              "-[T]/2+" + offsetFormula :
                             "[" + leftRelPath + ".X]+[" + leftRelPath + ".T]-[T]/2+" + offsetFormula;
                }
                else if (borderType == 32)
                {
                    elem.X.Formula = leftRelPath == "" ?
                              "-[T]+" + offsetFormula :
                             "[" + leftRelPath + ".X]+[" + leftRelPath + ".T]-[T]+" + offsetFormula;
                }

                else if (borderType == 40)
                {
                    // The 4x to 6x codes measure back from the right side. Without a right element
                    // the base is POSW. Example for 41 with offset "18": "POSW-[T]/2-18".
                    elem.X.Formula = rightRelPath == "" ?
                              "POSW-" + offsetFormula :
                             "[" + rightRelPath + ".X]-" + offsetFormula;
                }
                else if (borderType == 41)
                {
                    // Same scheme as code 40, with half of the element's own [T] also subtracted.
                    elem.X.Formula = rightRelPath == "" ?
                              "POSW-[T]/2-" + offsetFormula :
                             "[" + rightRelPath + ".X]-[T]/2-" + offsetFormula;
                }
                else if (borderType == 42)
                {
                    elem.X.Formula = rightRelPath == "" ?
                            "POSW-[T]-" + offsetFormula :
                           "[" + rightRelPath + ".X]-[T]-" + offsetFormula;
                }

                else if (borderType == 50)
                {
                    // With a right element, the 5x codes add half that element's [T] before
                    // subtracting the offset.
                    elem.X.Formula = rightRelPath == "" ?
                              "POSW-" + offsetFormula :
                             "[" + rightRelPath + ".X]+[" + rightRelPath + ".T]/2-" + offsetFormula;
                }
                else if (borderType == 51)
                {
                    elem.X.Formula = rightRelPath == "" ?
                              "POSW-[T]/2-" + offsetFormula :
                             "[" + rightRelPath + ".X]+[" + rightRelPath + ".T]/2-[T]/2-" + offsetFormula;
                }
                else if (borderType == 52)
                {
                    elem.X.Formula = rightRelPath == "" ?
                            "POSW-[T]-" + offsetFormula :
                           "[" + rightRelPath + ".X]+[" + rightRelPath + ".T]/2-[T]-" + offsetFormula;
                }

                else if (borderType == 60)
                {
                    elem.X.Formula = rightRelPath == "" ?
                              "POSW-" + offsetFormula :
                             "[" + rightRelPath + ".X]+[" + rightRelPath + ".T]-" + offsetFormula;
                }
                else if (borderType == 61)
                {
                    elem.X.Formula = rightRelPath == "" ?
                              "POSW-[T]/2-" + offsetFormula :
                             "[" + rightRelPath + ".X]+[" + rightRelPath + ".T]-[T]/2-" + offsetFormula;
                }
                else if (borderType == 62)
                {
                    elem.X.Formula = rightRelPath == "" ?
                            "POSW-[T]-" + offsetFormula :
                           "[" + rightRelPath + ".X]+[" + rightRelPath + ".T]-[T]-" + offsetFormula;
                }

                // A limit reached from behind sets the Ks formula to "13" for side elements. The
                // bottom/shelf branch uses "11".
                if (limit.FromBehind)
                {
                    elem.Ks.Formula = "13";
                }
            }
            else if (elem.Type == ElementTypes.MiddleBottom || elem.Type == ElementTypes.Shelf)
            {
                // Mirror of the side branch on the Z axis. It uses Bottom and Top instead of Left
                // and Right, and POSH instead of POSW.
                string bottomRelPath = "";
                string topRelPath = "";

                if (limit.Bottom != null)
                {
                    bottomRelPath = TreeIO.GetRelPath(elem.FullPath, limit.Bottom.FullPath, true);
                }
                if (limit.Top != null)
                {
                    topRelPath = TreeIO.GetRelPath(elem.FullPath, limit.Top.FullPath, true);
                }

                // Centres between [.Z] and [.Z]+[.H] of the parent, with the same priority over
                // borderType as in the side branch.
                if (props.Middle)
                {
                    elem.Z.Formula = "[.Z]+[.H]/2-[T]/2";
                }
                else if (borderType == 10)
                {
                    // Example: bottom path "B" and offset "18" give "[B.Z]+18"; without a bottom
                    // element the formula is "18".
                    elem.Z.Formula = (bottomRelPath == "") ?
                              offsetFormula :
                             "[" + bottomRelPath + ".Z]+" + offsetFormula;
                }
                else if (borderType == 11)
                {
                    elem.Z.Formula = bottomRelPath == "" ?
                             "-[T]/2+" + offsetFormula :
                             "[" + bottomRelPath + ".Z]-[T]/2+" + offsetFormula;
                }
                else if (borderType == 12)
                {
                    elem.Z.Formula = bottomRelPath == "" ?
                              "-[T]+" + offsetFormula :
                             "[" + bottomRelPath + ".Z]-[T]+" + offsetFormula;
                }
                else if (borderType == 20)
                {
                    elem.Z.Formula = bottomRelPath == "" ?
                              offsetFormula :
                             "[" + bottomRelPath + ".Z]+[" + bottomRelPath + ".T]/2+" + offsetFormula;
                }
                else if (borderType == 21)
                {
                    elem.Z.Formula = bottomRelPath == "" ?
                             "-[T]/2+" + offsetFormula :
                             "[" + bottomRelPath + ".Z]+[" + bottomRelPath + ".T]/2-[T]/2+" + offsetFormula;
                }
                else if (borderType == 22)
                {
                    elem.Z.Formula = bottomRelPath == "" ?
                              "-[T]+" + offsetFormula :
                             "[" + bottomRelPath + ".Z]+[" + bottomRelPath + ".T]/2-[T]+" + offsetFormula;
                }
                else if (borderType == 30)
                {
                    elem.Z.Formula = bottomRelPath == "" ?
                             offsetFormula :
                             "[" + bottomRelPath + ".Z]+[" + bottomRelPath + ".T]+" + offsetFormula;
                }
                else if (borderType == 31)
                {
                    elem.Z.Formula = bottomRelPath == "" ?
                              "-[T]/2+" + offsetFormula :
                             "[" + bottomRelPath + ".Z]+[" + bottomRelPath + ".T]-[T]/2+" + offsetFormula;
                }
                else if (borderType == 32)
                {
                    elem.Z.Formula = bottomRelPath == "" ?
                              "-[T]+" + offsetFormula :
                             "[" + bottomRelPath + ".Z]+[" + bottomRelPath + ".T]-[T]+" + offsetFormula;
                }

                else if (borderType == 40)
                {
                    // Example for 40 without a top element: "POSH-18". With top path "U":
                    // "[U.Z]-18".
                    elem.Z.Formula = topRelPath == "" ?
                              "POSH-" + offsetFormula :
                             "[" + topRelPath + ".Z]-" + offsetFormula;
                }
                else if (borderType == 41)
                {
                    elem.Z.Formula = topRelPath == "" ?
                              "POSH-[T]/2-" + offsetFormula :
                             "[" + topRelPath + ".Z]-[T]/2-" + offsetFormula;
                }
                else if (borderType == 42)
                {
                    elem.Z.Formula = topRelPath == "" ?
                            "POSH-[T]-" + offsetFormula :
                           "[" + topRelPath + ".Z]-[T]-" + offsetFormula;
                }

                else if (borderType == 50)
                {
                    elem.Z.Formula = topRelPath == "" ?
                              "POSH-" + offsetFormula :
                             "[" + topRelPath + ".Z]+[" + topRelPath + ".T]/2-" + offsetFormula;
                }
                else if (borderType == 51)
                {
                    elem.Z.Formula = topRelPath == "" ?
                              "POSH-[T]/2-" + offsetFormula :
                             "[" + topRelPath + ".Z]+[" + topRelPath + ".T]/2-[T]/2-" + offsetFormula;
                }
                else if (borderType == 52)
                {
                    elem.Z.Formula = topRelPath == "" ?
                            "POSH-[T]-" + offsetFormula :
                           "[" + topRelPath + ".Z]+[" + topRelPath + ".T]/2-[T]-" + offsetFormula;
                }

                else if (borderType == 60)
                {
                    elem.Z.Formula = topRelPath == "" ?
                              "POSH-" + offsetFormula :
                             "[" + topRelPath + ".Z]+[" + topRelPath + ".T]-" + offsetFormula;
                }
                else if (borderType == 61)
                {
                    elem.Z.Formula = topRelPath == "" ?
                              "POSH-[T]/2-" + offsetFormula :
                             "[" + topRelPath + ".Z]+[" + topRelPath + ".T]-[T]/2-" + offsetFormula;
                }
                else if (borderType == 62)
                {
                    elem.Z.Formula = topRelPath == "" ?
                            "POSH-[T]-" + offsetFormula :
                           "[" + topRelPath + ".Z]+[" + topRelPath + ".T]-[T]-" + offsetFormula;
                }

                // Only reached for MiddleBottom and Shelf, which take "11" instead of the side's
                // "13".
                if (limit.FromBehind)
                {
                    elem.Ks.Formula = "11";
                }
            }
        }

        /// <summary>
        /// Runs the element wizard. The outer loop lets the user click a macro; the inner loop
        /// shows the wizard form and runs the chosen add method on that macro until the form is
        /// cancelled. SelectMacro breaks out to pick another macro, and clicking nothing ends the
        /// command.
        /// </summary>
        public static void ElementWizard()
        {
            using (FormElemWizard form = new FormElemWizard())
            {
                // Only the SelectMacro action brings control back here; every other path leaves at
                // the break at the bottom.
                while (true)
                {
                    // A null click leaves selectMacro false, so the command ends.
                    MTproMacro mac = MTproMacro.ClickMacro();
                    bool selectMacro = false;
                    if (mac != null)
                    {
                        // The label is set once per picked macro and is not refreshed when an add
                        // method hands back a different macro object.
                        form.lblMacName.Text = mac.BasicInfo.PosName;
                        while (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // SelectMacro is checked before form.Type, so no element is added on
                            // that OK.
                            if (form.Action == ElementWizardActions.SelectMacro)
                            {
                                selectMacro = true;
                                break;
                            }
                            switch (form.Type)
                            {
                                case ElWizTypes.NOTRANJOST:
                                    // Every add method returns the macro to keep using, which may
                                    // be a redrawn instance, so mac is replaced after each call.
                                    mac = AddNotranjost(mac, form.NotranjostMultiselect, form.FromBehind, form.MinGlob);
                                    break;
                                case ElWizTypes.ZUN_FRONTA:
                                case ElWizTypes.NOT_FRONTA:
                                case ElWizTypes.VM_FRONTA:
                                    mac = AddFronta(mac, form.Type, form.FronteMode, form.FromBehind);
                                    break;
                                case ElWizTypes.PREDAL:
                                    mac = AddPredal(mac, form.FromFrontZ);
                                    break;
                                case ElWizTypes.NOT_PREDAL:
                                    mac = AddNotPredal(mac, form.NotranjostMultiselect, form.MinGlob);
                                    break;
                                case ElWizTypes.VER_PREGRADE:
                                    mac = AddMiddleSide(mac);
                                    break;
                                case ElWizTypes.HOR_PREGRADE:
                                    mac = AddMiddleBottom(mac);
                                    break;
                                case ElWizTypes.PODNOZJE:
									mac = AddPodnozje(mac, form.KeepValue, form.LiftKorpus);
                                    break;
                                case ElWizTypes.PLOSCE:
									mac = AddPlosca(mac, form.KeepValue);
                                    break;
                                case ElWizTypes.PODVOJITEV:
									mac = AddPodvojitev(mac, form.KeepValue, form.Pleft, form.Pright);
                                    break;
                            }
                        }
                    }

                    if (selectMacro) continue;
                    break;
                }
            }
        }

        /// <summary>
        /// Fills interior spaces with a template. Each round finds LIM_NOT limits, lets the user
        /// pick one or several, and loads and adjusts a template. If the template has a single
        /// middle side, it asks how to place it. It clones the template into every picked limit and
        /// wires formulas and middle sides, then appends, saves and applies SpecialForms. Rounds
        /// repeat until no limit is picked; cancelling the template lookup returns at once.
        /// </summary>
        public static MTproMacro AddNotranjost(MTproMacro mac, bool multiselect, bool fromBehind, bool minDep)
        {
            while (true)
            {
                FormPregradaProperties props = null;

                ComplexNode c = mac.NodeData as ComplexNode;
                // Every add method links the tree back to its macro before touching common nodes
                // or searching limits.
                c.MTproMac = mac;
                // AddCommonNode returns the Interiors node, which receives all clones made here.
                ComplexNode interiors = c.AddCommonNode(CommonNodeNames.Interiors);
                List<Limit> limits;

                Limits l = new Limits(LimitTypes.LIM_NOT, mac, fromBehind);
                l.MinDep = minDep;

                l.FindLimits(LimitTypes.LIM_NOT, interiors.FullPath + ".Dummy");
                if (multiselect)
                {
                    limits = l.MultiselectLimits();
                }
                else
                {
                    // SelectLimit returns an index; GetLimit may give null for it, which leaves
                    // the list empty and ends the command at the check below.
                    int result = l.SelectLimit(0, false);
                    var lim = l.GetLimit(result);
                    limits = new List<Limit>();
                    if (lim != null) limits.Add(lim);
                }

                if (limits.Count == 0) break;

                Mtsx mt = null;
                ComplexNode mtInt = null;
                ElementNode sideNode = null;
                bool reselectLimits = false;
                // Template loop. Cancelling the lookup returns at once. Cancelling parameters goes
                // back to picking limits. Cancelling materials opens the lookup again. A template
                // with no single middle side goes on without placement properties. Cancelling
                // FormPregrada also restarts the lookup.
                while (true)
                {
                    mt = SelectMtsx(Global.SettingsData.DefInsides);
                    if (mt == null) return mac;
                    if (!SetUserVariables(mt))
                    {
                        reselectLimits = true;
                        break;
                    }
                    // Continue reloads a fresh template, dropping parameter edits made in this
                    // pass.
                    if (!SetMaterials(mt)) continue;

                    mtInt = mt.NodeData as ComplexNode;
                    // The single middle side found here is shown in FormPregrada and also decides
                    // later whether sides are spaced horizontally or vertically.
                    sideNode = mtInt.FindSingleMiddleSide(false);
                    if (sideNode == null) break;

                    // confirmed stays false when FormPregrada is cancelled, which sends the loop
                    // back to a new lookup.
                    bool confirmed = false;
                    using (FormPregrada fp = new FormPregrada(false, sideNode))
                    {
                        // The FormPregrada loop works like the other forms: a distance pick
                        // reopens it and a plain OK takes its Props.
                        while (fp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (fp.ActionContext)
                            {
                                Distance dist = new Distance();
                                dist.GetDistanceForm(fp.CurrentTextBox);
                            }
                            else
                            {
                                props = fp.Props;
                                confirmed = true;
                                break;
                            }
                        }
                    }
                    if (confirmed) break;
                }
                // Picking limits again discards the template just loaded; nothing has been added
                // to the tree yet.
                if (reselectLimits) continue;

                // All clones of this round are collected so they are appended to the macro in one
                // call.
                List<NodeObject> newNodes = new List<NodeObject>();
                foreach (Limit lim in limits)
                {
                    // Each limit gets its own clone, so the loaded template itself is never
                    // attached to the tree.
                    ComplexNode c2 = mtInt.Clone() as ComplexNode;
                    // This is only reached when the template had no single middle side in the
                    // normal search. It searches with the true flag and sets that side's Ks
                    // formula to "11". Once found, sideNode is no longer null, so later limits of
                    // the same round skip this search.
                    if (lim.FromBehind && sideNode == null)
                    {
                        sideNode = c2.FindSingleMiddleSide(true);
                        if (sideNode != null)
                        {
                            sideNode.Ks.Formula = "11";
                        }
                    }

                    // The node returned by Add is the one kept and configured, so later formulas
                    // and newNodes refer to the attached instance.
                    c2 = interiors.Nodes.Add(c2, false) as ComplexNode;
                    newNodes.Add(c2);
                    // Values give the clone its size straight away, and the formulas below keep it
                    // tied to the limit. For example, X1 18 and X2 582 give a W value of 564.
                    c2.X.Value = lim.X1;
                    c2.Y.Value = lim.Y1;
                    c2.Z.Value = lim.Z1;
                    c2.W.Value = Math.Abs(lim.X2 - lim.X1);
                    c2.D.Value = Math.Abs(lim.Y2 - lim.Y1);
                    c2.H.Value = Math.Abs(lim.Z2 - lim.Z1);

                    // Sx1, Sy1 and the other S fields are formula strings from the limit, used as
                    // they are or wrapped in ABS and subtraction.
                    c2.X.Formula = lim.Sx1;
                    // A limit entered from behind anchors Y on Sy2 instead of Sy1.
                    if (lim.FromBehind) c2.Y.Formula = lim.Sy2;
                    else c2.Y.Formula = lim.Sy1;

                    c2.Z.Formula = lim.Sz1;
                    // The width formula subtracts the clone's own [X] from the limit's Sx2, inside
                    // ABS so the order of the ends does not matter.
                    c2.W.Formula = "ABS(" + lim.Sx2 + "-[X])";
                    // The depth runs from Sy1 to the Y formula that GetYformula builds from Sy2
                    // for this clone.
                    c2.D.Formula = "ABS(" + lim.Sy1 + "-(" + lim.GetYformula(lim.Sy2, c2) + "))";
                    c2.H.Formula = lim.Sz2 + "-[Z]";

                    // props is non-null only when a middle side was confirmed in FormPregrada for
                    // this round.
                    if (props != null)
                    {
                        List<ElementNode> middleSides = new List<ElementNode>();
                        List<ComplexNode> middleSideComplxNodes = new List<ComplexNode>();

                        // Zero or one requested side: SetMiddleSide places the clone's single
                        // middle side by border type.
                        if (props.Count <= 1)
                        {
                            SetMiddleSide(c2.FindSingleMiddleSide(false), lim, props);
                        }
                        // multiple middle sides, evenly distributed
                        else
                        {
                            // Spacing for n sides: the free span between the inner faces of the
                            // two limit elements, minus n times the side's [T], is split into n+1
                            // equal gaps. Example: span 564, [T] 18, n 2 give gaps of (564-36)/3 =
                            // 176. The first side is then at start+176 and the second at
                            // start+18+352, with 176 left to the far end.
                            for (int i = 0; i < props.Count; i++)
                            {
                                ElementNode midSide;
                                // The first side stays in the clone already created; every further
                                // side gets its own copy of the interior below.
                                if (i == 0)
                                {
                                    midSide = c2.FindSingleMiddleSide(false);

                                    // The side element's type decides whether spacing runs along X
                                    // using W and X, or along Z using H and Z.
                                    if (sideNode.Type == ElementTypes.MiddleSide)
                                    {

                                        // These are the nodes that the starts of the clone's W and
                                        // X formulas resolve to, that is, the limit elements
                                        // referenced by Sx2 and Sx1.
                                        var middlePanelW = c2.GetRelPathNode(c2.W.ParsedFormulaStart);
                                        var middlePanelX = c2.GetRelPathNode(c2.X.ParsedFormulaStart);

                                        var relMiddlePanelX = TreeIO.GetRelPath(midSide.FullPath, middlePanelX.FullPath, true);
                                        var relMiddlePanelW = TreeIO.GetRelPath(midSide.FullPath, middlePanelW.FullPath, true);

                                        // afw is the distance from the inner face ([.X]+[.T]) of
                                        // the X-side element to the X of the W-side element, taken
                                        // as an absolute value.
                                        var afw = "ABS([" + relMiddlePanelW + ".X]-([" + relMiddlePanelX + ".X]+[" + relMiddlePanelX + ".T]))";

                                        var exp = "[" + relMiddlePanelX + ".X]+[" + relMiddlePanelX + ".T]";

                                        // For i = 0 the formula has no [T] term: start plus one
                                        // gap.
                                        midSide.X.Formula = exp + "+(" + afw + "-" + props.Count + "*[T])/" + (props.Count + 1);
                                    } else if (sideNode.Type == ElementTypes.MiddleBottom || sideNode.Type == ElementTypes.Shelf)
                                    {
                                        var middlePanelH = c2.GetRelPathNode(c2.H.ParsedFormulaStart);
                                        var middlePanelZ = c2.GetRelPathNode(c2.Z.ParsedFormulaStart);

                                        var relMiddlePanelZ = TreeIO.GetRelPath(midSide.FullPath, middlePanelZ.FullPath, true);
                                        var relMiddlePanelH = TreeIO.GetRelPath(midSide.FullPath, middlePanelH.FullPath, true);

                                        var afh = "[" + relMiddlePanelH + ".Z]-([" + relMiddlePanelZ + ".Z]+[" + relMiddlePanelZ + ".T])";

                                        var exp = "[" + relMiddlePanelZ + ".Z]+[" + relMiddlePanelZ + ".T]";

                                        midSide.Z.Formula = exp + "+(" + afh + "-" + props.Count + "*[T])/" + (props.Count + 1);
                                    }
                                }
                                // clone the middle panel
                                else
                                {
                                    // The copy is taken from the current c2, with all its
                                    // formulas, and attached next to it under Interiors, so every
                                    // further side has its own interior node.
                                    c2 = (ComplexNode)interiors.Nodes.Add(c2.Clone(), false);
                                    newNodes.Add(c2);

                                    // The side is searched in the new copy, so its formula is
                                    // written into that copy and not into the first interior.
                                    midSide = c2.FindSingleMiddleSide(false);

                                   if (sideNode.Type == ElementTypes.MiddleSide)
                                    {

                                        var middlePanelW = c2.GetRelPathNode(c2.W.ParsedFormulaStart);
                                        var middlePanelX = c2.GetRelPathNode(c2.X.ParsedFormulaStart);

                                        var relMiddlePanelX = TreeIO.GetRelPath(midSide.FullPath, middlePanelX.FullPath, true);
                                        var relMiddlePanelW = TreeIO.GetRelPath(midSide.FullPath, middlePanelW.FullPath, true);

                                        var afw = "ABS([" + relMiddlePanelW + ".X]-([" + relMiddlePanelX + ".X]+[" + relMiddlePanelX + ".T]))";

                                        var exp = "[" + relMiddlePanelX + ".X]+[" + relMiddlePanelX + ".T]";

                                        // Side i sits after i side thicknesses and i+1 gaps, for
                                        // example start+[T]*1+2*(gap) for the second side.
                                        midSide.X.Formula = exp + "+[T]*" + i + "+" + (i+1) + "*(" + afw + "-" + props.Count + "*[T])/" + (props.Count + 1);
                                    } else {
                                        var middlePanelH = c2.GetRelPathNode(c2.H.ParsedFormulaStart);
                                        var middlePanelZ = c2.GetRelPathNode(c2.Z.ParsedFormulaStart);

                                        var relMiddlePanelZ = TreeIO.GetRelPath(midSide.FullPath, middlePanelZ.FullPath, true);
                                        var relMiddlePanelH = TreeIO.GetRelPath(midSide.FullPath, middlePanelH.FullPath, true);

                                        var afh = "[" + relMiddlePanelH + ".Z]-([" + relMiddlePanelZ + ".Z]+[" + relMiddlePanelZ + ".T])";

                                        var exp = "[" + relMiddlePanelZ + ".Z]+[" + relMiddlePanelZ + ".T]";

                                        midSide.Z.Formula = exp + "+[T]*" + i + "+" + (i+1) + "*(" + afh + "-" + props.Count + "*[T])/" + (props.Count + 1);
                                    }
                                }
                                // A limit from behind sets Ks to "13" on side elements and to "11"
                                // on any other type, matching the codes in SetMiddleSide.
                                if (lim.FromBehind)
                                {
                                    if (sideNode.Type == ElementTypes.MiddleSide)
                                    {
                                        midSide.Ks.Formula = "13";
                                    } else 
                                    {
                                        midSide.Ks.Formula = "11";
                                    }
                                }

                                middleSides.Add(midSide);
                                middleSideComplxNodes.Add(c2);

                            }

                            // Chaining pass: each interior ends where the next middle side starts,
                            // and each interior after the first starts at the far face of the
                            // previous side. Only MiddleSide and MiddleBottom are chained; a Shelf
                            // keeps the formulas set above.
                            for (int i = 0; i < middleSideComplxNodes.Count; i++)
                            {

                                if (i < middleSideComplxNodes.Count -1)
                                {
                                    // The path runs from interior i to the side held by interior
                                    // i+1, so the W or H formula reads that side's position.
                                    var relDim = TreeIO.GetRelPath(middleSideComplxNodes[i].FullPath, middleSides[i+1].FullPath, true);
                                    if (sideNode.Type == ElementTypes.MiddleSide)
                                    {
                                        middleSideComplxNodes[i].W.Formula = "[" + relDim + ".X]-[X]";
                                    } else if (sideNode.Type == ElementTypes.MiddleBottom)
                                    {
                                        middleSideComplxNodes[i].H.Formula = "[" + relDim + ".Z]-[Z]";
                                    }
                                    
                                }


                                if (i > 0)
                                {
                                    var relDim = TreeIO.GetRelPath(middleSideComplxNodes[i].FullPath, middleSides[i - 1].FullPath, true);

                                    if (sideNode.Type == ElementTypes.MiddleSide)
                                    {
                                        // Interior i starts at [X]+[T] of the side in interior
                                        // i-1, which replaces the limit-based X formula set
                                        // earlier.
                                        middleSideComplxNodes[i].X.Formula =  "[" + relDim + ".X]+[" + relDim + ".T]";
                                    } else if (sideNode.Type == ElementTypes.MiddleBottom)
                                    {
                                        middleSideComplxNodes[i].Z.Formula =  "[" + relDim + ".Z]+[" + relDim + ".T]";
                                    }
                                }

                            }
                        }

                    }
                }
                // The macro is appended and saved once per round, after all limits are processed,
                // before SpecialForms.Apply and the next round.
                mac.Append(newNodes);
                mac.SaveEmbededData();
                Megacad.Savecount();

                SpecialForms.Apply(mac);

            }
            return mac;
        }

        /// <summary>
        /// Places fronts on front limits. The front type chooses the limit search: NOT_FRONTA,
        /// VM_FRONTA, or outer fronts. The mode chooses single pick, multiselect, or multiselect
        /// joined into one limit. Each round loads a template and may ask for a door type, then
        /// clones the template per limit. OneFront mode ends after one round; the other modes
        /// repeat until nothing is picked.
        /// </summary>
        public static MTproMacro AddFronta(MTproMacro mac, ElWizTypes frontType, FronteModes mode, bool fromBehind)
        {
            // Only outer fronts may be placed from behind; the flag is cleared for the other two
            // types.
            if (frontType != ElWizTypes.ZUN_FRONTA)
            {
                fromBehind = false;
            }

            ComplexNode c = mac.NodeData as ComplexNode;
            c.MTproMac = mac;
            ComplexNode frontsNode = c.AddCommonNode(CommonNodeNames.Fronts);
            List<Limit> limits;

            // The Limits object is created with LIM_ZUN_FR for all types; the type passed to
            // FindLimits below is what differs.
            Limits l = new Limits(LimitTypes.LIM_ZUN_FR, mac, fromBehind);
            l.MinDep = false;

            if (frontType == ElWizTypes.NOT_FRONTA)
            {
                l.FindLimits(LimitTypes.LIM_NOT_FR, frontsNode.FullPath + ".Dummy");
            }
            else if (frontType == ElWizTypes.VM_FRONTA)
            {
                l.FindLimits(LimitTypes.LIM_VM_FR, frontsNode.FullPath + ".Dummy");
            }
            else
            {
                l.FindLimits(LimitTypes.LIM_ZUN_FR, frontsNode.FullPath + ".Dummy");
            }
            // An empty result from the search ends the command with a message before any dialog is
            // shown.
            if (l.GetLimit(0) == null)
            {
                MessageBox.Show(LanguageSupport.LangSupp.MTpro.LoadString("Message.NoFrontLimit", "Ni najdena nobena meja za postavitev front!"));
                return mac;
            }

            while (true)
            {
                int result = 0;
                if (mode == FronteModes.Multiselect)
                {
                    limits = l.MultiselectLimits();
                }
                else if (mode == FronteModes.SelectToJoin)
                {
                    // JoinSelectedFrontLimits turns the picked limits into the list used below, so
                    // several picks can produce fewer fronts.
                    limits = l.MultiselectLimits();
                    limits = Limits.JoinSelectedFrontLimits(limits);
                }
                else
                {
                    // Single-pick mode uses the true flag of SelectLimit, unlike the interior
                    // commands, which pass false.
                    result = l.SelectLimit(0, true);
                    var lim = l.GetLimit(result);
                    limits = new List<Limit>();
                    if (lim != null) limits.Add(lim);
                }

                if (limits.Count == 0) break;

                Mtsx mt = SelectMtsx(Global.SettingsData.DefFronts);
                if (mt == null)
                    return mac;

                // If the template has a ZDV parameter, its formula is forced to "0" for NOT_FRONTA
                // and to "1" for the other two types, before the parameter dialog is shown.
                if (mt.NodeData.Parameters.Contains("ZDV"))
                {
                    if (frontType == ElWizTypes.NOT_FRONTA)
                    {
                        (mt.NodeData.Parameters["ZDV"] as ParFloat).Formula = "0";
                    }
                    else
                    {
                        (mt.NodeData.Parameters["ZDV"] as ParFloat).Formula = "1";
                    }
                }

                // Cancelling either dialog starts the round again with a new limit pick and a new
                // lookup.
                if (!SetUserVariables(mt)) continue;
                if (!SetMaterials(mt)) continue;

                ComplexNode foMt = mt.NodeData as ComplexNode;

                // The door type is asked once per round and set on the template, so every clone
                // made from it in this round shares the choice; cancel keeps the template's type.
                ElementNode door = foMt.FindSingleDoor();
                if (door != null)
                {
                    using (FormDoorType frmDt = new FormDoorType())
                    {
                        if (frmDt.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            door.Type = frmDt.Type;
                        }
                    }
                }

                // Clones are collected and appended together after the limit loop.
                List<NodeObject> newNodes = new List<NodeObject>();
                foreach (Limit lim in limits)
                {
                    ComplexNode fo = (ComplexNode)foMt.Clone();
                    frontsNode.Nodes.Add(fo, false);
                    // A front placed from behind starts at X2, and its X formula below uses Sx2.
                    if (lim.FromBehind)
                        fo.X.Value = lim.X2;
                    else
                        fo.X.Value = lim.X1;
                    // Inner fronts take the Y2 side of the limit plus 19; all others take Y1.
                    if (frontType == ElWizTypes.NOT_FRONTA)
                        fo.Y.Value = lim.Y2 + 19;
                    else
                        fo.Y.Value = lim.Y1;
                    fo.Z.Value = lim.Z1;
                    fo.W.Value = lim.X2 - lim.X1;
                    fo.D.Value = 0d;
                    fo.H.Value = lim.Z2 - lim.Z1;
                    if (lim.FromBehind)
                        fo.X.Formula = lim.Sx2;
                    else
                        fo.X.Formula = lim.Sx1;
                    // For inner fronts, the Y formula adds [T] of the clone's first element found
                    // by FindFirstKs4OrKs2element, reached by a relative path from the clone.
                    // Without such an element only the GetYformula part remains.
                    if (frontType == ElWizTypes.NOT_FRONTA)
                    {
                        door = fo.FindFirstKs4OrKs2element();
                        string rp;
                        if (door != null)
                        {
                            rp = TreeIO.GetRelPath(fo.FullPath, door.FullPath, true);
                            fo.Y.Formula = lim.GetYformula(lim.Sy2, fo) + "+[" + rp + ".T]";
                        }
                        else
                        {
                            fo.Y.Formula = lim.GetYformula(lim.Sy2, fo);
                        }
                    }
                    else
                    {
                        fo.Y.Formula = lim.GetYformula(lim.Sy1, fo);
                    }
                    fo.Z.Formula = lim.Sz1;
                    // From behind, the front is turned by 180 in Rz and its width runs from [X]
                    // back to Sx1. For example, X2 600 and X1 0 give X 600 with W formula
                    // "[X]-(Sx1)". Otherwise W is Sx2 minus [X].
                    if (lim.FromBehind)
                    {
                        fo.Rz.Formula = "180";
                        fo.W.Formula = "[X]-(" + lim.Sx1 + ")";
                    }
                    else
                    {
                        fo.W.Formula = lim.Sx2 + "-[X]";
                    }
                    // The height formula is measured from the clone's own [Z] up to Sz2 in both
                    // cases.
                    fo.H.Formula = lim.Sz2 + "-[Z]";

                    newNodes.Add(fo);
                }
                mac.Append(newNodes);
                mac.SaveEmbededData();
                Megacad.Savecount();

                SpecialForms.Apply(mac);
                // OneFront mode stops after one successful round; the other modes loop back to the
                // limit pick.
                if (mode == FronteModes.OneFront) break;
            }
            return mac;
        }

        /// <summary>
        /// Adds a worktop or plate template on top of the position. Its Z follows the highest
        /// corpus, or POSH when there is no corpus, and its width and depth follow POSW and POSD. A
        /// Corpus-type template also asks for a height. With keepValue, the lowest corpus is
        /// shortened by the plate's height so the overall height stays the same.
        /// </summary>
        public static MTproMacro AddPlosca(MTproMacro mac, bool keepValue)
        {
            ComplexNode c = mac.NodeData as ComplexNode;
            c.MTproMac = mac;

            // Corpora are ordered by current Z value; with a single corpus, the bottom and top are
            // the same node.
            var corpusList = c.FindComplexNodes(ComplexTypes.Corpus)
                .OrderBy(k => k.Z.Value).ToList();
            ComplexNode bottomCorpus = null;
            ComplexNode topCorpus = null;
            if (corpusList.Count > 0)
            {
                bottomCorpus = corpusList.First();
                topCorpus = corpusList.Last();
            }


            Mtsx mt;
            while (true)
            {
                mt = SelectMtsx(Global.SettingsData.DefPlates);
                if (mt == null)
                    return mac;

                if (!SetUserVariables(mt)) continue;
                if (!SetMaterials(mt)) continue;
                break;
            }

            ComplexNode wt = c.AddCommonNode(CommonNodeNames.Worktops);
            ComplexNode wtMt = mt.NodeData as ComplexNode;

            // Values are set from the position root so the plate has a size before its formulas
            // are solved.
            wtMt.Z.Value = c.H.Value;

            wtMt.W.Value = c.W.Value;
            wtMt.D.Value = c.D.Value;

            string rp = null;
            // Without a corpus the plate sits at POSH. Otherwise it sits on the top corpus, at
            // [Z]+[H] of that corpus.
            if (topCorpus == null)
                wtMt.Z.Formula = "POSH";
            else
            {
                // The path is built from the plate's future full path (worktops path plus its
                // name) because the plate is not attached yet.
                rp = TreeIO.GetRelPath(wt.FullPath + "." + wtMt.Name, topCorpus.FullPath, true);
                wtMt.Z.Formula = "[" + rp + ".Z]+[" + rp + ".H]";
            }

            wtMt.W.Formula = "POSW";
            wtMt.D.Formula = "POSD";

            // Only a Corpus-type template gets the height prompt. Cancelling the prompt keeps the
            // template's own H.
            if (wtMt.Type == ComplexTypes.Corpus)
            {
                string height = wtMt.H.StringValue;
                if (InputBox.Show(null, "", LanguageSupport.LangSupp.MTpro.LoadString("FormPosition.LHig", "Višina:"), ref height, false, 0) == System.Windows.Forms.DialogResult.OK)
                {
                    // If a user parameter named H2 exists, it receives the entered height, is
                    // added to the plate's parameters, and the plate's H formula becomes "[H2]".
                    // Otherwise only the H value is set.
                    ParFloat hack2 = Global.MTproUserParamTable.FirstOrDefault(p => p.Name == "H2") as ParFloat;
                    if (hack2 == null)
                        wtMt.H.Value = MtConvert.StrToFloatCC(height);
                    else
                    {
                        hack2.Value = MtConvert.StrToFloatCC(height);
                        wtMt.Parameters.Add(hack2);
                        wtMt.H.Formula = $"[{hack2.Name}]";
                        wtMt.H.Value = hack2.Value;
                    } 
                }
            }

            // From here on the attached instance returned by Add is used, including for the
            // relative path below.
            wtMt = (ComplexNode)wt.Nodes.Add(wtMt, false);
            if (keepValue && bottomCorpus != null)
            {
                rp = TreeIO.GetRelPath(bottomCorpus.FullPath, wt.FullPath + "." + wtMt.Name, true);
                // The formula is extended, not replaced. For example, "POSH" becomes
                // "POSH-[path.H]", and an empty formula becomes "-[path.H]".
                bottomCorpus.H.Formula += "-[" + rp + ".H]";
                // The redraw happens before Append, and its returned macro replaces mac, so the
                // plate is appended to the redrawn instance.
                mac = mac.Redraw();
            }

            mac.Append(wtMt, null, false, false);
            mac.SaveEmbededData();
            Megacad.Savecount();

            return mac;
        }

        /// <summary>
        /// Adds a base template under the position. With liftKorpus, the first corpus is moved to
        /// sit on top of the base. Otherwise, the base is placed directly below the corpus. With
        /// keepValue, the corpus is shortened by the base height. Width and depth always follow
        /// POSW and POSD.
        /// </summary>
        public static MTproMacro AddPodnozje(MTproMacro mac, bool keepValue, bool liftKorpus)
        {
            ComplexNode c = mac.NodeData as ComplexNode;
            c.MTproMac = mac;
            // Only the first corpus found is linked; with no corpus the base keeps Z 0 and gets no
            // Z link.
            var corpus = c.FindFirstComplexNode(ComplexTypes.Corpus);


            Mtsx mt;
            while (true)
            {
                mt = SelectMtsx(Global.SettingsData.DefBases);
                if (mt == null)
                    return mac;

                if (!SetUserVariables(mt)) continue;
                if (!SetMaterials(mt)) continue;
                break;
            }

            ComplexNode pod = c.AddCommonNode(CommonNodeNames.Bases);
            ComplexNode baseMt = mt.NodeData as ComplexNode;

            // The corpus Z becomes the base's Z plus H. The base's own Z formula is cleared so it
            // stays at the value 0 set next.
            if (liftKorpus && corpus != null)
            {
                string rp = TreeIO.GetRelPath(corpus.FullPath, pod.FullPath + "." + baseMt.Name, true);
                corpus.Z.Formula = "[" + rp + ".Z]+[" + rp + ".H]";
                baseMt.Z.Formula = "";
            }
            baseMt.Z.Value = 0d;

            baseMt.W.Value = c.W.Value;
            baseMt.D.Value = c.D.Value;
            // Without lifting, the base hangs below the corpus: Z is the corpus's Z minus the
            // base's own [H].
            if (!liftKorpus && corpus != null)
            {
                string rp = TreeIO.GetRelPath(pod.FullPath + "." + baseMt.Name, corpus.FullPath, true);
                baseMt.Z.Formula = "[" + rp + ".Z]-[H]";
            }
            baseMt.W.Formula = "POSW";
            baseMt.D.Formula = "POSD";

            pod.Nodes.Add(baseMt, false);
            // Extends the corpus H formula by "-[path.H]", in the same way as the plate in
            // AddPlosca.
            if (keepValue && corpus != null)
            {
                string rp = TreeIO.GetRelPath(corpus.FullPath, pod.FullPath + "." + baseMt.Name, true);
                corpus.H.Formula += "-[" + rp + ".H]";
            }

            // A redraw is only needed when a corpus formula was changed; the returned macro
            // replaces mac before Append.
            if (liftKorpus || keepValue)
                mac = mac.Redraw();

            // The whole Bases common node is appended, not just the new base.
            mac.Append(pod, null, false, false);
            mac.SaveEmbededData();
            Megacad.Savecount();

            return mac;
        }

        /// <summary>
        /// Adds doubling panels on the left and/or right of the position. A given odmos overrides
        /// the template's ODMOS value, and the listener receives the last doubling created. When
        /// saveCount is false, Megacad.Savecount is not called.
        /// </summary>
        public static MTproMacro AddPodvojitev(MTproMacro mac, bool keepValue, bool left, bool right, 
            double odmos = double.NaN, bool saveCount = true, OnPodvojitev podvojitevListener = null)
        {
            ComplexNode c = mac.NodeData as ComplexNode;
            c.MTproMac = mac;

            var corpus = c.FindFirstComplexNode(ComplexTypes.Corpus);
            Mtsx mt;
            // The lookup repeats until both adjustment dialogs are confirmed. A null lookup
            // returns at once, leaving the macro untouched.
            do
            {
                mt = SelectMtsx(Global.SettingsData.DefDoubling);
                if (mt == null)
                    return mac;

                // The override is applied on every pass, because each pass loads a fresh template.
                if (!double.IsNaN(odmos) && mt.NodeData.Parameters.Contains("ODMOS"))
                {
                    (mt.NodeData.Parameters["ODMOS"] as ParFloat).Value = odmos;
                }
            } while (!SetUserVariables(mt) || !SetMaterials(mt));

            // All doublings go under the Doubles common node, and their starting values copy the
            // position's size.
            ComplexNode dvo = c.AddCommonNode(CommonNodeNames.Doubles);
            ComplexNode dvoMt = mt.NodeData as ComplexNode;
            dvoMt.X.Value = 0d;
            dvoMt.Y.Value = 0d;
            dvoMt.Z.Value = 0d;
            dvoMt.W.Value = c.W.Value;
            dvoMt.D.Value = c.D.Value;
            dvoMt.H.Value = c.H.Value;

            string rp = null;
            if (corpus != null)
            {
                rp = TreeIO.GetRelPath(dvo.FullPath + "." + dvoMt.Name, corpus.FullPath, true);
            }

            if (left)
            {
                // Without keepValue, the left doubling is placed outside the position at "-[W]".
                // With keepValue, it stays at 0 and the corpus is moved and narrowed instead.
                if (!keepValue)
                {
                    dvoMt.X.Formula = "-[W]";
                }
                dvoMt.D.Formula = "POSD";
                dvoMt.H.Formula = "POSH";

                dvoMt = (ComplexNode)dvo.Nodes.Add(dvoMt, false);

                if (keepValue && corpus != null)
                {
                    rp = TreeIO.GetRelPath(corpus.FullPath, dvo.FullPath + "." + dvoMt.Name, true);
                    // An empty corpus X formula becomes "[path.W]" rather than "+[path.W]". For
                    // example, "" becomes "[path.W]" and "18" becomes "18+[path.W]".
                    if (string.IsNullOrEmpty(corpus.X.Formula))
                    {
                        corpus.X.Formula = "[" + rp + ".W]";
                    }
                    else
                    {
                        corpus.X.Formula += "+[" + rp + ".W]";
                    }
                    corpus.W.Formula += "-[" + rp + ".W]";
                }
            }

            // The right doubling is a clone of dvoMt. After the left branch, that is the attached
            // left node with its formulas, and its X formula is then replaced below.
            if (right)
            {
                dvoMt = (ComplexNode)dvoMt.Clone();

                dvoMt = (ComplexNode)dvo.Nodes.Add(dvoMt, false);

                // Without a corpus the right doubling starts at POSW. Otherwise it starts at the
                // corpus's X plus W.
                if (corpus == null)
                {
                    dvoMt.X.Formula = "POSW";
                }
                else
                {
                    rp = TreeIO.GetRelPath(dvo.FullPath + "." + dvoMt.Name, corpus.FullPath, true);
                    dvoMt.X.Formula = "[" + rp + ".X]+[" + rp + ".W]";
                }
                dvoMt.D.Formula = "POSD";
                dvoMt.H.Formula = "POSH";

                // Only the corpus width is reduced here; unlike on the left side, its X stays
                // unchanged.
                if (keepValue && corpus != null)
                {
                    rp = TreeIO.GetRelPath(corpus.FullPath, dvo.FullPath + "." + dvoMt.Name, true);
                    corpus.W.Formula += "-[" + rp + ".W]";
                }
            }
            // The listener receives dvoMt, which is the right node when right is set, otherwise
            // the left one or the unattached template.
            if (podvojitevListener != null) podvojitevListener(dvoMt);

            // keepValue changes corpus formulas, so the macro is rebuilt with RedrawFull instead
            // of appending only the Doubles node.
            if (keepValue)
            {
                mac = mac.RedrawFull();
            }
            else
            {
                mac.Append(dvo, null, false, false);
                mac.SaveEmbededData();
            }
            // Callers that add several doublings in a row can pass false and call Savecount once
            // themselves.
            if (saveCount)
            {
                Megacad.Savecount();
            }

            return mac;
        }

        /// <summary>
        /// Adds drawers behind a clicked front element of the current macro. The element's
        /// LIM_PREDAL limits are found, and a material whose hole data fits the first limit's
        /// height is chosen. Either a wizard drawer with drive data is built, or a drawer template
        /// named by the material is loaded and prepared. One drawer per limit is added with
        /// formulas tied to the limit and the clicked element. Save and Savecount run at the end
        /// even when nothing was clicked.
        /// </summary>
        public static MTproMacro AddPredal(MTproMacro mac, bool fromFrontZ)
        {
            ComplexNode c = mac.NodeData as ComplexNode;
            c.MTproMac = mac;
            ComplexNode drawersNode = c.AddCommonNode(CommonNodeNames.Drawers);

            // The pick only accepts entities matching MegaLine.
            MtEntity me = new MtEntity(MegaTypeFlags.MegaLine);
            List<Limit> limits = new List<Limit>();
            string matKey = "";
            Mtsx mtsxAsDrawer = null;

            DriveData selectedDriveFromWizard = null;

            Megacad.Call.SetFuncText(LanguageSupport.LangSupp.MTpro.LoadString("Msg.SelectLic", "Izberi ličnico"));
            Megacad.Call.MouseHelp(LanguageSupport.LangSupp.MTpro.LoadString("Msg.Lic", "Ličnica"),
                LanguageSupport.LangSupp.Cancel, 0);
            // firstLap marks the first drawer, wizardDrawer the "*" material case, and impanded
            // the case where the clicked element lies inside the left limit element.
            bool firstLap = true, wizardDrawer = false, impanded = false;
            if (me.ClickLoopMac())
            {
                // The clicked entity must belong to the macro the wizard is working on; otherwise
                // only the message below is shown.
                if (me.MasterMacId == mac.id)
                {
                    limits.Clear();

                    ElementNode liczOrig = mac.GetNode(me) as ElementNode;

                    // The clicked element's IsRot180 flag is passed as the from-behind flag of the
                    // limit search.
                    Limits l = new Limits(LimitTypes.LIM_PREDAL, mac, liczOrig.IsRot180);
                    l.MinDep = false;

                    l.FindLimits(LimitTypes.LIM_PREDAL, drawersNode.FullPath + ".Dummy");
                    // FindLimit fills limits with the limits matching the clicked element; with
                    // none found the method returns without saving.
                    l.FindLimit(liczOrig, limits);

                    if (limits.Count > 0)
                    {
                        // The material list is filtered by the first limit's height. For example,
                        // Z1 100 and Z2 496 give "396", so MH_DOUBLE1 + MH_DOUBLE2 + MH_DEP must
                        // not exceed 396.
                        string height = MtConvert.FormatUni(limits[0].Z2 - limits[0].Z1);

                        using (FormLookup flm = new FormLookup(LookupTypes.LookupMaterials))
                        {
                            // The query text is built by concatenation, including the formatted
                            // height; the numeric codes are used as they are.
                            flm.SelectSQL = "SELECT * FROM MATERIALS JOIN MATHOLES " +
                            " ON MAT_KEY = MH_MAT_KEY WHERE MH_HOLE_TYPE = " +
                            4 +
                            " AND MH_INT1 = 0 AND MH_DOUBLE1 + MH_DOUBLE2 + MH_DEP <= " + height +
                            " AND MAT_DRILL=" + 6.ToString() + " ORDER BY MAT_KEY;";

                            if (flm.ShowDialog() == DialogResult.OK)
                            {
                                matKey = flm.KeyValue;
                            }
                            else
                            {
                                return mac;
                            }
                        }

                        // The material record supplies the template name, extra parameters and
                        // runner data used below.
                        MaterialDrawer md = new MaterialDrawer(matKey);

                        string fullpath = "";
                        // A material without an MtsxElement ends the command silently.
                        if (!string.IsNullOrEmpty(md.MtsxElement))
                        {
                            fullpath = md.MtsxElement;
                        }
                        else
                        {
                            return mac;
                        }

                        // A name starting with "*" marks a wizard drawer: no template file is
                        // loaded, and the drive data comes from FormDrivesData.
                        if (fullpath.StartsWith("*"))
                        {
                            wizardDrawer = true;
                            using (FormDrivesData frmDd = new FormDrivesData())
                            {
                                if (frmDd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                                {
                                    return mac;
                                }
                                selectedDriveFromWizard = frmDd.SelectedDriveData;
                            }
                        }
                        else
                        {
                            // The name is resolved under MtsxPath and its extension forced to
                            // mtsx, so "sub\a" becomes "sub\a.mtsx" and "a.dat" becomes "a.mtsx".
                            fullpath = Path.Combine(Global.Params.MtsxPath, fullpath);
                            fullpath = Path.ChangeExtension(fullpath, "mtsx");

                            mtsxAsDrawer = Mtsx.Create(fullpath);
                            if (mtsxAsDrawer == null)
                            {
                                MessageBox.Show("File not found: " + fullpath);
                                return mac;
                            }
                            // TipOn, TipMot, Ins, OffL and OffR are read through the indexer
                            // without a null check, so the drawer template must define them.
                            mtsxAsDrawer.NodeData.Parameters["TipOn"].Value = 0;
                            mtsxAsDrawer.NodeData.Parameters["TipOn"].Formula = "";
                            mtsxAsDrawer.NodeData.Parameters["TipMot"].Value = 0;
                            mtsxAsDrawer.NodeData.Parameters["TipMot"].Formula = "";

                            mtsxAsDrawer.NodeData.Parameters["Ins"].Value = 0;
                            // The drawer counts as inset when the clicked element's X is at or
                            // past the inner face of the left limit element (its X plus T). Then
                            // OffL and OffR formulas are cleared; otherwise both become "0".
                            if (liczOrig.X.Value >= limits[0].Left.X.Value + limits[0].Left.T.Value)
                            {
                                mtsxAsDrawer.NodeData.Parameters["OffL"].Formula = "";
                                mtsxAsDrawer.NodeData.Parameters["OffR"].Formula = "";
                                impanded = true;
                            }
                            else
                            {
                                mtsxAsDrawer.NodeData.Parameters["OffL"].Formula = "0";
                                mtsxAsDrawer.NodeData.Parameters["OffR"].Formula = "0";
                            }

                            // RDN2, OFREL and DVZ are optional and checked for null before use.
                            var ParFloatRDN2 = mtsxAsDrawer.NodeData.Parameters["RDN2"];
                            var ParFloatOFREL = mtsxAsDrawer.NodeData.Parameters["OFREL"];
                            var VP_PAR = mtsxAsDrawer.NodeData.Parameters["DVZ"];

                            // The current values of RDN2 and OFREL are frozen into their formulas
                            // as text, unless the material's list below releases them.
                            if (ParFloatRDN2 != null)
                            {
                                ParFloatRDN2.Formula = ParFloatRDN2.Value.ToString();
                            }
                            if (ParFloatOFREL != null)
                            {
                                ParFloatOFREL.Formula = ParFloatOFREL.Value.ToString();
                            }

                            if (VP_PAR != null)
                            {
                                VP_PAR.Formula = "0";
                                VP_PAR.Value = 0d;
                            }

                            // The detail parameter name depends on the UI language: ZAH for
                            // Hrvatski, MTN for Deutsch, SOJ for any other language. Its value is
                            // frozen the same way.
                            string detailNr = "SOJ";
                            if (Global.Params.Language == LanguageSupport.Languages.Hrvatski)
                                detailNr = "ZAH";
                            else if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                                detailNr = "MTN";

                            var ParFloatDetailNr = mtsxAsDrawer.NodeData.Parameters[detailNr];

                            if (ParFloatDetailNr != null)
                            {
                                ParFloatDetailNr.Formula = ParFloatDetailNr.Value.ToString();
                            }

                            // Each named material parameter found in the template is applied. RDN2
                            // is special: it clears the formulas of RDN2, OFREL and DVZ instead of
                            // setting a value.
                            foreach (MtsxParam mp in md.MtsxParameters)
                            {
                                if (!string.IsNullOrWhiteSpace(mp.Name))
                                {
                                    var plf = mtsxAsDrawer.NodeData.Parameters[mp.Name];
                                    if (plf != null)
                                    {
                                        if (mp.Name == "RDN2")
                                        {
                                            plf.Formula = "";
                                            if (ParFloatOFREL != null)
                                                ParFloatOFREL.Formula = "";
                                            if (VP_PAR != null)
                                                VP_PAR.Formula = "";
                                        }
                                        else
                                        {
                                            // Other parameters get the material's value both as
                                            // value and as a FormatUni formula, which overrides
                                            // anything the template computed.
                                            plf.Value = mp.Value;
                                            plf.Formula = MtConvert.FormatUni(mp.Value);
                                        }

                                    }
                                }
                            }

                            // Cancelling either dialog returns before the final save, so nothing
                            // of this command is kept.
                            if (!SetUserVariables(mtsxAsDrawer)) return mac;
                            if (!SetMaterials(mtsxAsDrawer)) return mac;
                        }
                    }
                    else
                    {
                        return mac;
                    }


                    // Drawers are collected and appended in one call after the loop.
                    List<NodeObject> newNodes = new List<NodeObject>();
                    foreach (var limit in limits)
                    {
                        DrawerComplexNode predal = null;

                        // A wizard drawer node is built from the chosen drive data, and its MatV
                        // holds that data's ToString text; a template drawer is a clone whose MatV
                        // holds the material key.
                        if (wizardDrawer)
                        {
                            predal = new WizardDrawerNode("Predal", selectedDriveFromWizard);
                            predal = drawersNode.Nodes.Add(predal, false) as WizardDrawerNode;
                            predal.MatV.Value = selectedDriveFromWizard.ToString();
                        }
                        else
                        {
                            predal = (DrawerComplexNode)mtsxAsDrawer.NodeData.Clone();
                            predal = drawersNode.Nodes.Add(predal, false) as DrawerComplexNode;
                            predal.MatV.Value = matKey;
                        }

                        // For an inset drawer, the DistL and DistR children get "-POSD-[.Y]"
                        // appended to their Y formula and "+POSD+[.Y]" to their L formula; missing
                        // children are skipped.
                        if (impanded)
                        {
                            var distL = predal.Nodes.FirstOrDefault(n => n.Name == "DistL") as ElementNode;
                            var distR = predal.Nodes.FirstOrDefault(n => n.Name == "DistR") as ElementNode;
                            if (distL != null)
                            {
                                distL.Y.Formula += "-POSD-[.Y]";
                                distL.L.Formula += "+POSD+[.Y]";
                            }
                            if (distR != null)
                            {
                                distR.Y.Formula += "-POSD-[.Y]";
                                distR.L.Formula += "+POSD+[.Y]";
                            }
                        }

                        // The path from the drawer to the clicked element is used for Y and Z
                        // below and for the base path derived from it.
                        string rpLiczBaza = TreeIO.GetRelPath(predal.FullPath, liczOrig.FullPath, true);
                        string baseLiczMac = null;
                        // The base path keeps the third and fourth dot-separated parts behind
                        // "..". For example, "..a.b.c" splits into "", "", "a", "b", "c" and gives
                        // "..a.b". Paths with fewer than four parts leave it null.
                        string[] tokens = rpLiczBaza.Split('.');
                        if (tokens.Length >= 4)
                        {
                            baseLiczMac = ".." + tokens[2] + "." + tokens[3];
                        }

                        // X starts at Sx1 plus the drawer's own [OffL], and the width below ends
                        // at Sx2 minus [OffR].
                        predal.X.Formula = limit.Sx1 + "+[OffL]";
                        predal.Y.Formula = "[" + rpLiczBaza + ".Y]";

                        // the first drawer is positioned on the selected front
                        if (firstLap)
                        {
                            // Only the first drawer may follow the clicked element's Z: it does
                            // when that element is not below the limit bottom, or when fromFrontZ
                            // is set. All other drawers start at Sz1.
                            if (liczOrig.Z.Value >= limit.Z1 || fromFrontZ)
                            {
                                predal.Z.Formula = "[" + rpLiczBaza + ".Z]";
                            }
                            else
                            {
                                predal.Z.Formula = limit.Sz1;
                            }
                            firstLap = false;
                        }
                        else
                        {
                            predal.Z.Formula = limit.Sz1;
                        }


                        string ofLonFormulaAppndix = "";
                        if (baseLiczMac != null)
                        {
                            string lvl = "[" + baseLiczMac + ".ZRK]";

                            // With ZRK from the base path as v, the appendix is v for 0..3, v-2
                            // for values above 3 up to 5, and 0 otherwise. For example, 5 gives 3
                            // and 7 gives 0.
                            ofLonFormulaAppndix = "ifelse((" + lvl + ">=0) AND (" + lvl + "<=3);" + lvl + ";(" + lvl + ">3) AND (" + lvl + "<=5);" + lvl + "-2;0)";
                        }

                        predal.W.Formula = limit.Sx2 + "-[X]-[OffR]";
                        // The depth runs from Sy1 to [Y], shortened by the appendix when one was
                        // built.
                        predal.D.Formula = limit.Sy1 + "-[Y]" + (ofLonFormulaAppndix == "" ? "" : "-" + ofLonFormulaAppndix);
                        predal.H.Formula = limit.Sz2 + "-[Z]";

                        // OfLon gets the same appendix text, or an empty formula without a base
                        // path.
                        predal.OfLon.Formula = ofLonFormulaAppndix;

                        // For an element turned by 180, depth is measured the other way, the
                        // drawer gets Rz 180, and X, W and Y are rebuilt on TSX and TSY
                        // references. Both limit elements' [T] are subtracted from the width.
                        if (liczOrig.IsRot180)
                        {
                            predal.D.Formula = "[Y]-" + limit.Sy1;
                            predal.Rz.Value = 180;

                            string xOffR = "-[" + TreeIO.GetRelPath(predal.FullPath, limit.Left.FullPath, true) + ".T]";
                            string xOffL = "-[" + TreeIO.GetRelPath(predal.FullPath, limit.Right.FullPath, true) + ".T]";

                            // Rewriting ".X]" to ".TSX]" turns, for example, "[..L.X]" into
                            // "[..L.TSX]", so every X reference in the two limit formulas is
                            // replaced.
                            predal.W.Formula = limit.Sx2.Replace(".X]", ".TSX]") + "-" + limit.Sx1.Replace(".X]", ".TSX]") + xOffR + xOffL;
                            predal.X.Formula = limit.Sx2.Replace(".X]", ".TSX]");

                            predal.Y.Formula = predal.Y.Formula.Replace(".Y]", ".TSY]");

                        }
                        // Each configured drawer is added to newNodes for the single Append after
                        // the loop.
                        newNodes.Add(predal);
                    }
                    mac.Append(newNodes);
                }
                else
                {
                    MessageBox.Show(LanguageSupport.LangSupp.MTpro.LoadString("Message.NotSamePos", "Izbrani element ne pripada aktualni poziciji, ki je izbrana za dodajanje elementov!"));
                }
            }
            // These run whether or not a drawer was added, including when the click was cancelled
            // or hit another macro.
            mac.SaveEmbededData();
            Megacad.Savecount();

            return mac;
        }

        /// <summary>
        /// Adds inner drawers into interior limits. The user picks one or several LIM_NOT limits
        /// and a material with inner hole data. The template named by the material is loaded and
        /// prepared, then one drawer per limit is created. Multiply drawers and plain drawers get
        /// different anchoring. Every early exit returns without saving.
        /// </summary>
        public static MTproMacro AddNotPredal(MTproMacro mac, bool multiselect, bool minDep)
        {
            string matKey = "";
            Mtsx mtsxAsDrawer = null;
            ComplexNode c = mac.NodeData as ComplexNode;
            c.MTproMac = mac;
            List<Limit> limits;
            ComplexNode drawersNode = c.AddCommonNode(CommonNodeNames.Drawers);

            // Unlike AddPredal, the limit search never uses the from-behind flag.
            Limits l = new Limits(LimitTypes.LIM_NOT, mac, false);
            l.MinDep = minDep;
            l.FindLimits(LimitTypes.LIM_NOT, drawersNode.FullPath + ".Dummy");
            if (multiselect)
            {
                limits = l.MultiselectLimits();
            }
            else
            {
                // SelectLimit's index may map to null, which leaves the list empty and ends the
                // command.
                var lim = l.GetLimit(l.SelectLimit(0, false));
                limits = new List<Limit>();
                if (lim != null) limits.Add(lim);
            }
            if (limits.Count == 0) return mac;

            using (FormLookup flm = new FormLookup(LookupTypes.LookupMaterials))
            {
                // This filter requires MH_INT1 or MH_INT2 to be 1, while AddPredal requires
                // MH_INT1 to be 0 and a fitting height.
                flm.SelectSQL = "SELECT * FROM MATERIALS JOIN MATHOLES " +
                    " ON MAT_KEY = MH_MAT_KEY WHERE MH_HOLE_TYPE = " +
                    4 +
                    " AND (MH_INT1 = 1 OR MH_INT2 = 1) AND MAT_DRILL=" + 6.ToString() + " ORDER BY MAT_KEY;";

                if (flm.ShowDialog() == DialogResult.OK)
                {
                    matKey = flm.KeyValue;
                }
                else
                {
                    return mac;
                }
            }
            // A material without an MtsxElement ends the command quietly.
            MaterialDrawer md = new MaterialDrawer(matKey);

            string fullpath = "";
            if (!string.IsNullOrEmpty(md.MtsxElement))
            {
                fullpath = md.MtsxElement;
            }
            else
            {
                return mac;
            }

            // Same resolution as in AddPredal, but here there is no "*" wizard case and no message
            // when the file is missing.
            fullpath = Path.Combine(Global.Params.MtsxPath, fullpath);
            fullpath = Path.ChangeExtension(fullpath, "mtsx");

            mtsxAsDrawer = Mtsx.Create(fullpath);
            if (mtsxAsDrawer == null)
            {
                return mac;
            }
            // The same unchecked parameters as in AddPredal must exist. OffL and OffR are always
            // cleared here, not chosen by inset position.
            mtsxAsDrawer.NodeData.Parameters["TipOn"].Value = 0;
            mtsxAsDrawer.NodeData.Parameters["TipOn"].Formula = "";
            mtsxAsDrawer.NodeData.Parameters["TipMot"].Value = 0;
            mtsxAsDrawer.NodeData.Parameters["TipMot"].Formula = "";
            mtsxAsDrawer.NodeData.Parameters["OffL"].Formula = "";
            mtsxAsDrawer.NodeData.Parameters["OffR"].Formula = "";


            // Same language rule as in AddPredal.
            string detailNr = "SOJ";
            if (Global.Params.Language == LanguageSupport.Languages.Hrvatski)
                detailNr = "ZAH";
            else if (Global.Params.Language == LanguageSupport.Languages.Deutsch)
                detailNr = "MTN";

            var ParFloatDetailNr = mtsxAsDrawer.NodeData.Parameters[detailNr];

            if (ParFloatDetailNr != null)
            {
                ParFloatDetailNr.Formula = ParFloatDetailNr.Value.ToString();
            }

            // DVZ is forced to 0 in both value and formula before the material parameters are
            // applied.
            var VP_PAR = mtsxAsDrawer.NodeData.Parameters["DVZ"];
            if (VP_PAR != null)
            {
                VP_PAR.Formula = "0";
                VP_PAR.Value = 0d;
            }


            foreach (MtsxParam mp in md.MtsxParameters)
            {
                if (!string.IsNullOrWhiteSpace(mp.Name))
                {
                    var plf = mtsxAsDrawer.NodeData.Parameters[mp.Name];
                    if (plf != null)
                    {
                        // Here the detail parameter is the special case: a material entry with
                        // that name only clears its formula. Every other entry sets value and
                        // formula, RDN2 included.
                        if (mp.Name == detailNr)
                        {
                            plf.Formula = "";
                        }
                        else
                        {
                            plf.Value = mp.Value;
                            plf.Formula = MtConvert.FormatUni(mp.Value);
                        }
                    }
                }
            }

            // Cancelling either dialog leaves without saving.
            if (!SetUserVariables(mtsxAsDrawer)) return mac;
            if (!SetMaterials(mtsxAsDrawer)) return mac;

            // The loaded template root is cloned for each limit and never attached itself.
            NodeObject draw = mtsxAsDrawer.NodeData;
            foreach (var limit in limits)
            {
                // Multiply drawers are tested first, so a node matching both types takes this
                // branch. A root of any other type produces no drawer.
                if (draw is DrawerMultiplyComplexNode)
                {
                    DrawerMultiplyComplexNode drawer = (DrawerMultiplyComplexNode)draw.Clone();

                    drawersNode.Nodes.Add(drawer, false);

                    drawer.MatV.Value = matKey;
                    // Values give an immediate size from the limit, for example X1 18 and X2 582
                    // give W 564, and the formulas keep it linked.
                    drawer.X.Value = limit.X1;
                    drawer.Y.Value = limit.Y1;
                    drawer.Z.Value = limit.Z1;
                    drawer.W.Value = limit.X2 - limit.X1;
                    drawer.D.Value = limit.Y2 - limit.Y1;
                    drawer.H.Value = limit.Z2 - limit.Z1;

                    drawer.X.Formula = limit.Sx1;
                    drawer.Y.Formula = limit.Sy1;
                    drawer.Z.Formula = limit.Sz1;
                    drawer.W.Formula = limit.Sx2 + "-[X]";
                    // The depth is the distance between Sy1 and the Y formula GetYformula builds
                    // from Sy2.
                    drawer.D.Formula = limit.Sy1 + "-(" + limit.GetYformula(limit.Sy2, drawer) + ")";
                    drawer.H.Formula = limit.Sz2 + "-[Z]";

                    mac.Append(drawer, null, false, false);
                }
                else if (draw is DrawerComplexNode)
                {
                    // Plain drawers take OfLon from the material record and get Ins set to 1
                    // before they are attached.
                    DrawerComplexNode drawer = (DrawerComplexNode)draw.Clone();
                    drawer.Parameters["OfLon"].Value = md.OfLon;
                    drawer.Parameters["Ins"].Value = 1;

                    drawersNode.Nodes.Add(drawer, false);

                    drawer.MatV.Value = matKey;
                    drawer.X.Value = limit.X1;
                    // Plain drawers start at Y2 with the Y formula from Sy2, and reserve [OffL]
                    // and [OffR] in X and W.
                    drawer.Y.Value = limit.Y2;
                    drawer.Z.Value = limit.Z1;
                    drawer.W.Value = limit.X2 - limit.X1;
                    drawer.D.Value = limit.Y2 - limit.Y1;
                    drawer.H.Value = limit.Z2 - limit.Z1;

                    drawer.X.Formula = limit.Sx1 + "+[OffL]";
                    drawer.Y.Formula = limit.GetYformula(limit.Sy2, drawer);
                    drawer.Z.Formula = limit.Sz1;
                    drawer.W.Formula = limit.Sx2 + "-[X]-[OffR]";
                    drawer.D.Formula = limit.Sy1 + "-(" + limit.GetYformula(limit.Sy2, drawer) + ")";
                    drawer.H.Formula = limit.Sz2 + "-[Z]";

                    // Each drawer is appended on its own, inside the loop, and the save runs once
                    // after it.
                    mac.Append(drawer, null, false, false);
                }
            }

            mac.SaveEmbededData();
            Megacad.Savecount();

            return mac;
        }


        /// <summary>
        /// Adds a vertical middle panel between two doors that sit side by side. Horizontal door
        /// pairs are listed, and for each pair that lies inside an interior limit a red preview box
        /// is shown. The user steps through these pairs, and the first pair where GetPntInv3D
        /// returns false gets the panel. Nothing happens without fronts, doors or adjacent pairs.
        /// </summary>
        public static MTproMacro AddMiddleSide(MTproMacro mac)
        {
            ComplexNode mtInt = mac.NodeData as ComplexNode;
            mtInt.MTproMac = mac;
            var fronts = mtInt.GetCommonNode(CommonNodeNames.Fronts);
            if (fronts == null) return mac;
            // Only DoorLeft and DoorRight elements below the fronts node are paired here; drawer
            // fronts are used only by AddMiddleBottom.
            var doors = ListDoors(fronts);

            if (doors.Count == 0) return mac;
            var doorPairs = GetAdjacentDoorsHorizontal(doors);
            if (doorPairs.Count == 0) return mac; // no adjacent door pairs

            // The Interiors node is created if needed, and its path is the base for the limit
            // search and the new panel.
            ComplexNode interiors = mtInt.AddCommonNode(CommonNodeNames.Interiors);
            Limits l = new Limits(LimitTypes.LIM_NOT, mac);
            l.MinDep = false;
            l.FindLimits(LimitTypes.LIM_NOT, interiors.FullPath + ".Dummy");

            new EntityList() { Filter = MegaTypeFlags.MegaLine }.EntityLoop();
            CPara para = new CPara();
            // anyLimit records whether any pair matched a limit in the pass, so the loop cannot
            // cycle forever over pairs without limits.
            bool anyLimit = false;

            // The index is advanced inside the loop so the wrap check at the bottom sees the
            // already incremented value.
            for (int i = 0; i < doorPairs.Count;)
            {
                var pair = doorPairs[i++];
                var left = pair.Item1;
                var right = pair.Item2;
                // The limit is the first in l.Items that contains the centres of both doors in X
                // and Z.
                var lim = GetBestLimit(l.Items, left, right);
                if (lim != null)
                {
                    anyLimit = true;
                    // The preview spans the gap between the doors. For example, a left door at X 0
                    // with W 298 and a right door at X 302 give newx 298 and w 4. Height runs from
                    // the bottom limit element's top face to the top element's Z.
                    double newx = left.X.Value + left.W.Value;
                    double newy = left.Y.Value;
                    double newz = lim.Bottom.Z.Value + lim.Bottom.T.Value;
                    double w = right.X.Value - newx;
                    double h = (lim.Top.Z.Value) - newz;
                    double d = (lim.Back.Y.Value) - (newy + left.T.Value);
                    // The box is built in local coordinates, turned by the macro's Phi about Z,
                    // then moved to the macro's position so it lines up with the drawing.
                    CMat44 boxlcs = new CMat44();
                    boxlcs.SetToIdentity();
                    boxlcs.Origin = new CPoint3D(newx + w / 2, newy + d / 2, newz + h / 2);
                    boxlcs.RotateAxisZ(mac.Phi);
                    boxlcs.Move(mac.Position);

                    // The cuboid is only used to draw the preview and is not added to the macro.
                    CMegaObj3D box = Megacad.Call.CreateCuboid(w, d, h, boxlcs);
                    box.attr.lay = 65535;
                    box.attr.wid = 5;
                    box.attr.rgb = Color.Red;

                    // The callback draws with para.lcs, so it gets a new matrix for each preview.
                    para.lcs = new CMat44();

                    para.drwobj = Megacad.Call.BegDrawInvObj3D(box);

                    // GetPntInv3D shows the preview through DrawTempObject while the point is
                    // picked, and writes the picked point into para.pntMouse.
                    var canContinue = Megacad.Call.GetPntInv3D(para.pntMouse, false, DrawTempObject, para);

                    Megacad.Call.EndDrawInvObj3D(para.drwobj);

                    // A false result takes the previewed pair and ends the command; a true result
                    // moves on to the next pair.
                    if (!canContinue)
                    {
                        createMiddleSide(mac, pair, interiors, lim);
                        break;
                    }
                }
                // After the last pair the index wraps to 0, but only if at least one pair had a
                // limit in the pass.
                if (i == doorPairs.Count)
                {
                    if (!anyLimit) break;
                    i = 0;
                }
            }
            return mac;
        }

        /// <summary>
        /// Lists every DoorLeft and DoorRight element below node.
        /// </summary>
        static List<ElementNode> ListDoors(NodeObject node)
        {
            return node.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight);
        }

        /// <summary>
        /// Same as ListDoors, but also lists DrawerFront elements; AddMiddleBottom uses this wider
        /// set.
        /// </summary>
        public static List<ElementNode> ListDoorsAndDrawersFronts(NodeObject node)
        {
            return node.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DrawerFront);
        }

        /// <summary>
        /// Pairs doors that sit next to each other with a narrow gap. Every ordered pair of
        /// different doors is tested, so n doors need n*(n-1) checks. Only the left-to-right order
        /// passes, because the gap must be positive.
        /// </summary>
        static List<Tuple<ElementNode, ElementNode>> GetAdjacentDoorsHorizontal(List<ElementNode> doors)
        {
            List<Tuple<ElementNode, ElementNode>> result = new List<Tuple<ElementNode, ElementNode>>();
            for (int i = 0; i < doors.Count; i++)
            {
                for (int j = 0; j < doors.Count; j++)
                {
                    if (i != j)
                    {
                        var door1 = doors[i];
                        var door2 = doors[j];
                        // make sure they are on the same Z and Y offset
                        if (Compare.IsEqual(door1.Z.Value, door2.Z.Value) && Compare.IsEqual(door1.Y.Value, door2.Y.Value))
                        {
                            // The gap runs from door1's right edge (X plus W) to door2's X. For
                            // example, 0+298 and 302 give 4, which is inside the (0, 25) range;
                            // the reverse order gives a negative gap.
                            double left = door1.X.Value + door1.W.Value;
                            double right = door2.X.Value;
                            double width = right - left;
                            // make sure they are within 25mm from each other
                            if (width > 0 && width < 25)
                            {
                                result.Add(new Tuple<ElementNode, ElementNode>(door1, door2));
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Vertical counterpart of GetAdjacentDoorsHorizontal. X and Y must match, and the gap runs
        /// from the first element's Z plus L to the second element's Z, so each pair comes out as
        /// (lower, upper).
        /// </summary>
        static List<Tuple<ElementNode, ElementNode>> GetAdjacentElementsVertical(List<ElementNode> elements)
        {
            List<Tuple<ElementNode, ElementNode>> result = new List<Tuple<ElementNode, ElementNode>>();
            for (int i = 0; i < elements.Count; i++)
            {
                for (int j = 0; j < elements.Count; j++)
                {
                    if (i != j)
                    {
                        var door1 = elements[i];
                        var door2 = elements[j];
                        // make sure they are on the same X and Y offset
                        if (Compare.IsEqual(door1.X.Value, door2.X.Value) && Compare.IsEqual(door1.Y.Value, door2.Y.Value))
                        {
                            // Example: a lower front at Z 100 with L 396 and an upper one at Z 500
                            // give a gap of 4, so the pair is kept.
                            double front = door1.Z.Value + door1.L.Value;
                            double back = door2.Z.Value;
                            double height = back - front;
                            // make sure they are within 25mm from each other
                            if (height > 0 && height < 25)
                            {
                                result.Add(new Tuple<ElementNode, ElementNode>(door1, door2));
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Creates the vertical panel for a confirmed door pair. A DefInsides template is loaded
        /// and cloned under Interiors, and its formulas are tied through P to the two doors and the
        /// limit's back, bottom and top elements. Cancelling any dialog leaves without changes.
        /// </summary>
        static void createMiddleSide(MTproMacro mac, Tuple<ElementNode, ElementNode> selPair, ComplexNode interiorNode, Limit limit)
        {
            // Unlike the other commands, materials are confirmed before user variables here.
            Mtsx mtsx = SelectMtsx(Global.SettingsData.DefInsides);
            if (mtsx == null) return;
            // Each failed dialog returns at once, without reopening the lookup.
            if (!SetMaterials(mtsx)) return;
            if (!SetUserVariables(mtsx)) return;
            ComplexNode th = mtsx.NodeData as ComplexNode;
            ComplexNode newNode = th.Clone() as ComplexNode;
            newNode = interiorNode.Nodes.Add(newNode, false) as ComplexNode;

            ElementNode left = selPair.Item1;
            ElementNode right = selPair.Item2;

            // The panel starts at the left door's right edge, [X] plus [W] of that door, and its
            // width ends at the right door's X.
            newNode.X.Formula = P(newNode, left, "X") + "+" + P(newNode, left, "W");
            // Y and D are measured from the back limit element's Y minus its T; the depth reaches
            // forward to the left door's Y.
            newNode.Y.Formula = P(newNode, limit.Back, "Y") + "-" + P(newNode, limit.Back, "T");
            // The panel sits on the bottom limit element's top face.
            newNode.Z.Formula = P(newNode, limit.Bottom, "Z") + "+" + P(newNode, limit.Bottom, "T");

            // panel
            newNode.W.Formula = P(newNode, right, "X") + "-(" + P(newNode, left, "X") + "+" + P(newNode, left, "W") + ")";
            newNode.D.Formula = P(newNode, limit.Back, "Y") + "-" + P(newNode, limit.Back, "T") + "-" + P(newNode, left, "Y");
            // The height embeds the Z formula text in parentheses instead of referencing the
            // panel's own [Z].
            newNode.H.Formula = P(newNode, limit.Top, "Z") + "-(" + newNode.Z.Formula + ")";

            mac.Append(newNode, null, false, false);
            mac.SaveEmbededData();
            Megacad.Savecount();
        }

        /// <summary>
        /// Builds a bracketed reference from currentNode to a parameter of targetNode. A multiply
        /// wrapper is replaced by its parent element, and for Z its index times the multiply
        /// parent's Zof is added.
        /// </summary>
        public static string P(NodeObject currentNode, NodeObject targetNode, string param)
        {
            int eno = -1;
            // The wrapper's Idx is remembered before targetNode is replaced by its parent element.
            if (targetNode is MultiplyWrapperNode)
            {
                eno = (targetNode as MultiplyWrapperNode).Idx;
                targetNode = targetNode.Parent as ElementNode;
            }
            // The relative path is computed from currentNode to the target element, not to the
            // wrapper.
            string rp = TreeIO.GetRelPath(currentNode.FullPath, targetNode.FullPath, true);
            string expr = "[" + rp + "." + param + "]";
            // A path ending in a dot is joined to the parameter name without another dot. For
            // example, ".." with X gives "[..X]" rather than "[...X]".
            if (rp.EndsWith("."))
            {
                expr = "[" + rp + param + "]";
            }
            // Only Z gets the copy offset. For example, index 2 gives "([path.Z]+2*[path2.Zof])".
            // The recursive call targets the multiply parent, which is not a wrapper, so it adds
            // no further term.
            if (eno != -1 && param == "Z")
            {
                var target = targetNode.GetMultyParent();
                expr = expr + "+" + eno + "*" + P(currentNode, target, "Zof");
                expr = "(" + expr + ")";
            }
            return expr;

        }


        /// <summary>
        /// Preview callback for GetPntInv3D. It redraws the invisible object with the matrix stored
        /// in para and returns 0.
        /// </summary>
        static CB_Return DrawTempObject(object oPara)
        {
            CPara para = (CPara)oPara;
            if (para != null)
            {
                Megacad.Call.DrawInvObj3D(para.drwobj, para.lcs);
            }
            return 0;
        }

        /// <summary>
        /// Returns the first limit in list order whose X and Z range contains the centres of both
        /// elements, or null when none does. No other ranking is applied.
        /// </summary>
        static Limit GetBestLimit(List<Limit> limits, ElementNode left, ElementNode right)
        {
            foreach (Limit lim in limits)
            {
                if (WithinXZ(lim, left) && WithinXZ(lim, right))
                {
                    return lim;
                }
            }
            return null;
        }

        /// <summary>
        /// The bounds are inclusive. For example, X 0 with W 300 gives a centre of 150, which lies
        /// within X1 18 and X2 582.
        /// </summary>
        static bool WithinXZ(Limit limit, ElementNode node)
        {
            // The vertical centre uses L rather than a height parameter, matching the Z+L edges
            // used by the vertical pairing.
            double x = node.X.Value + node.W.Value * 0.5;
            double z = node.Z.Value + node.L.Value * 0.5;
            return (x >= limit.X1 && x <= limit.X2) && (z >= limit.Z1 && z <= limit.Z2);
        }


        /// <summary>
        /// Adds a horizontal middle panel between two vertically adjacent fronts. Doors and drawer
        /// fronts are gathered, and each element of a multiply group is expanded into one wrapper
        /// per copy. Vertical pairs inside an interior limit are previewed in turn, as in
        /// AddMiddleSide, and the confirmed pair gets the panel.
        /// </summary>
        public static MTproMacro AddMiddleBottom(MTproMacro mac)
        {
            ComplexNode mt = mac.NodeData as ComplexNode;
            mt.MTproMac = mac;
            var fronts = mt.GetCommonNode(CommonNodeNames.Fronts);
            if (fronts == null) return mac;

            // Drawer fronts take part here, so a panel can be placed between a drawer front and a
            // door.
            var elements = ListDoorsAndDrawersFronts(fronts);
            if (elements.Count == 0) return mac;

            List<ElementNode> finalElementList = new List<ElementNode>();
            for (int i = 0; i < elements.Count; i++)
            {
                ElementNode e = elements[i];
                // A front without a multiply parent is used as it is; one with a parent stands for
                // several copies stacked in Z.
                var mul = e.GetMultyParent();
                if (mul == null)
                {
                    finalElementList.Add(e);
                }
                else
                {
                    // Zn gives the number of copies, and each gets a wrapper with index k from 0.
                    // A count of 0 removes the element from the list.
                    int cnt = mul.Zn.ValueInt;
                    for (int k = 0; k < cnt; k++)
                    {
                        finalElementList.Add(new MultiplyWrapperNode(mul, e, k));
                    }
                }
            }
            // The expanded list replaces the original, so the pairing sees each copy as its own
            // element.
            elements = finalElementList;

            // get doors
            var doorPairs = GetAdjacentElementsVertical(elements);
            // Without a vertically adjacent pair the command ends before the Interiors node is
            // created.
            if (doorPairs.Count == 0) return mac; // no adjacent door pairs

            // From here on the flow is the same as in AddMiddleSide: limits, preview loop, wrap,
            // then creation.
            ComplexNode interiors = mt.AddCommonNode(CommonNodeNames.Interiors);
            Limits l = new Limits(LimitTypes.LIM_NOT, mac);
            l.MinDep = false;
            l.FindLimits(LimitTypes.LIM_NOT, interiors.FullPath + ".Dummy");

            new EntityList() { Filter = MegaTypeFlags.MegaLine }.EntityLoop();
            CPara para = new CPara();
            bool anyLimit = false;

            for (int i = 0; i < doorPairs.Count;)
            {
                var pair = doorPairs[i++];
                var bottom = pair.Item1;
                var top = pair.Item2;
                var lim = GetBestLimit(l.Items, bottom, top);
                if (lim != null)
                {
                    anyLimit = true;
                    // Preview box: X between the inner face of the left limit element and the
                    // right limit element. Z from the lower front's top edge (Z plus L) to the
                    // upper front's Z. Depth from the lower front's back face to the back limit
                    // element.
                    double newx = lim.Left.X.Value + lim.Left.T.Value;
                    double newy = bottom.Y.Value;
                    double newz = bottom.Z.Value + bottom.L.Value;
                    double w = lim.Right.X.Value - newx;
                    double d = (lim.Back.Y.Value) - (bottom.Y.Value + bottom.T.Value);
                    double h = (top.Z.Value) - (bottom.Z.Value + bottom.L.Value);

                    CMat44 boxlcs = new CMat44();
                    boxlcs.SetToIdentity();
                    boxlcs.Origin = new CPoint3D(newx + w / 2, newy + d / 2, newz + h / 2);
                    boxlcs.RotateAxisZ(mac.Phi);
                    boxlcs.Move(mac.Position);

                    CMegaObj3D box = Megacad.Call.CreateCuboid(w, d, h, boxlcs);
                    box.attr.lay = 65535;
                    box.attr.wid = 5;
                    box.attr.rgb = Color.Red;

                    para.lcs = new CMat44();

                    para.drwobj = Megacad.Call.BegDrawInvObj3D(box);

                    var canContinue = Megacad.Call.GetPntInv3D(para.pntMouse, false, DrawTempObject, para);

                    Megacad.Call.EndDrawInvObj3D(para.drwobj);

                    if (!canContinue)
                    {
                        // The same pair and limit that were previewed are passed on, and creation
                        // ends the command.
                        createMiddleBottom(mac, pair, interiors, lim);
                        break;
                    }
                }
                if (i == doorPairs.Count)
                {
                    if (!anyLimit) break;
                    i = 0;
                }
            }
            return mac;
        }

        /// <summary>
        /// Creates the horizontal panel for a confirmed pair. A DefInsides template is cloned under
        /// Interiors. X and W are tied to the left and right limit elements, Y and D to the back
        /// limit element, and H to the gap between the two fronts. Z comes from constructZ.
        /// </summary>
        static void createMiddleBottom(MTproMacro mac, Tuple<ElementNode, ElementNode> selPair, ComplexNode interiorNode, Limit limit)
        {
            Mtsx mtsx = SelectMtsx(Global.SettingsData.DefInsides);
            if (mtsx == null) return;
            if (!SetMaterials(mtsx)) return;
            if (!SetUserVariables(mtsx)) return;
            ComplexNode th = mtsx.NodeData as ComplexNode;
            ComplexNode newNode = th.Clone() as ComplexNode;
            newNode = interiorNode.Nodes.Add(newNode, false) as ComplexNode;

            ElementNode bottom = selPair.Item1;
            ElementNode top = selPair.Item2;

            // The panel starts at the left limit element's inner face, [X] plus [T] of that
            // element.
            newNode.X.Formula = P(newNode, limit.Left, "X") + "+" + P(newNode, limit.Left, "T");
            newNode.Y.Formula = P(newNode, limit.Back, "Y") + "-" + P(newNode, limit.Back, "T");
            // H is the gap from the lower front's Z plus L to the upper front's Z. P adds the copy
            // offset for wrapped fronts.
            newNode.H.Formula = P(newNode, top, "Z") + "-(" + P(newNode, bottom, "Z") + "+" + P(newNode, bottom, "L") + ")";
            // H must be set before this line, because constructZ uses its text for single,
            // non-multiplied fronts.
            newNode.Z.Formula = constructZ(newNode, bottom, newNode.H.Formula);

            // panel
            newNode.W.Formula = P(newNode, limit.Right, "X") + "-(" + P(newNode, limit.Left, "X") + "+" + P(newNode, limit.Left, "T") + ")";
            // The depth reaches from the back limit element's inner face to the lower front's Y.
            newNode.D.Formula = P(newNode, limit.Back, "Y") + "-" + P(newNode, limit.Back, "T") + "-" + P(newNode, bottom, "Y");

            mac.Append(newNode, null, false, false);
            mac.SaveEmbededData();
            Megacad.Savecount();
        }

        /// <summary>
        /// Returns the Z formula for a horizontal panel. For a plain front it is the front's top
        /// edge plus half of h. For a front in a multiply group it is the average of that front's
        /// top edge and its Z plus an odd multiple of the group's Zof.
        /// </summary>
        static string constructZ(ComplexNode interior, ElementNode node, string h)
        {
            // eno stays 0 for a plain element, and the unwrapped element is passed to P so P adds
            // no offset of its own.
            int eno = 0;
            if (node is MultiplyWrapperNode)
            {
                eno = (node as MultiplyWrapperNode).Idx;
                node = node.Parent as ElementNode;
            }
            // The opening parenthesis is closed in either branch below.
            string front = "(" + P(interior, node, "Z") + "+" + P(interior, node, "L");
            var mult = node.GetMultyParent();
            if (mult != null)
            {
                // Copy k uses the factor 2k+1. For example, copy 0 gives
                // "([Z]+[L]+([Z]+1*[Zof]))/2" and copy 1 uses 3. h is not used in this branch.
                int j = eno * 2 + 1;
                front = front + "+(" + P(interior, node, "Z") + "+" + j + "*" + P(interior, mult, "Zof") + "))/2";
            }
            else
            {
                // For a plain front, the result is "([Z]+[L])+(h)/2", where h is the H formula
                // text passed in.
                front = front + ")+(" + h + ")/2";
            }
            return front;
        }

        /// <summary>
        /// Adds a single element to a clicked macro, or starts a new position when nothing is
        /// clicked. The form loop repeats after distance picks, cancelled material or Ks dialogs,
        /// and failed creations, and ends the command on cancel. The created node is then added to
        /// the existing macro or used for a new position.
        /// </summary>
        public static void AddElement()
        {
            ElementNode en = null;
            ComplexNode cn = null;
            MacroNode mn = null;
            MTproMacro mac = MTproMacro.ClickMacro();
            FormAddElementProperties props = null;
            Element element = null;
            // ks defaults to 1 and only changes for cuboid, cylinder and profile elements, which
            // show the Ks dialog.
            int ks = 1;
            bool midSideFlag = false;

            using (FormAddElement form = new FormAddElement())
            {
                // NewPosition is decided once from the click and only changes the label and the
                // final target.
                form.NewPosition = mac == null;

                if (form.NewPosition)
                    form.lblMacName.Text = LanguageSupport.LangSupp.MTpro.LoadString("FormAddElement.NewPosition", "Nova pozicija");
                else
                    form.lblMacName.Text = mac.BasicInfo.PosName;

                // Every continue below reopens the main form; the break at the end is the only way
                // out with a created element.
                while (true)
                {
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // A distance pick fills CurrentTextBox and reopens the form without
                        // reading Properties.
                        if (form.ActionContext)
                        {
                            Distance dist = new Distance();
                            dist.GetDistanceForm(form.CurrentTextBox);
                            continue;
                        }
                        // props stays at the last confirmed value across repeats of the loop.
                        props = form.Properties;
                    }
                    else
                    {
                        return;
                    }

                    // IsAutoParam is read after each confirmation and passed on to
                    // AddToExistingMacro.
                    midSideFlag = form.IsAutoParam();

                    // The name is generated from the properties and, when present, the clicked
                    // macro.
                    string name = AddElementFunc.GenerateName(props, mac);
                    string matKey = "";

                    // Every type except Macro gets an element entry; the optional material dialog
                    // can change it, and cancelling it reopens the main form.
                    if (props.ElementType != FormAddElementElements.Macro)
                    {
                        ElementProperties ep = new ElementProperties("");
                        element = ep.AddElement(props.ElemKey, name, null);
                        if (element != null)
                        {
                            if (Global.SettingsMTpro.DefineMaterials)
                            {
                                using (FormElemProperties form2 = new FormElemProperties(Global.SettingsMTpro.SaveChangedMat))
                                {
                                    form2.ElemProperties = ep;
                                    if (form2.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                                        continue;
                                }
                            }
                            // The first entry's Mat1_key becomes the material passed to
                            // CreateProfil; other types ignore it.
                            if (ep.Count > 0)
                                matKey = ep[0].Mat1_key;
                        }
                    }

                    // Only these three types ask for Ks; cancelling the Ks form reopens the main
                    // form.
                    if (props.ElementType == FormAddElementElements.Cuboid || props.ElementType == FormAddElementElements.Cylinder || props.ElementType == FormAddElementElements.Profil)
                    {
                        using (FormKs frm = new FormKs())
                        {
                            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                ks = frm.Ks;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }

                    // Each creator returns null to mean "not created", which sends the loop back
                    // to the main form.
                    switch (props.ElementType)
                    {
                        case FormAddElementElements.Cuboid:
                            en = AddElementFunc.CreateCuboid(props, name, ks, mac);
                            if (en == null) continue;
                            break;
                        case FormAddElementElements.Cylinder:
                            en = AddElementFunc.CreateCylinder(props, name, ks);
                            if (en == null) continue;
                            break;
                        case FormAddElementElements.Prism:
                            en = AddElementFunc.CreatePrism(props, name, ks);
                            if (en == null) continue;
                            break;
                        case FormAddElementElements.Macro:
                            mn = AddElementFunc.CreateMacro(props, name);
                            if (mn == null) continue;
                            // The macro node takes the current LastEid of the clicked macro's
                            // root, and the counter then rises by one.
                            mn.Eid = ((ComplexNode)mac.NodeData).LastEid++;
                            break;
                        case FormAddElementElements.Sweep:
                            en = AddElementFunc.CreateSweep(props, name, ks);
                            if (en == null) continue;
                            break;
                        case FormAddElementElements.MultiSegment:
                            cn = AddElementFunc.CreateMultiSegment(props, name, ks);
                            if (cn == null) continue;
                            break;
                        case FormAddElementElements.CompositeMultiSegment:
                            en = AddElementFunc.CreateCompositeMultiSegment(props, name, ks);
                            if (en == null) continue;
                            break;
                        case FormAddElementElements.Profil:
                            en = AddElementFunc.CreateProfil(props, matKey, name, ks);
                            if (en == null) continue;
                            break;
                    }
                    // Reached only after a creator returned a node.
                    break;
                }
            }

            // The element entry prepared before the dialog is attached to the created element, if
            // one was made; it may be null.
            if (en != null)
                en.ElementProperties = element;
            // With no clicked macro, an element or multi-segment node becomes a new position.
            if (mac == null)
            {
                if (en != null)
                {
                    AddElementFunc.CreateNewPosition(en, props);
                }
                else if (cn != null)
                {
                    AddElementFunc.CreateNewPosition(cn, props);
                }
            }
            else
            {
                // A MultiSegmentNode goes to its own AddToExistingMacro overload; every other case
                // passes en and mn.
                if (cn != null && cn is MultiSegmentNode)
                {
                    AddElementFunc.AddToExistingMacro(props, mac, cn as MultiSegmentNode, mn, midSideFlag);
                }
                else
                {
                    AddElementFunc.AddToExistingMacro(props, mac, en, mn, midSideFlag);
                }
            }
        }

        /// <summary>
        /// Cuts openings into selected elements. The user selects elements, grouped by their macro,
        /// then places markers on the first element and picks a marker face. A DefCutting template
        /// and the cut form are confirmed. For every marker and every selected element, a subtract
        /// operation with a clone of the template is added. The macros are redrawn and the loop
        /// starts again until nothing is selected.
        /// </summary>
        public static void AddCutting()
        {
            using (FormCutting form = new FormCutting())
            {
                while (true)
                {
                    // An empty first selection ends the command.
                    EntityList el = new EntityList(MegaTypeFlags.MegaLine);
                    el.SelectEntities();
                    if (el.Items.Count == 0) break;

                    // Macros are keyed by master macro id so each is created once, and entities
                    // remembers which picked entities belong to which macro.
                    Dictionary<uint, MTproMacro> macros = new Dictionary<uint, MTproMacro>();
                    Dictionary<MTproMacro, List<MtEntity>> entities = new Dictionary<MTproMacro, List<MtEntity>>();
                    MtEntity firstEnt = null;
                    foreach (CMegaEntity cme in el.Items)
                    {
                        MtEntity me = new MtEntity();
                        me.GetEntity(cme.id);
                        // The first picked entity carries the markers created next.
                        if (firstEnt == null) firstEnt = me;
                        MTproMacro mac;
                        if (!macros.ContainsKey(me.MasterMacId))
                        {
                            mac = MTproMacro.Create(me);
                            macros[me.MasterMacId] = mac;
                            entities[mac] = new List<MtEntity>();
                        }
                        else
                        {
                            mac = macros[me.MasterMacId];
                        }
                        entities[mac].Add(me);
                    }

                    // Without macros the command ends instead of starting another round.
                    if (macros.Count == 0) return;

                    // If CreateInsertMarkers fails, the command ends.
                    if (!IzrezFunc.CreateInsertMarkers(firstEnt.Ent as CMegaObj3D))
                        return;

                    EntityList el2;
                    // Picks repeat until a selection contains an entity whose appl.id is 1, or the
                    // selection is empty.
                    while (true)
                    {
                        bool go = false;

                        el2 = new EntityList(MegaTypeFlags.MegaLine);
                        el2.SelectEntities();
                        if (el2.Items.Count == 0) break;
                        foreach (CMegaEntity cme in el2.Items)
                        {
                            if (cme.appl.id == 1)
                                go = true;
                        }
                        if (go) break;
                    }
                    // Undo runs on both exits from the loop above, before the empty selection is
                    // checked.
                    Megacad.Undo();

                    // An empty marker pick starts a new round with a fresh element selection.
                    if (el2.Items.Count == 0) continue;
                    Mtsx mt = SelectMtsx(Global.SettingsData.DefCutting);
                    if (mt == null) continue;

                    // The cut form reopens after each distance pick; cancel skips this round.
                    bool cancelled = false;
                    while (true)
                    {
                        if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            cancelled = true;
                            break;
                        }
                        if (form.ActionContext)
                        {
                            Distance dist = new Distance();
                            dist.GetDistanceForm(form.CurrentTextBox);
                            continue;
                        }
                        break;
                    }
                    // A cancelled form, parameter dialog or material dialog restarts the round
                    // rather than ending the command.
                    if (cancelled) continue;

                    if (!SetUserVariables(mt)) continue;

                    if (!SetMaterials(mt)) continue;

                    // Each picked marker gives its face origin through appl.L1, which is passed to
                    // SetIzrezData.
                    foreach (CMegaEntity me in el2.Items)
                    {
                        FaceOrigins fo = (FaceOrigins)me.appl.L1;
                        foreach (MTproMacro mac in macros.Values)
                        {
                            foreach (MtEntity cme in entities[mac])
                            {
                                ElementNode elem = mac.GetNode(cme) as ElementNode;

                                if (elem != null)
                                {
                                    // A fresh clone for each element and marker, so no cut node is
                                    // shared between subtract nodes.
                                    NodeObject cut = mt.NodeData.Clone();

                                    // Each marker adds its own Subtract node to the element, so
                                    // two markers give two operations.
                                    OperationNode subtract = elem.Nodes.Add(new OperationNode(Operations.Subtract), false) as OperationNode;
                                    IzrezFunc.SetIzrezData(elem.Ks.ValueInt, cut, fo, form.DistLen, form.DistWid);
                                    // For Back elements whose new Subtract already has children,
                                    // the cut goes in front of them; otherwise it is added at the
                                    // end.
                                    if (elem.Type == ElementTypes.Back && subtract.Nodes.Count > 0)
                                    {
                                        subtract.Nodes.Insert(0, cut);
                                    }
                                    else
                                    {
                                        subtract.Nodes.Add(cut, false);
                                    }
                                    // The flag is set before the Redraw calls below; "Vis" must
                                    // exist in the element's parameters.
                                    elem.Parameters["Vis"].Changed = true;
                                }
                            }
                        }
                    }

                    // Every affected macro is redrawn once, after all cuts of the round are added.
                    foreach (MTproMacro mac in macros.Values)
                    {
                        mac.Redraw();
                    }

                    Megacad.Savecount();
                }
            }
        }

        /// <summary>
        /// Adds a DimensionsNode to a clicked macro, or with the All setting to every macro without
        /// one. The loop repeats with a new click until nothing is clicked.
        /// </summary>
        public static void AddDimensions()
        {
            using (FormDimensions form = new FormDimensions())
            {
                while (true)
                {
                    // A null click is the only way out of this command.
                    MTproMacro mac = MTproMacro.ClickMacro();
                    if (mac == null) return;

                    // A new node is created for each click and handed to the form, which fills its
                    // settings.
                    DimensionsNode dn = new DimensionsNode(LanguageSupport.LangSupp.MTpro.LoadString("Msg.KotPos", "Kotiranje pozicije"));
                    form.DimensionData = dn;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // With All, every listed macro without a DimensionsNode gets its own
                        // clone, including the clicked macro if it has none; macros that already
                        // have one are skipped.
                        if (form.Settings.All)
                        {
                            foreach (MTproMacro m in new MTproMacroList(true, true, false))
                            {
                                if (m.NodeData.Nodes.Count(n => n is DimensionsNode) == 0)
                                {
                                    // Each other macro gets its own clone of the node, and that
                                    // clone is passed to Append.
                                    var added = m.NodeData.Nodes.Add(dn.Clone(), false);
                                    m.Append(added, null, false, false);
                                    m.SaveEmbededData();
                                }
                            }
                        }
                        else
                        {
                            // Without All the form's node itself is added, even if the macro
                            // already holds a DimensionsNode.
                            mac.NodeData.Nodes.Add(dn, false);
                            mac.Append(dn, null, false, false);
                            mac.SaveEmbededData();
                        }
                        Megacad.Savecount();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the dimension form repeatedly and runs the routine for the chosen type until the
        /// form is cancelled.
        /// </summary>
        public static void AddDimension()
        {
            using (FormDimension form = new FormDimension())
            {
                while (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // L, W and T measure one element. VH_ELEMENTS and DRAWERS have their own
                    // routines. Every other type goes to the two-point routine under its enum
                    // name.
                    switch (form.Type)
                    {
                        case FormDimension.DimensionTypes.L:
                        case FormDimension.DimensionTypes.W:
                        case FormDimension.DimensionTypes.T:
                            AddDimension(form.Type.ToString(), form.Settings);
                            break;
                        case FormDimension.DimensionTypes.VH_ELEMENTS:
                            AddDimensionElementsVH(form.Settings);
                            break;
                        case FormDimension.DimensionTypes.DRAWERS:
                            AddDimensionDrawers(form.Settings);
                            break;
                        default:
                            AddDimensionTwoPoints(form.Type.ToString(), form.Settings);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Repeats single-element dimensions. It stops when the click hits nothing, when the
        /// selected node is not a CuboidNode, or when creation reports failure.
        /// </summary>
        public static void AddDimension(string side, FormDimension.SettingsFormDimension settings)
        {

            MTproMacro mac;
            while (true)
            {
                // ClickEntity also sets SelectedNode and SelectedEntity, which are read right
                // after it.
                mac = MTproMacro.ClickEntity();
                if (mac == null) return;
                NodeObject node = MTproMacro.SelectedNode;
                if (node == null || !(node is CuboidNode)) return;

                // side is the enum name (L, W or T) passed as a string.
                if (!ParamDimension.CreateDimensionSingleElement(
                    side, mac, node as ElementNode, MTproMacro.SelectedEntity, settings)) break;
            }
        }

        /// <summary>
        /// Dimensions the gaps between neighbouring elements of a clicked position. BasicJointInfo
        /// supplies, for each element, its left/right and below/above neighbours. Z dimensions are
        /// made for horizontal neighbours and X dimensions for vertical ones, each group sharing
        /// one conflict resolution.
        /// </summary>
        public static void AddDimensionElementsVH(FormDimension.SettingsFormDimension settings)
        {
            MtEntity me = new MtEntity(MegaTypeFlags.MegaLine | MegaTypeFlags.MTF_LINE);
            if (!me.ClickLoopMac()) return;
            MTproMacro mac = MTproMacro.Create(me);
            // Only a macro whose root is a PositionNode is dimensioned; anything else ends the
            // command.
            if (mac == null || !(mac.NodeData is PositionNode)) return;
            MTproMacroList mtsxs = new MTproMacroList(true, true, false);
            // The neighbour info is built from the clicked macro and the full list of macros.
            BasicJointInfo info = new BasicJointInfo(mac, mtsxs);

            // One resolution object, with its Dimensions list, is shared by all horizontal calls
            // so they can see each other's dimensions.
            ParamDimension.ConflictResolution horiResolution = new ParamDimension.ConflictResolution();
            horiResolution.ResolutionType = ParamDimension.ConflictResolutionType.RESOLVE_ON_Z;
            horiResolution.Dimensions = new List<DimensionNode>();

            // Left neighbours use MIN_X and right neighbours MAX_X, with RDW_NO; the second
            // element always carries the dimension.
            foreach (var horItem in info.HorItems)
            {
                if (horItem.Left != null)
                    ParamDimension.CreateDimensionTwoElements(
                        horItem.Elem.Root.MTproMac, horItem.Left, "Z", 0, horItem.Elem, "Z", 1, ParamDimension.AttachInfo.ATTACH_TO_SECOND,
                        "Z",
                        ParamDimension.RdwOptions.RDW_NO, ParamDimension.ZDimensionOptions.MIN_X, ParamDimension.XDimensionOptions.NONE,
                        settings, horiResolution, null);
                if (horItem.Right != null)
                    ParamDimension.CreateDimensionTwoElements(
                        horItem.Elem.Root.MTproMac, horItem.Right, "Z", 0, horItem.Elem, "Z", 1, ParamDimension.AttachInfo.ATTACH_TO_SECOND,
                        "Z",
                        ParamDimension.RdwOptions.RDW_NO, ParamDimension.ZDimensionOptions.MAX_X, ParamDimension.XDimensionOptions.NONE,
                        settings, horiResolution, null);
            }

            // Vertical gaps use RESOLVE_ON_X, RDW_YES, MIN_Z for elements below and MAX_Z for
            // elements above.
            ParamDimension.ConflictResolution verRisolutionx = new ParamDimension.ConflictResolution();
            verRisolutionx.ResolutionType = ParamDimension.ConflictResolutionType.RESOLVE_ON_X;
            verRisolutionx.Dimensions = new List<DimensionNode>();

            foreach (var verItem in info.VerItems)
            {
                if (verItem.Below != null)
                    ParamDimension.CreateDimensionTwoElements(
                        verItem.Elem.Root.MTproMac, verItem.Below, "X", 0, verItem.Elem, "X", 1, ParamDimension.AttachInfo.ATTACH_TO_SECOND,
                        "X",
                        ParamDimension.RdwOptions.RDW_YES, ParamDimension.ZDimensionOptions.NONE, ParamDimension.XDimensionOptions.MIN_Z,
                        settings, verRisolutionx, null);
                if (verItem.Above != null)
                    ParamDimension.CreateDimensionTwoElements(
                        verItem.Elem.Root.MTproMac, verItem.Above, "X", 0, verItem.Elem, "X", 1, ParamDimension.AttachInfo.ATTACH_TO_SECOND,
                        "X",
                        ParamDimension.RdwOptions.RDW_YES, ParamDimension.ZDimensionOptions.NONE, ParamDimension.XDimensionOptions.MAX_Z,
                        settings, verRisolutionx, null);
            }
        }

        /// <summary>
        /// State shared between the middle-panel preview loop and DrawTempObject.
        /// </summary>
        private class CPara
        {
            /// <summary>
            /// Handle from BegDrawInvObj3D; it must be ended with EndDrawInvObj3D after the pick.
            /// </summary>
            internal CDrawInvObj drwobj;
            internal CMat44 lcs;
            /// <summary>
            /// GetPntInv3D writes the picked point here.
            /// </summary>
            internal CPoint3D pntMouse = new CPoint3D();
        }

        /// <summary>
        /// State passed between MoveDimension and its preview callback; the callback writes NewOfD
        /// and MoveDimension reads it after the pick.
        /// </summary>
        private class MoveDimData
        {
            public MTproMacro Mac;
            public DimensionNode Dim;
            public CMegaEntity Entity;
            public CPoint3D Origin;
            /// <summary>
            /// The entity's original origin, cloned before the preview so each callback starts from
            /// the same place.
            /// </summary>
            public double NewOfD;
            public CPoint3D PntMouse = new CPoint3D();
        }

        /// <summary>
        /// Preview callback for MoveDimension. The dimension's axis and Rdw flag decide whether the
        /// mouse moves it along x, y or z. The mouse position relative to the macro gives a new
        /// origin and a new OfD. The dimension is drawn shifted by OfD minus 16, and its
        /// coordinates are restored afterwards.
        /// </summary>
        private static CB_Return DrawDimensionOffser_callback(object _data)
        {
            MoveDimData data = _data as MoveDimData;
            bool isHorizontal = false, isVertical = false, isX = false;
            DimensionNode dim = data.Dim;

            // dir starts at 1 and is flipped by the axis case and again by Side and Rdw below. For
            // example, axis X with Rdw and Side both set flips three times to -1.
            double dir = 1;

            // X and Z axes with Rdw, and the Y axis with Rdw, move along z or y; without Rdw, X
            // moves vertically and Y and Z move horizontally.
            switch (data.Dim.GetAxisFromKs())
            {
                case DimensionNode.DimensionAxis.X:
                    if (dim.Rdw.ValueBool)
                    {
                        isX = true;
                        if (dim.Side.ValueBool) dir = -dir;
                    }
                    else
                    {
                        isVertical = true;
                    }
                    break;
                case DimensionNode.DimensionAxis.Y:
                    if (dim.Rdw.ValueBool)
                    {
                        isX = true;
                        if (!dim.Side.ValueBool) dir = -dir;
                    }
                    else
                    {
                        isHorizontal = true;
                    }
                    break;
                case DimensionNode.DimensionAxis.Z:
                    if (dim.Rdw.ValueBool)
                    {
                        isVertical = true;
                        if (dim.Side.ValueBool) dir = -dir;
                    }
                    else
                    {
                        isHorizontal = true;
                    }
                    break;
            }


            // These two flips apply on top of the case-specific flip, so Side and Rdw can cancel
            // it.
            if (dim.Side.ValueBool) dir = -dir;

            if (dim.Rdw.ValueBool) dir = -dir;

            if (isHorizontal)
            {
                // Example: mouse x 1200, X1 100, macro x 1000, OfD 30, dir 1 give x = 130, and
                // NewOfD = 30 - 130 = -100.
                double x = data.PntMouse.x - dim.X1.Value - data.Mac.Position.x;
                x = x + dim.OfD.Value * dir;
                data.Entity.ecs.Origin = new CPoint3D(x, data.Origin.y, data.Origin.z);
                // NewOfD is only stored here; MoveDimension writes it to the dimension after a
                // confirmed pick.
                data.NewOfD = dim.OfD.Value - x * dir;
            }
            else if (isVertical)
            {
                double y = data.PntMouse.y - dim.Y1.Value - data.Mac.Position.y;
                y = y + dim.OfD.Value * dir;
                data.Entity.ecs.Origin = new CPoint3D(data.Origin.x, y, data.Origin.z);
                data.NewOfD = dim.OfD.Value - y * dir;
            }
            else if (isX)
            {
                // On the z path, the sign is reversed compared to the other two: OfD times dir is
                // subtracted from z and added back in NewOfD.
                double z = data.PntMouse.z - dim.Z.Value - data.Mac.Position.z;
                z -= dim.OfD.Value * (dir);
                data.Entity.ecs.Origin = new CPoint3D(data.Origin.x, data.Origin.y, z);
                data.NewOfD = dim.OfD.Value + z * dir;
            }

            // doC is always true, so the shift and restore always run.
            bool doC = true;
            var dof = (data.Entity as CMegaDimension_P);
            // The shift uses OfD minus 16; horizontal dimensions shift x1/x2, and the other kinds
            // shift y1/y2.
            double cz = dim.OfD.Value - 16;
            if (doC)
            {
                if (isHorizontal)
                {
                    dof.x1 = dof.x1 - cz;
                    dof.x2 = dof.x2 - cz;
                }
                else if (isVertical || isX)
                {
                    dof.y1 = dof.y1 - cz;
                    dof.y2 = dof.y2 - cz;
                }
            }
            // Drawing happens between shift and restore, so the entity's stored coordinates are
            // the same before and after the callback.
            Megacad.Call.DrawInv(dof);
            if (doC)
            {
                if (isHorizontal)
                {
                    dof.x1 = dof.x1 + cz;
                    dof.x2 = dof.x2 + cz;
                }
                else if (isVertical || isX)
                {
                    dof.y1 = dof.y1 + cz;
                    dof.y2 = dof.y2 + cz;
                }
            }
            return 0;
        }

        /// <summary>
        /// Moves dimension lines by mouse. A picked dimension entity is previewed as the mouse
        /// moves, and on confirmation its OfD is updated and the macro redrawn. The loop repeats
        /// until a pick fails or does not hit a dimension.
        /// </summary>
        public static void MoveDimension()
        {
            while (true)
            {
                MtEntity me = new MtEntity(MegaTypeFlags.MegaDimensionP);
                // Only MegaDimensionP entities can be picked.
                if (!me.ClickLoopMac()) return;
                MTproMacro mac = MTproMacro.Create(me);
                if (mac == null) return;

                // The node must be a DimensionNode; anything else ends the command.
                NodeObject no = mac.GetNode(me);
                if (no == null || !(no is DimensionNode)) return;

                MoveDimData data = new MoveDimData();
                data.Mac = mac;
                data.Dim = no as DimensionNode;
                data.Entity = me.Ent;
                // The origin is cloned because the callback overwrites ecs.Origin of the same
                // entity.
                data.Origin = me.Ent.ecs.Origin.Clone();

                // Only a true result writes NewOfD, flags OfD as changed and redraws.
                if (Megacad.Call.GetPntInv3D(data.PntMouse, true, DrawDimensionOffser_callback, data))
                {
                    data.Dim.OfD.Value = data.NewOfD;
                    data.Dim.OfD.Changed = true;
                    mac = mac.Redraw();
                    Megacad.Savecount();
                }
            }
        }


        /// <summary>
        /// Finds the two limit elements a drawer hangs between: the first reference in its X
        /// formula (left) and the first in its W formula (right). Each is resolved relative to the
        /// drawer and tried again with stripr when the first attempt gives no ElementNode. An empty
        /// formula or failed lookup leaves null.
        /// </summary>
        private static void ExtractLimitElementsForDrawers(NodeObject drawer, ParFloat x, ParFloat w,
            out ElementNode left, out ElementNode right)
        {
            left = null;
            right = null;

            // ExtractFormulaComponents gives the references of a formula; only the first of each
            // is used.
            var leftFirst = Parameter.ExtractFormulaComponents(x);

            var rightFirst = Parameter.ExtractFormulaComponents(w);

            if (leftFirst.Count > 0)
            {
                left = drawer.GetRelPathNode(leftFirst[0]) as ElementNode;

                // The second attempt uses ParametersSolver.stripr on the same reference.
                if (left == null)
                {
                    left = drawer.GetRelPathNode(ParametersSolver.stripr(leftFirst[0])) as ElementNode;
                }
            }
            if (rightFirst.Count > 0)
            {
                right = drawer.GetRelPathNode(rightFirst[0]) as ElementNode;

                if (right == null)
                {
                    right = drawer.GetRelPathNode(ParametersSolver.stripr(rightFirst[0])) as ElementNode;
                }
            }
        }

        /// <summary>
        /// Dimensions the drawers of a clicked position from their limit elements to the lowest
        /// drawer part. For each drawer, sorted by Z, it finds the bottom, the left and right limit
        /// elements, and a runner length that fits. It then adds Z dimensions whose Y2 formula is
        /// shifted by the runner's offset.
        /// </summary>
        public static void AddDimensionDrawers(FormDimension.SettingsFormDimension settings)
        {
            // Declared outside the loop, so a drawer without a VIP parameter uses the value of the
            // last drawer that had one, or 0 if none had.
            double VIP_Value = 0;

            MtEntity me = new MtEntity(MegaTypeFlags.MegaLine | MegaTypeFlags.MTF_LINE);
            if (!me.ClickLoopMac()) return;
            MTproMacro mac = MTproMacro.Create(me);
            if (mac == null || !(mac.NodeData is PositionNode)) return;
            PositionNode pos = mac.NodeData as PositionNode;

            // Drawers are sorted by their Z value, lowest first, so dimensions are created from
            // the bottom up.
            var nodes = pos.GetDrawers();
            nodes.Sort((d1, d2) =>
            {
                var d1Z = (d1.Parameters["Z"] as ParFloat).Value;
                var d2Z = (d2.Parameters["Z"] as ParFloat).Value;
                return d1Z.CompareTo(d2Z);
            });


            ParamDimension.ConflictResolution horiResolution = new ParamDimension.ConflictResolution();
            horiResolution.ResolutionType = ParamDimension.ConflictResolutionType.RESOLVE_ON_Z;
            horiResolution.Dimensions = new List<DimensionNode>();


            // Each drawer is handled on its own; a drawer without a bottom element or limit
            // elements gets no dimension.
            foreach (var no in nodes)
            {
                ElementNode bottom = null;
                string matKey = "";

                ParFloat parVal = null;
                var left = null as ElementNode;
                var right = null as ElementNode;

                // Only the two drawer node types are recognised; for other types bottom stays null
                // and the drawer is skipped.
                var drawerComplex = no is DrawerComplexNode ? no as DrawerComplexNode : null;
                var drawerMultiply = no is DrawerMultiplyComplexNode ? no as DrawerMultiplyComplexNode : null;
                if (drawerComplex != null)
                {
                    bottom = drawerComplex.FindDrawerBottom();
                    // The first parameter whose formula starts with "VAL(" gives the length used
                    // to choose the runner.
                    parVal = drawerComplex.Parameters.FirstOrDefault(p => p.Formula != null &&
                                                               p.Formula.StartsWith("VAL(")) as ParFloat;

                    ExtractLimitElementsForDrawers(drawerComplex, drawerComplex.X,
                        drawerComplex.W, out left, out right);
                }
                else if (drawerMultiply != null)
                {
                    bottom = drawerMultiply.FindDrawerBottom();
                    parVal = drawerMultiply.Parameters.FirstOrDefault(p => p.Formula != null &&
                                                               p.Formula.StartsWith("VAL(")) as ParFloat;

                    ExtractLimitElementsForDrawers(drawerMultiply, drawerMultiply.X,
                        drawerMultiply.W, out left, out right);
                }

                // VIP is looked up on every node, whatever its type.
                var vipPar = no.Parameters.FirstOrDefault(p => p.Name == "VIP") as ParFloat;
                if (vipPar != null)
                {
                    VIP_Value = vipPar.Value;
                }

                if (bottom != null)
                {
                    if (left != null || right != null)
                    {
                        // Without a VAL( parameter, the bottom element's W value is used as the
                        // length.
                        if (parVal == null)
                        {
                            parVal = new ParFloat();
                            parVal.Value = bottom.W.Value;
                        }

                        if (drawerComplex != null)
                        {
                            matKey = drawerComplex.MatV.Value;

                        }
                        else if (drawerMultiply != null)
                        {
                            matKey = drawerMultiply.MatV.Value;
                        }

                        // The dimension is attached to whichever is lower, the bottom or the
                        // drawer side element.
                        var mostBottom = bottom;
                        ElementNode controlLeftBound = null;
                        if (drawerComplex != null)
                        {
                            controlLeftBound = drawerComplex.FindDrawerSide();
                        }
                        else if (drawerMultiply != null)
                        {
                            controlLeftBound = drawerMultiply.FindDrawerSide();
                        }

                        // With no side element, the bottom stays the attach target.
                        if (controlLeftBound != null)
                        {
                            if (controlLeftBound.Z.Value < bottom.Z.Value)
                                mostBottom = controlLeftBound;
                        }

                        // The drawer's MatV key is read as a material, whose AvailableLengts list
                        // the lines below choose from.
                        MaterialDrawer md = new MaterialDrawer(matKey);
                        // Picks the shortest runner length that fits. For example a value of 420
                        // with lengths 400, 450 and 500 gives 450. A drawer with no fitting length
                        // is skipped.
                        var dr = md.AvailableLengts
                            .Where(data => parVal.Value <= data.Length)
                            .OrderBy(d => d.Length).FirstOrDefault();
                        if (dr == null) continue;

                        // The runner's OffH1 is the default offset. When Holes1 is empty, the
                        // offset is instead computed from the slide material's OffsetZ and
                        // VIP_Value.
                        var odmVis = dr.OffH1;
                        if (String.IsNullOrEmpty(dr.Holes1))
                        {
                            MaterialDrawerSlide slideMaterial = new MaterialDrawerSlide(dr.MaterialDrive);
                            odmVis = MTDrive.SolveVIPformula(slideMaterial.OffsetZ, VIP_Value);
                        }

                        // The left element is dimensioned with ZDimensionOptions.NONE; the right
                        // one uses MIN_X.
                        if (left != null)
                        {
                            ParamDimension.CreateDimensionTwoElements(
                                mac, left, "Z", 0, mostBottom,
                                "Z", 0, ParamDimension.AttachInfo.ATTACH_TO_SECOND,
                                "Z", ParamDimension.RdwOptions.RDW_YES,
                                ParamDimension.ZDimensionOptions.NONE,
                                ParamDimension.XDimensionOptions.MIN_Z,
                                settings, horiResolution,
                                dim =>
                                {
                                    // The callback wraps the existing Y2 formula and adds the
                                    // offset. For example, "[a.Z]" with offset 37 becomes
                                    // "([a.Z])+37".
                                    dim.Y2.Formula = $"({dim.Y2.Formula})+{odmVis}";
                                    dim.Y2.Changed = true;
                                }
                            );
                        }
                        // The right element is dimensioned when it is the only limit element, or
                        // when both exist at different Z values; with equal Z only the left one
                        // is.
                        var createMultDimensions = (left == null && right != null) ||
                            (left != null && right != null && !Compare.IsEqual(left.Z.Value, right.Z.Value));
                        if (createMultDimensions)
                        {
                            ParamDimension.CreateDimensionTwoElements(
                                mac, right, "Z", 0, mostBottom,
                                "Z", 0, ParamDimension.AttachInfo.ATTACH_TO_SECOND,
                                "Z", ParamDimension.RdwOptions.RDW_YES,
                                ParamDimension.ZDimensionOptions.MIN_X,
                                ParamDimension.XDimensionOptions.MIN_Z,
                                settings, horiResolution,
                                dim =>
                                {
                                    dim.Y2.Formula = $"({dim.Y2.Formula})+{odmVis}";
                                    dim.Y2.Changed = true;
                                }
                            );
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Creates dimensions of a given type starting from a clicked element, and repeats until
        /// CreateDimension returns false.
        /// </summary>
        public static void AddDimensionTwoPoints(string type, FormDimension.SettingsFormDimension settings)
        {
            MtEntity me = new MtEntity(MegaTypeFlags.MegaLine | MegaTypeFlags.MTF_LINE);
            if (!me.ClickLoopMac()) return;
            MTproMacro mac = MTproMacro.Create(me);
            if (mac == null) return;

            NodeObject node = mac.GetNode(me);
            if (node == null || !(node is ElementNode)) return;

            // The first call uses the clicked element and entity.
            while (true)
            {
                if (!ParamDimension.CreateDimension(type, mac, node as ElementNode, me, settings))
                {
                    return;
                }
                // Later calls pass null for node and entity.
                node = null;
                me = null;
            }
        }


        /// <summary>
        /// Adds handle profiles to selected fronts. For each form confirmation, the selected
        /// entities are grouped by macro and a handle material is chosen by position. Profile and
        /// optional cut polylines are loaded from macro files. Each selected element gets a
        /// Subtract, a HandleProfile node, a merge node and a profile, plus a cut profile when
        /// there is one. Formulas place them by position. Each macro is redrawn and saved, and the
        /// whole command ends when nothing is selected.
        /// </summary>
        public static void CreateHandleProfile()
        {
            using (FormHandleProfile form = new FormHandleProfile())
            {
                while (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Megacad.Call.SetFuncText(LanguageSupport.LangSupp.MTpro.LoadString("Function.CreateHandleProfile",
                        "Izbor front za izdelavo ročajev"));
                    EntityList el = new EntityList(MegaTypeFlags.MegaLine);
                    el.SelectEntities();
                    if (el.Items.Count == 0) return;
                    // Macros are grouped by name, and each group's first instance collects all its
                    // selected entities in SelectedEntites.
                    List<MTproMacro> selectedMacros = new List<MTproMacro>();
                    foreach (CMegaEntity ent in el.Items)
                    {
                        MTproMacro currMac = MTproMacro.FromEntity(ent);
                        if (currMac == null) continue;
                        // Comparing by name lets entities of the same macro share one MTproMacro
                        // instance.
                        MTproMacro mac = selectedMacros.FirstOrDefault(m => m.name == currMac.name);
                        if (mac == null)
                        {
                            mac = currMac;
                            selectedMacros.Add(currMac);
                        }
                        mac.SelectedEntites.Add(ent);
                    }

                    if (selectedMacros.Count == 0) return;

                    string materialCode = "";

                    // Left and Right share MaterialVer; a position not listed leaves the material
                    // code empty.
                    switch (form.Settings.Position)
                    {
                        case HandleProfilePosition.Top:
                            materialCode = form.Settings.MaterialTop;
                            break;
                        case HandleProfilePosition.Middle:
                            materialCode = form.Settings.MaterialMiddle;
                            break;
                        case HandleProfilePosition.Bottom:
                            materialCode = form.Settings.MaterialBottom;
                            break;
                        case HandleProfilePosition.Left:
                        case HandleProfilePosition.Right:
                            materialCode = form.Settings.MaterialVer;
                            break;
                        case HandleProfilePosition.CorpusBottom:
                            materialCode = form.Settings.MaterialCorpus;
                            break;
                    }

                    // The global ODVI user parameter receives the form's offset. For the Middle
                    // position this object is also added to each handle node.
                    ParFloat odvi = Global.MTproUserParamTable["ODVI"] as ParFloat;
                    odvi.Value = form.Settings.Odmik;

                    MaterialHandleProfile hand = Material.Create(materialCode) as MaterialHandleProfile;
                    // A material whose Desc is empty ends the command.
                    if (string.IsNullOrEmpty(hand.Desc)) return;

                    string macFile = hand.Macro;
                    macFile = Path.Combine(Global.Params.MacPath, macFile);
                    CMegaPolyLine profil = Macro.GetPolylineFromMacFile(macFile);

                    // A missing profile is accepted only when the material names no macro file;
                    // then the profile is created inactive, with Act 0.
                    if (profil == null && !string.IsNullOrEmpty(hand.Macro)) return;

                    string macCut = hand.MacroCut;
                    macCut = Path.Combine(Global.Params.MacPath, macCut);
                    // A missing cut polyline only skips the cut profile.
                    CMegaPolyLine cutProfil = Macro.GetPolylineFromMacFile(macCut);

                    // Every selected entity of every grouped macro gets its own operation chain.
                    foreach (var mtproMac in selectedMacros)
                    {
                        foreach (CMegaEntity ent in mtproMac.SelectedEntites)
                        {
                            ProfilNode prof = null;

                            // The chain is Subtract, then HandleProfile, then a merge node, then
                            // the profile. This puts the profile four levels below the element,
                            // and the cut profile three levels below.
                            ElementNode elNode = mtproMac.GetNode(ent) as ElementNode;
                            OperationNode subtractNode = elNode.Nodes.Add(new OperationNode(Operations.Subtract), false) as OperationNode;
                            ComplexNode handleProfNode = subtractNode.Nodes.Add(new ComplexNode(LanguageSupport.LangSupp.MTpro.LoadString("Rocaj", "Rocaj")), false) as ComplexNode;
                            handleProfNode.Type = ComplexTypes.HandleProfile;
                            // For Middle, the handle node holds ODVI, which the profile reaches
                            // with "[..ODVI]" and the cut with "[.ODVI]".
                            if (form.Settings.Position == HandleProfilePosition.Middle)
                                handleProfNode.Parameters.Add(odvi);

                            ComplexNode mergeNode = handleProfNode.Nodes.Add(new ComplexNode(LanguageSupport.LangSupp.MTpro.LoadString("Rocaj", "Rocaj")), false) as ComplexNode;
                            mergeNode.Type = ComplexTypes.Complex;
                            mergeNode.Operation = ComplexOperations.MergeOperation;

                            prof = mergeNode.Nodes.Add(new ProfilNode(LanguageSupport.LangSupp.MTpro.LoadString("Rocaj", "Rocaj")), false) as ProfilNode;
                            // Four dots reach the element from the profile, since the profile's
                            // parent is the merge node, then handle, then subtract, then the
                            // element.
                            prof.X.Formula = "[....X]";
                            prof.Y.Formula = "[....Y]";
                            // Front-aligned handles move back by the element's [T] and forward by
                            // their own [T].
                            if (hand.YAllign == HandleProfileYAllignTypes.Front)
                                prof.Y.Formula += "-[....T]+[T]";

                            if (hand.OffsetProfilY != 0d)
                                prof.Y.Formula += $"+({hand.OffsetProfilY.FormatUni(1)})";

                            // The profile runs along the element's W, starting from a value of 300
                            // until the formula is solved; Left and Right switch to the element's
                            // L.
                            prof.L.Formula = "[....W]";
                            prof.L.Value = 300;
                            // Top, Middle and Bottom use Ks 2, Left and Right use Ks 4, and
                            // CorpusBottom uses Ks 1.
                            switch (form.Settings.Position)
                            {
                                case HandleProfilePosition.Top:
                                    prof.Z.Formula = "[....Z]+[....L]-[W]";
                                    prof.Ks.Value = 2;
                                    break;
                                case HandleProfilePosition.Middle:
                                    prof.Z.Formula = "[....Z]+[....L]-[W]-[.." + odvi.Name + "]";
                                    prof.Ks.Value = 2;
                                    break;
                                case HandleProfilePosition.Bottom:
                                    prof.Z.Formula = "[....Z]";
                                    prof.Ks.Value = 2;
                                    break;
                                case HandleProfilePosition.Left:
                                    prof.Z.Formula = "[....Z]";
                                    prof.Ks.Value = 4;
                                    prof.L.Formula = "[....L]";
                                    prof.Mir1.Value = hand.Type == HandleProfileTypes.Bottom ? 1 : 0;
                                    break;
                                case HandleProfilePosition.Right:
                                    prof.X.Formula = "[....X]+[....W]-[W]";
                                    prof.Z.Formula = "[....Z]";
                                    prof.Ks.Value = 4;
                                    prof.L.Formula = "[....L]";
                                    prof.Mir1.Value = hand.Type == HandleProfileTypes.Bottom ? 0 : 1;
                                    break;
                                case HandleProfilePosition.CorpusBottom:
                                    prof.Y.Formula = "[....Y]-[....W]+[W]";
                                    switch (hand.Allign)
                                    {
                                        case HandleProfileAllignTypes.Top:
                                            prof.Z.Formula = "[....Z]+[....T]-[T]";
                                            break;
                                        case HandleProfileAllignTypes.Bottom:
                                            prof.Z.Formula = "[....Z]";
                                            break;
                                        case HandleProfileAllignTypes.Middle:
                                            prof.Z.Formula = "[....Z]+([....T]-[T])/2";
                                            break;
                                    }
                                    if (hand.OffsetProfilZ != 0d)
                                        prof.Z.Formula += $"+({hand.OffsetProfilZ.FormatUni(1)})";
                                    prof.Ks.Value = 1;
                                    prof.L.Formula = "[....L]";
                                    break;
                            }

                            // The mirror values set above are frozen into their formulas as text.
                            prof.Mir1.Formula = prof.Mir1.Value.ToString();
                            prof.Mir2.Formula = prof.Mir2.Value.ToString();

                            // The element key from the form and the material code are written as
                            // both value and formula.
                            prof.Elem.Value = form.Settings.Element;
                            prof.Elem.Formula = form.Settings.Element;

                            prof.Mat.Value = materialCode;
                            prof.Mat.Formula = materialCode;

                            prof.Type = ElementTypes.HandleProfile;
                           
                            // Without a polyline the profile stays inactive. With one, it takes
                            // the points, runs SetWT, and gets a fresh element entry with the
                            // material code and quantity 1.
                            if (profil == null) prof.Act.Value = 0;
                            
                            else
                            {
                                prof.Ppt.FromArray(profil.ppt);
                                prof.SetWT();
                                prof.ElementProperties = new Element(prof.Elem.Value, new ExtraMaterialList(), new EinfoCncSettingList());
                                prof.ElementProperties.Mat1_key = materialCode;
                                prof.ElementProperties.Mat1_qty = 1;
                            }

                            // The cut profile hangs directly under the handle node, so its paths
                            // use three dots to reach the element.
                            if (cutProfil != null)
                            {
                                ProfilNode profCut = handleProfNode.Nodes.Add(new ProfilNode(LanguageSupport.LangSupp.MTpro.LoadString("FormIzrez", "ElemCut")), false) as ProfilNode;
                                profCut.Ppt.FromArray(cutProfil.ppt);

                                profCut.X.Formula = "[...X]";
                                profCut.Y.Formula = "[...Y]";
                                if (hand.YAllign == HandleProfileYAllignTypes.Front)
                                    profCut.Y.Formula += "-[...T]+[T]";

                                if (hand.OffsetProfilY != 0d)
                                    profCut.Y.Formula += $"+({hand.OffsetProfilY.FormatUni(1)})";

                                // With an active profile, cut formulas in Middle, Right and
                                // CorpusBottom take their [W] from the profile through this path.
                                // With an inactive profile, the prefix is empty and [W] is the
                                // cut's own.
                                string rpUntergruppe = string.Empty;
                                if (prof.Act.ValueBool)
                                {
                                    rpUntergruppe = profCut.RelPathTo(prof, true) + ".";
                                }

                                profCut.L.Formula = "[...W]";
                                profCut.L.Value = 300;

                                switch (form.Settings.Position)
                                {
                                    case HandleProfilePosition.Top:
                                        profCut.Z.Formula = "[...Z]+[...L]-[W]";
                                        profCut.Ks.Value = 2;
                                        break;
                                    case HandleProfilePosition.Middle:
                                        // The cut is centred on the profile: half of the profile's
                                        // W minus half of its own, below the element top, minus
                                        // ODVI one level up.
                                        profCut.Z.Formula = "[...Z]+[...L]-[" + rpUntergruppe + "W]/2-[W]/2-[." + odvi.Name + "]";
                                        profCut.Ks.Value = 2;
                                        break;
                                    case HandleProfilePosition.Bottom:
                                        profCut.Z.Formula = "[...Z]";
                                        profCut.Ks.Value = 2;
                                        break;
                                    case HandleProfilePosition.Left:
                                        profCut.Z.Formula = "[...Z]";
                                        profCut.Ks.Value = 4;
                                        profCut.L.Formula = "[...L]";
                                        profCut.Mir1.Value = hand.Type == HandleProfileTypes.Bottom ? 1 : 0;
                                        break;
                                    case HandleProfilePosition.Right:
                                        profCut.X.Formula = "[...X]+[...W]-[" + rpUntergruppe + "W]";
                                        profCut.Z.Formula = "[...Z]";
                                        profCut.Ks.Value = 4;
                                        profCut.L.Formula = "[...L]";
                                        profCut.Mir1.Value = hand.Type == HandleProfileTypes.Bottom ? 0 : 1;
                                        break;
                                    case HandleProfilePosition.CorpusBottom:
                                        profCut.Y.Formula = "[...Y]-[...W]+[" + rpUntergruppe + "W]";
                                        switch (hand.Allign)
                                        {
                                            case HandleProfileAllignTypes.Top:
                                                profCut.Z.Formula = "[...Z]+[...T]-[T]";
                                                break;
                                            case HandleProfileAllignTypes.Bottom:
                                                profCut.Z.Formula = "[...Z]";
                                                break;
                                            case HandleProfileAllignTypes.Middle:
                                                profCut.Z.Formula = "[...Z]+([...T]-[T])/2";
                                                break;
                                        }
                                        if (hand.OffsetProfilZ != 0d)
                                            profCut.Z.Formula += $"+({hand.OffsetProfilZ.FormatUni(1)})";
                                        profCut.Ks.Value = 1;
                                        profCut.L.Formula = "[...L]";
                                        break;
                                }

                                profCut.Type = ElementTypes.HandleProfileCut;
                                profCut.SetWT();
                            }

                            // prof is always set above, so the profile is appended to its macro
                            // and its changed flags reset.
                            if (prof != null)
                            {
                                mtproMac.Append(prof, null, false, false);
                                prof.ResetChanged();
                            }

                            // For an element inside a multiply group the group's Act is flagged;
                            // otherwise the element's own Vis is.
                            var multiParent = elNode.GetMultyParent();
                            if (multiParent == null)
                            {
                                elNode.Parameters["Vis"].Changed = true;
                            }
                            else
                            {
                                multiParent.Parameters["Act"].Changed = true;
                            }
                        }
                        // Each macro is redrawn and saved once, after all its entities are
                        // processed.
                        mtproMac.Redraw();
                        mtproMac.SaveEmbededData();
                    }

                    // Savecount and the global redraw run once per form confirmation.
                    Megacad.Savecount();
                    Megacad.Redraw();
                }
            }
        }

        public static void SplitPPT(int numSegments)
        {
            // The host command is pushed before the area pick.
            Megacad.Call.MegaCMD("PushFunc mSingle");

            CMat44 mat = new CMat44();

            CPolyPt[] pts = Megacad.Call.SelectArea(SelectAreaOptions.Contour, mat);
            if (pts == null) return;
            // Points with a NaN mpd get 0 before the contour is built as a multi-segment.
            foreach (CPolyPt p in pts)
            {
                if (Double.IsNaN(p.mpd))
                    p.mpd = 0;
            }

            var mod = MultiSegmentNode.ISegment.AsMultiSegment(new List<CPolyPt>(pts));

            // SplitToSegments returns the split points in order; each is paired with the one
            // before it for the rectangle.
            var dots = mod.SplitToSegments(numSegments);
            CPoint2D prev = null;
            foreach (var dot in dots)
            {
                var tip = new CPoint3D(dot.x, dot.y, 0);
                new CMegaPoint()
                {
                    sym = { pntType = PointSymbolType.CrossLines },
                    ecs = { Origin = tip }
                }.CreateEntity();

                var normala = mod.GetNormal(dot);
                if (normala != null)
                {
                    new CMegaLine(dot, dot + normala * 100)
                    {
                        attr = { rgb = Color.Blue }
                    }.CreateEntity();
                }

                // The first point has no predecessor, so n points give n-1 rectangles.
                if (prev != null)
                {
                    var rect = mod.GetRect(prev, dot, 200);
                    rect.CreateEntity();
                }

                prev = dot;
            }
        }

        #region minimal things for wizard origins
        /// <summary>
        /// Prepares a clicked position for reference points. It chooses the first corpus, or else
        /// the first base, and ties that node's Y and D to the parent with the ABW user parameter
        /// subtracted from Y. It removes TIE, and for a base sets H to "[VP]" and links the
        /// position's H to it. It adds four corner reference macros when the BezugsPunkte node is
        /// still empty.
        /// </summary>
        public static void AddOriginPoints()
        {
            MTproMacro mac = MTproMacro.ClickMacro();
            if (mac == null) return;
            ComplexNode cn = mac.NodeData as ComplexNode;
            cn.MTproMac = mac;

            // A position with neither a corpus nor a base is left unchanged.
            ComplexNode cmplxf = cn.FindFirstComplexNode(ComplexTypes.Corpus);
            if (cmplxf == null) cmplxf = cn.FindFirstComplexNode(ComplexTypes.Base);
            if (cmplxf == null) return;

            // The command needs the global ABW user parameter; without it a message is shown and
            // nothing changes.
            Parameter oy = Global.MTproUserParamTable["ABW"];

            if (oy == null)
            {
                System.Windows.Forms.MessageBox.Show("Benutzervariable ABW existiert nicht!");
                return;
            }
            // Y and D are set to the parent's values before the ABW subtraction is appended below.
            cmplxf.Y.Formula = "[.Y]";
            cmplxf.D.Formula = "[.D]";

            // TIE, when present, is removed before ABW is added.
            var tiefe = cmplxf.Parameters["TIE"];
            if (tiefe != null)
            {
                cmplxf.Parameters.Remove(tiefe);
            }

            // ABW's value is set to 49 and flagged changed, then added to the chosen node's
            // parameters.
            oy.Value = 49;
            oy.Changed = true;
            cmplxf.Parameters.Add(oy);

            cmplxf.Y.Formula += "-[ABW]";

            // For a base, H follows "[VP]", and the position's H formula reads the base's H
            // through the relative path.
            if (cmplxf.Type == ComplexTypes.Base)
            {
                cmplxf.H.Formula = "[VP]";
                cn.H.Formula = "[" + cn.RelPathTo(cmplxf, true) + ".H]";
            }

            // AddCommonNode returns the existing node on later runs, and the check below keeps
            // points from being added twice.
            ComplexNode bezugspunkte = cn.AddCommonNode("BezugsPunkte");

            // The four macros sit at the corners: (0,0,0), (POSW,0,0), (POSW,0,POSH) and
            // (0,0,POSH), all using the same macro file.
            if (bezugspunkte.Nodes.Count == 0)
            {
                MacroNode mn;
                mn = new MacroNode("UntenLinks");
                mn.X.Formula = "0";
                mn.Y.Formula = "0";
                mn.Z.Formula = "0";
                mn.MPath.Value = @"baugruppen_3d_mt\3d_macro\bezugspunkt\punkt.mac";
                bezugspunkte.Nodes.Add(mn, false);

                mn = new MacroNode("UntenRechts");
                mn.X.Formula = "POSW";
                mn.Y.Formula = "0";
                mn.Z.Formula = "0";
                mn.MPath.Value = @"baugruppen_3d_mt\3d_macro\bezugspunkt\punkt.mac";
                bezugspunkte.Nodes.Add(mn, false);

                mn = new MacroNode("ObenRechts");
                mn.X.Formula = "POSW";
                mn.Y.Formula = "0";
                mn.Z.Formula = "POSH";
                mn.MPath.Value = @"baugruppen_3d_mt\3d_macro\bezugspunkt\punkt.mac";
                bezugspunkte.Nodes.Add(mn, false);

                mn = new MacroNode("ObenLinks");
                mn.X.Formula = "0";
                mn.Y.Formula = "0";
                mn.Z.Formula = "POSH";
                mn.MPath.Value = @"baugruppen_3d_mt\3d_macro\bezugspunkt\punkt.mac";
                bezugspunkte.Nodes.Add(mn, false);

                // Only the new points node is appended; on repeat runs nothing is appended, but
                // the redraw still runs.
                mac.Append(bezugspunkte, null, false, false);
            }
            mac.Redraw();
            Megacad.Savecount();
        }
        #endregion

        /// <summary>
        /// Callback type that AddPodvojitev calls with the last doubling node it handled.
        /// </summary>
        public delegate void OnPodvojitev(ComplexNode podvojitev);
    }
}
