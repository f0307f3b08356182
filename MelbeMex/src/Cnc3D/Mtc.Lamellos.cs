/*
 * Orders pListLamellos for machining. Lamellos are grouped by A and C angle and by whether their
 * center lies within 50 of a panel edge. Each group is reordered by a 2-opt tour starting from the
 * point (dol, sir), and the groups are joined back in an order that depends on CncSettings.AxisNo.
 * GetClosestEdgeSide does the edge test and SortLamelloList does the reordering.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using FirebirdSql.Data.Isql;
using global::System.Collections.Specialized;
using FirebirdSql.Data.FirebirdClient;
using global::System.Configuration;

using System.Linq;
using System.IO.Compression;

using AlsaZo;
using Cnc3D;

namespace Cnc3D {
	public partial class Mtc {
        public enum States { MainCnc, CombiControler, CombiControlerDowels }

        internal void SortLamellosEx()
        {
            // Vertical lamellos near an edge are split by C angle: 90 or 270 here, 0 or 180 in the
            // next list. A near-edge lamello with any other C angle falls in neither list.
            List<MtcLamello> lamellosForOpti1stX = pListLamellos.Where(lam => (Math.Abs(lam.AngA) == 90 && (lam.AngC == 90 || lam.AngC == 270)) && GetClosestEdgeSide(lam.PntCenter.x, lam.PntCenter.y, 50) != HorDirs.None).ToList();
            List<MtcLamello> lamellosForOpti2ndX = pListLamellos.Where(lam => (Math.Abs(lam.AngA) == 90 && (lam.AngC == 0 || lam.AngC == 180)) && GetClosestEdgeSide(lam.PntCenter.x, lam.PntCenter.y, 50) != HorDirs.None).ToList();
            List<MtcLamello> lamellosForOptiXUnknown = pListLamellos.Where(lam => Math.Abs(lam.AngA) == 90 && GetClosestEdgeSide(lam.PntCenter.x, lam.PntCenter.y, 50) == HorDirs.None).ToList();
            List<MtcLamello> lamellosAB = pListLamellos.Where(lam => lam.AngA == 0).ToList(); // horizontalne z profilu

			// Far-from-edge lamellos are sorted on their own and moved after all the others. Any
			// AxisNo other than 5 or 3 leaves the list as it was.
			if( CncSettings.AxisNo == 5 ) { // 5 osa
				pListLamellos = pListLamellos.Except( lamellosForOptiXUnknown ).ToList();
				SortLamelloList( pListLamellos );// seradit zbytek na zacatek seznamu (normalni)
				SortLamelloList( lamellosForOptiXUnknown );	// seradit lamelky bez hrany na konec
				pListLamellos.AddRange( lamellosForOptiXUnknown );
			}
			else if( CncSettings.AxisNo == 3 ) { // 3 osa
                // With this setting empty, far-from-edge lamellos are only counted and reported.
                // The list is rebuilt from the other three groups alone, so they are left out.
                if (String.IsNullOrEmpty(CncSettings.ClamexNutToolVerMid))
                {
                    // E.g. 10 lamellos, of which 4 are horizontal and 3 and 2 are near edges, give
                    // cnt 1.
                    int cnt = pListLamellos.Count - lamellosAB.Count - lamellosForOpti2ndX.Count - lamellosForOpti1stX.Count;
                    if (cnt != 0) MessageBox.Show("Cannot process " + cnt + " lamellos!");
                }
                else
                {
                    // Far-from-edge lamellos join the group that matches their C angle.
                    lamellosForOpti2ndX.AddRange(lamellosForOptiXUnknown.Where(lam => lam.AngC == 0 || lam.AngC == 180).ToList());
                    lamellosForOpti1stX.AddRange(lamellosForOptiXUnknown.Where(lam => lam.AngC == 90 || lam.AngC == 270).ToList());
                }

				SortLamelloList( lamellosAB );	// seradit horizontální lamelky na začátek
				SortLamelloList( lamellosForOpti1stX );	// seradit Y1 lamelky na konec..
				SortLamelloList( lamellosForOpti2ndX );	// seradit Y2 lamelky na konec..
				// The same list object is refilled in the order horizontal, then C 90/270, then C
				// 0/180.
				pListLamellos.Clear();
				pListLamellos.AddRange( lamellosAB );
				pListLamellos.AddRange( lamellosForOpti1stX );
				pListLamellos.AddRange( lamellosForOpti2ndX );
			}
		}
       
        /// <summary>
        /// Reorders the list in place. A dummy lamello at (dol, sir, 0) is put at index 0 as the
        /// tour start. Lists of zero or one entry are returned untouched.
        /// </summary>
        private void SortLamelloList(List<MtcLamello> lamelloList)
        {
            if (lamelloList.Count <= 1) return;
            MtcLamello mtcLam = new MtcLamello();
            mtcLam.PntCenter = new CPoint3D(dol, sir, 0);
			lamelloList.Insert(0, mtcLam);
			TwoOptLamellos tsp = new TwoOptLamellos(lamelloList);
			List<MtcLamello> newList = tsp.Optimize();
			lamelloList.Clear();
            lamelloList.AddRange(newList);
            // Drops the first entry, the slot the start point was given, so only the caller's
            // lamellos remain.
            lamelloList.RemoveAt(0);
        }

        /// <summary>
        /// x, y, dol - x and sir - y are the distances to sides XP, YP, XM and YM. On a tie the
        /// earlier side is kept, since only a strictly smaller distance replaces it. With dol 600
        /// and sir 400, (30, 10) gives YP. With maxOffset 50, (300, 200) gives None, and a distance
        /// equal to maxOffset still counts as near.
        /// </summary>
        public HorDirs GetClosestEdgeSide(double x, double y, double maxOffset)
        {
            double minDist = x;
            HorDirs side = HorDirs.XP;

            if (y < minDist)
            {
                minDist = y;
                side = HorDirs.YP;
            }
            if ((dol - x) < minDist)
            {
                minDist = dol - x;
                side = HorDirs.XM;
            }
            if ((sir - y) < minDist)
            {
                minDist = sir - y;
                side = HorDirs.YM;
            }

            if (minDist > maxOffset) return HorDirs.None;
            return side;
        }
	}
}
