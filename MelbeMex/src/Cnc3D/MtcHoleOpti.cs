/*
 * Puts drill holes into machining order and folds evenly spaced runs into single repeated holes.
 * OptimizeHoles sends Universal holes, and a first hole with hor_dir 0, straight to pSortedHoles.
 * Holes with hor_dir XP, XM, YP or YM go to one bucket per side, and any other hole is placed by
 * FindIndex next to its row or column. The XP bucket goes in front and the XM, YP and YM buckets
 * are appended after it. JoinRaster then merges runs, and the result is copied back into the
 * caller's list object.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using FirebirdSql.Data.Isql;
using global::System.Collections.Specialized;
using FirebirdSql.Data.FirebirdClient;
using global::System.Configuration;

using System.IO.Compression;

using AlsaZo;
using Cnc3D;

namespace Cnc3D {
    public class MtcHoleOpti {

        /// <summary>
        /// Holds the caller's list, which is cleared and refilled at the end, so the caller sees
        /// the new order in the same object.
        /// </summary>
        private List<MtcHole> pListHoles;
        private List<MtcHole> pSortedHoles;

        /// <summary>
        /// One bucket per horizontal side, each sorted and merged into pSortedHoles by
        /// OptimizeHoles.
        /// </summary>
        private List<MtcHole> pHolesXP;
        private List<MtcHole> pHolesXM;
        private List<MtcHole> pHolesYP;
        private List<MtcHole> pHolesYM;

        //--- Constructor ------------------------------------------------------
        //-------------------------------------------------------------------------
        public MtcHoleOpti() {
            pSortedHoles = new List<MtcHole>();

            pHolesXP = new List<MtcHole>();
            pHolesXM = new List<MtcHole>();
            pHolesYP = new List<MtcHole>();
            pHolesYM = new List<MtcHole>();
        }

        //--- OptimizeHoles ----------------------------------------------------
        //-------------------------------------------------------------------------
        public void OptimizeHoles(List<MtcHole> pList) {
            pListHoles = pList;

            {
                int ix;
                MtcHole h;

                for( int i = 0; i < pListHoles.Count; i++ ) {
                    h = pListHoles[i];

                    if( h.type == MtcHoleTypes.Universal ) pSortedHoles.Add( h );

                    else if( pSortedHoles.Count == 0 && ( h.hor_dir == 0 ) ) pSortedHoles.Add( h );

                    else if( h.hor_dir == HorDirs.XP ) pHolesXP.Add( h );
                    else if( h.hor_dir == HorDirs.XM ) pHolesXM.Add( h );
                    else if( h.hor_dir == HorDirs.YP ) pHolesYP.Add( h );
                    else if( h.hor_dir == HorDirs.YM ) pHolesYM.Add( h );

                    else {
                        // Holes that fit none of the branches above are placed by FindIndex.
                        ix = FindIndex( h );
                        pSortedHoles.Insert( ix, h );
                    }
                }
            }

            pHolesXP.Sort(
                delegate ( MtcHole hole1, MtcHole hole2 ) {
                    return hole1.ym.CompareTo( hole2.ym );
                }
            );
            pHolesXM.Sort(
                delegate ( MtcHole hole1, MtcHole hole2 ) {
                    return hole1.ym.CompareTo( hole2.ym );
                }
            );

            pHolesYP.Sort(
                delegate ( MtcHole hole1, MtcHole hole2 ) {
                    return hole1.xm.CompareTo( hole2.xm );
                }
            );
            pHolesYM.Sort(
                delegate ( MtcHole hole1, MtcHole hole2 ) {
                    return hole1.xm.CompareTo( hole2.xm );
                }
            );

            // Inserting at i keeps the sorted order, so the XP holes lead the list. E.g. [U1] with
            // XP holes A, B becomes [A, B, U1].
            for( int i = 0; i < pHolesXP.Count; i++ )
                pSortedHoles.Insert( i, pHolesXP[i] );

            for( int i = 0; i < pHolesXM.Count; i++ )
                pSortedHoles.Add( pHolesXM[i] );

            for( int i = 0; i < pHolesYP.Count; i++ )
                pSortedHoles.Add( pHolesYP[i] );

            for( int i = 0; i < pHolesYM.Count; i++ )
                pSortedHoles.Add( pHolesYM[i] );

            // Runs are merged only after the final order is set, because JoinRaster compares each
            // hole with its next neighbour in the list.
            JoinRaster();

            pListHoles.Clear();

            for( int i = 0; i < pSortedHoles.Count; i++ ) {
                pListHoles.Add( pSortedHoles[i] );
            }
        }

        //--- FindIndex --------------------------------------------------------
        //-------------------------------------------------------------------------
        private int FindIndex( MtcHole pHole ) {
            // Returns where to insert a hole. For diameter 5 or 3, or 8 drilled from YP or YM, its
            // group is the holes with the same diameter, ym and direction, ordered by xm. For
            // diameter 8 or 6 otherwise, the group shares diameter, xm and direction and is
            // ordered by ym. The result is Count when no group exists or the diameter is none of
            // these.
            MtcHole pH;
            bool pStartFound = false;

            for( int i = 0; i < pSortedHoles.Count; i++ ) {
                pH = pSortedHoles[i];

                if( pHole.dia == 5 || pHole.dia == 3 ||
                         ( pHole.dia == 8 && ( pHole.hor_dir == HorDirs.YP || pHole.hor_dir == HorDirs.YM ) ) ) {
                    if( pH.dia == pHole.dia && pH.ym == pHole.ym &&  pH.IsSameDir( pHole ) ) {
                        pStartFound = true;

                        // E.g. a row at indexes 2 to 4 with xm 0, 32, 64: xm 40 passes 0 and 32
                        // and returns 4, while xm 100 passes all three and returns 5.
                        if( pHole.xm > pH.xm ) continue;

                        return i;
                    }
                    else {
                        // Once the group has started, the first non-member marks the end of the
                        // group.
                        if( pStartFound ) return i;
                        continue;
                    }
                }

                if( pHole.dia == 8 || pHole.dia == 6 ) {
                    if( pH.dia == pHole.dia && pH.xm == pHole.xm && pH.IsSameDir( pHole ) ) {
                        pStartFound = true;

                        if( pHole.ym > pH.ym ) continue;

                        return i;
                    }
                    else {
                        if( pStartFound ) return i;
                        continue;
                    }
                }
            }

            return pSortedHoles.Count;
        }

        // Spoji otvory do rasteru.
        //-------------------------------------------------------------
        private void JoinRaster() {
            // p1 stays fixed while each following hole at the same pitch is absorbed into it.
            // p1.rep grows by one per absorbed hole and p1.dx, p1.dy take the pitch. rep counts
            // the run, so the distance to the next hole divided by rep is the per-step pitch. E.g.
            // holes at xm 0, 32, 64 give 32/1, then 64/2 = 32, so both later holes fold into the
            // first.
            MtcHole p1, p2;
            double dx1, dy1, 
                   dx = 0.0,
                    dy = 0.0;
            bool pFirstRep = true;
            int rep = 1;

            for( int i = 0; i < pSortedHoles.Count; i++ ) {
                p1 = pSortedHoles[i];
                if (p1.type != MtcHoleTypes.Universal){
                    if( i < pSortedHoles.Count - 1 ) {
                        p2 = pSortedHoles[i + 1];

                        dx1 = ( p2.xm - p1.xm ) / rep;
                        dy1 = ( p2.ym - p1.ym ) / rep;

                        // The step is not joined when it is a row step (dy1 0) and the next hole
                        // has hor_dir 0 and a diameter other than 5 or 3.
                        if( !( dy1 == 0.0 && ( p2.dia != 5 && p2.dia != 3 ) && ( p2.hor_dir == 0 ) ) ) {
                            //raster pouze ve vel osach

                            if( dx1 != 0 && dy1 != 0 ) {
                                pFirstRep = true;
                                rep = 1;
                                continue;
                            }

                            // The first step of a run sets the pitch that every later step must
                            // match.
                            if( pFirstRep ) {
                                dx = dx1;
                                dy = dy1;

                                pFirstRep = false;
                            }

                            // A different pitch ends the run and starts a new one. A mismatch in
                            // diameter, depth or direction ends the run as well.
                            if( dx1 != dx || dy1 != dy) {
                                // nestejny rozteceni otvoru v rasteru - ukonci aktiv
                                // cyklus a zahaj novy
                                pFirstRep = true;
                                rep = 1;
                            }
                            else {
                                if( p2.dia == p1.dia && p2.dep == p1.dep &&  p2.zm == p1.zm && p2.IsSameDir( p1 ) ) {
                                    // otvor v rasteru 
                                    rep++;
                                    p1.rep++;
                                    p1.dx = dx1;
                                    p1.dy = dy1;

                                    // Removing p2 and stepping i back makes the next pass fetch
                                    // the same p1, with the following hole as its new p2.
                                    pSortedHoles.RemoveAt( i + 1 );
                                    i--;

                                }
                                else {
                                    pFirstRep = true;
                                    rep = 1;
                                }
                            }
                        }
                        else {
                            pFirstRep = true;
                            rep = 1;
                        }
                    }
                }
            }
        }
    }
}
