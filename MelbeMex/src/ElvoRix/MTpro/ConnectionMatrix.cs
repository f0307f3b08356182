/*
 * Builds a static table of which element types may connect to which, and answers lookups against
 * it. Load first fills the type list, then takes the table from the given lines, from a Matrix.csv
 * file, or from built-in defaults when neither is usable. It then flattens the true cells into a
 * pair list, which isConnected searches. All state is static and shared, so Load must run before
 * any lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelbeMex;

namespace ElvoRix.MTpro
{
    public class ConnectionMatrix
    {
        /// <summary>
        /// Row index is the left type and column index the right type; stays null until Load runs.
        /// </summary>
        public static bool[,] matrix = null;
        /// <summary>
        /// Holds one pair per true cell of matrix and is the only thing isConnected reads; each
        /// Load clears and refills it.
        /// </summary>
        public static List<ElementTypePair> connections = new List<ElementTypePair>();

        /// <summary>
        /// Lists the enum values minus the five excluded ones, in the order Enum.GetValues gives
        /// them; its length sets the table size.
        /// </summary>
        public static MelbeMex.ElementTypes[] ElemTypes;

        /// <summary>
        /// When reset is true, any given or file data is ignored and the defaults are rebuilt.
        /// </summary>
        public static void Load(string[] data, bool reset = false)
        {
            var types = Enum.GetValues(typeof(MelbeMex.ElementTypes)).Cast<MelbeMex.ElementTypes>();

            ElemTypes = types.ToArray();
            var notUsed = new[] { MelbeMex.ElementTypes.Other, MelbeMex.ElementTypes.HandleProfile, MelbeMex.ElementTypes.HandleProfileCut, MelbeMex.ElementTypes.HandleChannel, MelbeMex.ElementTypes.CreateHolesTool };
            // Filtering must finish before LoadMatrix runs, because LoadMatrix checks row and
            // column counts against this length.
            ElemTypes = ElemTypes.Where(val => !notUsed.Contains(val)).ToArray();

            int row = ElemTypes.Length;
            if (reset)
            {
                matrix = null;
            }
            else
            {
                matrix = LoadMatrix(data);
            }

            // Covers both reset and a failed load: every cell starts as connected, then
            // SetDefaults switches off the excluded ones.
            if (matrix == null)
            {
                matrix = new bool[row, row];
                for (int i = 0; i < row; i++)
                {
                    var left = (MelbeMex.ElementTypes)ElemTypes.GetValue(i);
                    for (int j = 0; j < row; j++)
                    {
                        var right = (MelbeMex.ElementTypes)ElemTypes.GetValue(j);
                        matrix[i, j] = true;
                    }
                }
                SetDefaults();

            }
            // A true cell [0,2], for example, becomes the pair Left = ElemTypes[0], Right =
            // ElemTypes[2].
            connections.Clear();
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < row; j++)

                {
                    if (matrix[i, j])
                    {
                        var @new = new ElementTypePair();
                        @new.Left = (MelbeMex.ElementTypes)ElemTypes.GetValue(i);
                        @new.Right = (MelbeMex.ElementTypes)ElemTypes.GetValue(j);
                        connections.Add(@new);
                    }
                }
            }

        }
        /// <summary>
        /// Define certain sets of connections as excluded by default
        /// </summary>
        static void SetDefaults()
        {
            var rows = ConnectionMatrix.ElemTypes.Length;

            ExcludeAll(rows, ElementTypes.Shelf);
            ExcludeAll(rows, ElementTypes.DoorLeft);
            ExcludeAll(rows, ElementTypes.DoorRight);
            ExcludeAll(rows, ElementTypes.DoorLift);
            ExcludeAll(rows, ElementTypes.DoorDrop);
            ExcludeAll(rows, ElementTypes.DoorSlide);
            ExcludeAll(rows, ElementTypes.DrawerFront);
            ExcludeAll(rows, ElementTypes.VerticalBar);
            ExcludeAll(rows, ElementTypes.CrossBar);

            ExcludePair(ElementTypes.BaseFront, ElementTypes.Bottom);
            ExcludePair(ElementTypes.BaseSideLeft, ElementTypes.SideLeft);
            ExcludePair(ElementTypes.BaseSideLeft, ElementTypes.Bottom);
            ExcludePair(ElementTypes.BaseSideRight, ElementTypes.SideRight);
            ExcludePair(ElementTypes.BaseSideRight, ElementTypes.Bottom);
            ExcludePair(ElementTypes.BaseBack, ElementTypes.Bottom);
            ExcludePair(ElementTypes.BaseMiddleSide, ElementTypes.Bottom);
            ExcludePair(ElementTypes.SideLeft, ElementTypes.BaseSideLeft);
            ExcludePair(ElementTypes.SideRight, ElementTypes.BaseSideRight);
            ExcludePair(ElementTypes.SideLeft, ElementTypes.SideLeft);
            ExcludePair(ElementTypes.SideRight, ElementTypes.SideRight);
            ExcludePair(ElementTypes.Back, ElementTypes.Back);
            ExcludePair(ElementTypes.DrawerSideFront, ElementTypes.DrawerSideLeft);
            ExcludePair(ElementTypes.DrawerSideFront, ElementTypes.DrawerSideRight);
            ExcludePair(ElementTypes.DrawerSideBack, ElementTypes.DrawerSideLeft);
            ExcludePair(ElementTypes.DrawerSideBack, ElementTypes.DrawerSideRight);
        }
        /// <summary>
        /// Clears the row for the type, so it connects to nothing as the left side; the row index
        /// is the enum's numeric value.
        /// </summary>
        static void ExcludeAllHorizontal(int cnt, ElementTypes elementType)
        {
            for (int i = 0; i < cnt; i++)
            {
                matrix[(int)elementType, i] = false;
            }
        }

        /// <summary>
        /// Clears the column for the type, so nothing connects to it as the right side.
        /// </summary>
        static void ExcludeAllVertical(int cnt, ElementTypes elementType)
        {
            for (int i = 0; i < cnt; i++)
            {

                matrix[i, (int)elementType] = false;
            }
        }

        /// <summary>
        /// Doing both removes the type in either role, including pairing with itself.
        /// </summary>
        static void ExcludeAll(int cnt, ElementTypes elementType)
        {
            ExcludeAllVertical(cnt, elementType);
            ExcludeAllHorizontal(cnt, elementType);

        }

        /// <summary>
        /// Affects one direction only: ExcludePair(BaseFront, Bottom) leaves Bottom to BaseFront
        /// allowed.
        /// </summary>
        static void ExcludePair(ElementTypes elementType1, ElementTypes elementType2)
        {
            matrix[(int)elementType1, (int)elementType2] = false;
        }
        /// <summary>
        /// Returns false before Load because the list is empty; the match relies on List.Contains
        /// and the default equality of ElementTypePair.
        /// </summary>
        public static bool isConnected(MelbeMex.ElementTypes left, MelbeMex.ElementTypes right)
        {
            var @new = new ElementTypePair();
            @new.Left = left;
            @new.Right = right;
            return connections.Contains(@new);
        }
        

        /// <summary>
        /// Uses the given lines or, when data is null, reads Matrix.csv from the ini path,
        /// returning null if the file is absent.
        /// </summary>
        private static bool[,] LoadMatrix(string[] data)
        {
            var path = "";
            string[] lines = null;
            if (data == null)
            {
                path = System.IO.Path.Combine(Global.Params.IniPath, "Matrix.csv");
                if (!File.Exists(path)) return null;
                lines = File.ReadAllLines(path);
            }
            else
                lines = data;

            int cnt = ConnectionMatrix.ElemTypes.Length;
            // Any shape mismatch returns null, so Load uses the defaults instead of a partial
            // table.
            if (lines.Length != cnt)
                return null;

            foreach (var line in lines)
            {
                var strs = line.Split(',');
                if (strs.Length != ConnectionMatrix.ElemTypes.Length)
                    return null;
            }

            bool[,] matrix = new bool[cnt, cnt];
            for (int i = 0; i < ConnectionMatrix.ElemTypes.Length; i++)
            {
                var strs = lines[i].Split(',');
                for (int j = 0; j < ConnectionMatrix.ElemTypes.Length; j++)
                {
                    // Only an exact "1" counts as connected; "0", an empty field or " 1" with a
                    // space all give false.
                    matrix[i, j] = "1" == strs[j];
                }
            }
            return matrix;
        }
    }
}
