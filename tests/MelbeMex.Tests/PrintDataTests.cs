/*
 * Tests PrintData and Material against a running Firebird database. The constructor points the
 * global settings at a local server, clears any rows left under the test keys, and inserts one
 * order with one element, three materials and an extra material. Each test then builds a PrintData
 * session or loads a Material, and compares what was written to LISTELEMENTS or loaded. xUnit
 * builds a new instance for every test, so the constructor and Dispose run around each one and
 * every test starts from the same rows. Exec and Rows open their own connections from Global.DB,
 * so those fields must be set before either is called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;
using Xunit;

namespace MelbeMex.Tests
{
    /// <summary>
    /// PrintData against the test database that .ci/firebird creates from setup/MelbeMex.sql: a
    /// session of one order's element parts, sized by Dimens, and its removal on Dispose.
    /// </summary>
    public class PrintDataTests : IDisposable
    {
        /// <summary>
        /// Order key under which every order, position, element and extra-material row is inserted,
        /// and by which Dispose finds them again; the materials use their own fixed PDT_ keys.
        /// </summary>
        private const string OrKey = "PDTEST";

        public PrintDataTests()
        {
            // Only what PrintData and Dimens read; the settings are all 0 (no overdimensions).
            Global.Params = (Global)FormatterServices.GetUninitializedObject(typeof(Global));
            Global.Params.MegacadPath = System.IO.Path.GetTempPath();
            // GetUninitializedObject runs no constructor, so every FBconnect field not assigned
            // below keeps its default value (null, 0 or false); only the fields the connection
            // string is built from are filled in.
            Global.DB = (FBconnect)FormatterServices.GetUninitializedObject(typeof(FBconnect));
            Global.DB.Database = "/var/lib/firebird/3.0/data/MelbeMex/Data1.fdb";
            Global.DB.Datasource = "localhost";
            Global.DB.Port = 3050;
            Global.DB.ServerType = FbServerType.Default;
            Global.SettingsData = (SettingsData)FormatterServices.GetUninitializedObject(typeof(SettingsData));
            // A new empty cache for each test, so a Material loaded by one test (PDT_H is changed
            // by MaterialWithoutADrillType_IsLoadedWhole) is not reused by the next.
            Global.MatObjectCache = new Dictionary<string, Material>();
            LangSupp.Data = (LangSupp)FormatterServices.GetUninitializedObject(typeof(LangSupp));

            // Removes rows that a run stopped before its Dispose may have left, so the inserts
            // below never meet keys that already exist.
            Dispose();
            Exec("INSERT INTO ORDERS (OR_KEY) VALUES (@p0)", OrKey);
            // The element row below refers to this position through OE_POS_KEY '1'.
            Exec("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_QTY) VALUES (@p0, '1', 1)", OrKey);
            // The unit codes decide how QTY_ORDER is counted in the expected rows: PDT_B by area
            // in square metres, PDT_E by length in metres, PDT_H by count.
            Exec("INSERT INTO MATERIALS (MAT_KEY, MAT_W_UN, MAT_THICK, MAT_FACT, MAT_REST, MAT_DRILL) VALUES ('PDT_B', 'M2', 18, 1, 0, 0)");
            Exec("INSERT INTO MATERIALS (MAT_KEY, MAT_W_UN, MAT_THICK, MAT_FACT, MAT_REST, MAT_DRILL) VALUES ('PDT_E', 'M1', 2, 1, 0, 0)");
            Exec("INSERT INTO MATERIALS (MAT_KEY, MAT_W_UN, MAT_THICK, MAT_FACT, MAT_REST, MAT_DRILL) VALUES ('PDT_H', 'KOS', 0, 1, 0, 0)");
            // Two pieces of 600 x 400 with a 2 mm front edge, and two hinges per piece.
            Exec("INSERT INTO ORELEMENTS (OE_OR_KEY, OE_EL_ID, OE_POS_KEY, OE_EL_KEY, OE_QTY, OE_LEN, OE_WID, OE_THK, OE_MAT1_KEY, OE_EF_MAT, OE_EF_THK) " +
                 "VALUES (@p0, 7, '1', 'PDT_EL', 2, 600, 400, 18, 'PDT_B', 'PDT_E', 2)", OrKey);
            // The generator supplies the row key; OEEM_EL_ID 7 ties the two hinges to the element
            // above, and OEEM_AUTO 5 shows up as the AUTO column of the SO row.
            Exec("INSERT INTO ORELEMEXTRAMAT (OEEM_IDX, OEEM_OR_KEY, OEEM_EL_ID, OEEM_MAT_KEY, OEEM_QTY, OEEM_AUTO, OEEM_BUILTIN) " +
                 "VALUES (GEN_ID(G$_OEEM_IDX, 1), @p0, 7, 'PDT_H', 2, 5, 1)", OrKey);
        }

        public void Dispose()
        {
            // Child rows go before the order they belong to. LISTELEMENTS is cleared by OR_KEY
            // rather than by session, so sessions left by any earlier failed test are removed too.
            Exec("DELETE FROM LISTELEMENTS WHERE OR_KEY = @p0", OrKey);
            Exec("DELETE FROM ORELEMEXTRAMAT WHERE OEEM_OR_KEY = @p0", OrKey);
            Exec("DELETE FROM ORELEMENTS WHERE OE_OR_KEY = @p0", OrKey);
            Exec("DELETE FROM ORPOSITIONS WHERE OP_OR_KEY = @p0", OrKey);
            Exec("DELETE FROM ORDERS WHERE OR_KEY = @p0", OrKey);
            Exec("DELETE FROM MATERIALS WHERE MAT_KEY IN ('PDT_B', 'PDT_E', 'PDT_H')");
        }

        private static void Exec(string sql, params object[] values)
        {
            using (var connect = new FbConnection(Global.DB.ConnectionString))
            using (var cmd = new FbCommand(sql, connect))
            {
                connect.Open();
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads one session's rows in IDX order as "ID LAY ND AUTO MAT1_KEY QTY LEN_BRxWID_BR
        /// QTY_ORDER". The invariant culture keeps the dot as decimal separator, and the # patterns
        /// drop trailing zeros, so 600.00 prints as 600 and 0.47760 as 0.4776.
        /// </summary>
        private static List<string> Rows(int session)
        {
            var rows = new List<string>();
            using (var connect = new FbConnection(Global.DB.ConnectionString))
            using (var cmd = new FbCommand("SELECT ID, LAY, ND, AUTO, MAT1_KEY, QTY, LEN_BR, WID_BR, QTY_ORDER FROM LISTELEMENTS WHERE SESSION_ID = @s ORDER BY IDX", connect))
            {
                connect.Open();
                cmd.Parameters.AddWithValue("@s", session);
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                        rows.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5:0.##} {6:0.##}x{7:0.##} {8:0.####}",
                            dr[0], dr[1], dr[2], dr[3], dr[4], dr[5], dr[6], dr[7], dr[8]));
            }
            return rows;
        }

        [Fact]
        public void BuildsASizedSessionOfTheOrderPartsAndDeletesItOnDispose()
        {
            int session;
            // PrintData writes the session when it is built. Traced QTY_ORDER: board 2 x 0.6 x
            // 0.398 = 0.4776, edge 2 x 0.6 = 1.2, hinges 2 per piece x 2 pieces = 4.
            using (var data = new PrintData(OrKey, false))
            {
                // Kept outside the block so the same session can be queried again after PrintData
                // has been disposed.
                session = data.SessionID;
                // Board: 2 x 0.6 m x 0.398 m (the front edge comes off the width); edge: 2 x 0.6 m;
                // hinges: 2 per piece, counted as pieces.
                Assert.Equal(new[]
                {
                    "7 GR 0 1 PDT_B 2 600x398 0.4776",
                    "7 KV 0 1 PDT_E 2 600x18 1.2",
                    "7 SO 1 5 PDT_H 4 0x0 4",
                }, Rows(session));
            }

            // Disposing PrintData removed every row of its session, so the same query now finds
            // none.
            Assert.Empty(Rows(session));
        }

        [Fact]
        public void SandwichWithItsEdgeUnderTheSurface_IsSizedUpToTheMinimumGrossSize()
        {
            // Both boards and the front surface of PDT_B, the front edge glued under the surface;
            // no board is cut smaller than 500 mm.
            Global.SettingsData.MinBrutoDim = 500;
            // Global.SettingsData is replaced in each constructor, so the minimum of 500 applies
            // to this test only. With the edge under the surface, the expected boards keep their
            // 400 width, which is then raised to 500: 2 x 0.6 x 0.5 = 0.6. The surface stays at
            // 600 x 400: 2 x 0.6 x 0.4 = 0.48.
            Exec("UPDATE ORELEMENTS SET OE_MAT2_KEY = 'PDT_B', OE_MAT2_QTY = 1, OE_SUR_F = 'PDT_B', OE_EF_BA = 1 WHERE OE_OR_KEY = @p0", OrKey);

            using (var data = new PrintData(OrKey, false))
            {
                // Both boards share the element's ID; the surface works from the board's own width.
                Assert.Equal(new[]
                {
                    "7 GR 0 1 PDT_B 2 600x500 0.6",
                    "7 G2 0 1 PDT_B 2 600x500 0.6",
                    "7 OV 0 1 PDT_B 2 600x400 0.48",
                    "7 KV 0 1 PDT_E 2 600x0 1.2",
                    "7 SO 1 5 PDT_H 4 0x0 4",
                }, Rows(data.SessionID));
            }
        }

        [Fact]
        public void MaterialWithoutADrillType_IsLoadedWhole()
        {
            // A NULL drill type is the case under test; the factor of 2 shows that the rest of the
            // row was still read.
            Exec("UPDATE MATERIALS SET MAT_DRILL = NULL, MAT_FACT = 2 WHERE MAT_KEY = 'PDT_H'");
            Material material = null;

            // Dialogs.Closing runs the constructor and returns the dialogs it showed; an empty
            // list means the NULL drill type raised no message.
            List<string> shown = Dialogs.Closing(() => material = new Material("PDT_H"));

            Assert.Empty(shown);
            Assert.Equal(DrillTypes.None, material.MatDrill);
            Assert.Equal(2, material.Factor);
        }
    }
}
