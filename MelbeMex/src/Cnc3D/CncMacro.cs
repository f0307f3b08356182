/*
 * Builds lists of tool contours for CNC machining, either by reading a macro text file or by
 * generating a Clamex or Lamello groove in code. Lines of the file are dispatched by key:
 * AddKontura opens a contour, Start sets a starting point and Line appends a straight segment
 * chained to the previous one. MoveAndRotate then rotates every segment point about the origin and
 * shifts it to the part's position, which both factory methods call last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using VelraLin;
using System.IO;

namespace Cnc3D
{
    public class CncMacro
    {
        public string Name { get; private set; }
        public List<MtcKontura> ListKontura { get; private set; }
        /// <summary>
        /// Shared between ProcessStart and ProcessLine; it also tracks the end of the last segment
        /// so that the next Line continues from it.
        /// </summary>
        private CPoint3D startPnt;
        
        public CncMacro(string fname)
        {
            Name = Path.GetFileNameWithoutExtension(fname);
            ListKontura = new List<MtcKontura>();
            // A missing file leaves ListKontura empty and raises no error. The factory methods
            // rely on this, passing a bare name and filling the list themselves.
            if (File.Exists(fname))
            {
                string[] lines = File.ReadAllLines(fname);
                Process(lines);
            }
        }

        private void Process(string[] data)
        {
            string key, par;
            foreach (string line in data)
            {
                key = line.Parse('=', 0);
                par = line.Parse('=', 1);
                // Keys other than the three below are ignored.
                switch (key)
                {
                    case "AddKontura":
                        ProcessKontura(par);
                        break;
                    case "Start":
                        ProcessStart(par);
                        break;
                    case "Line":
                        ProcessLine(par);
                        break;
                }
            }
        }

        private void ProcessKontura(string par)
        {
            MtcKontura kontura = new MtcKontura();
            string[] pars = par.Split(';');
            // The first field selects the router tool by key. The optional second and third fields
            // are parsed as enum names, and Enum.Parse throws on an unknown name.
            kontura.Tool = Cnc.Settings.Routers[pars[0]];
            if (pars.Length > 1)
                kontura.Corr = (ToolCorrection)Enum.Parse(typeof(ToolCorrection), pars[1]);
            if (pars.Length > 2)
                kontura.Type = (KonturaTypes)Enum.Parse(typeof(KonturaTypes), pars[2]);
            ListKontura.Add(kontura);
        }

        private void ProcessStart(string par)
        {
            // Semicolons become commas before parsing.
            startPnt = CPoint3D.TryParse(par.Replace(';', ','));
        }

        private void ProcessLine(string par)
        {
            // Needs an earlier AddKontura line; each Line goes into the most recently added
            // contour.
            MtcKontura kontura = ListKontura.Last();
            CPoint3D end = CPoint3D.TryParse(par.Replace(';', ','));
            // Only the first segment of a contour starts at the Start point; later ones start
            // where the previous segment ended.
            if (kontura.Items.Count > 0)
                startPnt = kontura.Items.Last().PntEnd;
            MtcKonturaData data = new MtcKonturaData();
            data.SetLineData(startPnt, end);
            kontura.Add(data);
        }

        public void MoveAndRotate(double angC, double angA, CPoint3D pnt)
        {
            CMat44 rotation = new CMat44();
            // An angle of 0 or 360 adds no rotation for that axis.
            if (angA != 0 && angA != 360)
                rotation.RotateAxisX(MtConvert.DegToRad(-angA));
            if (angC != 0 && angC != 360)
                rotation.RotateAxisZ(MtConvert.DegToRad(angC));
            foreach (MtcKontura kontura in ListKontura)
            {
                foreach (var item in kontura.Items)
                {
                    item.PntStart = item.PntStart.Rotate(rotation) + pnt;
                    item.PntEnd = item.PntEnd.Rotate(rotation) + pnt;
                }
            }
        }

        public static CncMacro CreateClamex(MtcLamello lamello, CncSettingsBase cncSettings)
        {
            CncMacro tool = new CncMacro("Clamex");
            MtcKontura kontura = new MtcKontura();
            kontura.Tool = cncSettings.Routers[cncSettings.ClamexNutTool];
            tool.ListKontura.Add(kontura);
            // dia holds half of the tool's Dia value. A zero value is reported and replaced by
            // 100.
            double dia = kontura.Tool.Dia / 2d;
            if (dia == 0)
            {
                MessageBox.Show("Clamex tool diameter not defined!");
                dia = 100;
            }
            double out1 = 20;
            double out2 = lamello.dep;
            double deep = 1.4;
            double w_addt = 0;
            // Example with dia 5 and dep 10: the path starts at (0, -25, 0) and runs to (0, 5, 0).
            // It then goes down 1.4 in Z, up 2.8, down 1.4 back to Z 0, and returns 30 in -Y to
            // the start.
            CPoint3D start = new CPoint3D(0, -out1 - dia, -w_addt / 2);
            CPoint3D end = start.Clone() + new CPoint3D(0, +out1 + out2, 0);
            kontura.AddLine(start, end);
            end += new CPoint3D(0, 0, -deep);
            kontura.AddLine(end);
            end += new CPoint3D(0, 0, +2 * deep);
            kontura.AddLine(end);
            end += new CPoint3D(0, 0, -deep);
            kontura.AddLine(end);
            end += new CPoint3D(0, -out1 - out2, 0);
            kontura.AddLine(end);

            double angC = lamello.AngC;
            double angA = lamello.AngA;
            if (angA == 90)
                if (w_addt != 0)
                    angC += 180;

            tool.MoveAndRotate(angC, angA, new CPoint3D(lamello.PntCenter));

            return tool;
        }

        public static CncMacro CreateLamello(MtcLamello lamello, CncSettingsBase cncSettings)
        {
            CncMacro tool = new CncMacro("Lamello");
            MtcKontura kontura = new MtcKontura();
            kontura.Tool = cncSettings.Routers[cncSettings.LamelloNutTool];
            tool.ListKontura.Add(kontura);
            double dia = kontura.Tool.Dia / 2d;
            if (dia == 0)
            {
                MessageBox.Show("Lamello tool diameter not defined!");
                dia = 100;
            }
            double out1 = 20;
            double out2 = lamello.dep;
            double w_addt = 0;
            CPoint3D start = new CPoint3D(0, -out1 - dia, -w_addt / 2);
            // The groove is a single move along Y into the part by out1 + out2, followed by the
            // same move back.
            CPoint3D end = start.Clone() + new CPoint3D(0, +out1 + out2, 0);
            kontura.AddLine(start, end);
            end += new CPoint3D(0, -out1 - out2, 0);
            kontura.AddLine(end);

            double angC = lamello.AngC;
            double angA = lamello.AngA;
            if (angA == 90)
                if (w_addt != 0)
                    angC += 180;

            tool.MoveAndRotate(angC, angA, new CPoint3D(lamello.PntCenter));

            return tool;
        }
    }
}
