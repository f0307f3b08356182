/*
 * Runs the data layer against a Firebird server on localhost, port 3050. The constructor, which
 * runs before every test, fills Global.Params and LangSupp.Data with uninitialized objects, points
 * Global.DB at the shared test database and removes the test order's rows. Dispose repeats that
 * cleanup and drops any scratch database. Scratch swaps Global.DB for a freshly created database,
 * so later Exec and Scalar calls and the code under test all hit it. Exec and Scalar open a new
 * connection for each statement and bind values by position as @p0, @p1 and so on; tests writing
 * into the shared database remove their own rows in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex.DataSet1TableAdapters;
using VelraLin.LanguageSupport;
using Xunit;

namespace MelbeMex.Tests
{
    /// <summary>
    /// The data layer against the test database that .ci/firebird creates, with the connection
    /// FBconnect builds: the typed adapters written through TableAdapterManager, the schema upgrade
    /// on a database of an older version, the plug-in's refusal of a newer one, and the reset of
    /// user data. These three work on a scratch database made for the test and dropped after it.
    /// </summary>
    public class DataLayerTests : IDisposable
    {
        /// <summary>
        /// Shared database that every test not calling Scratch reads and writes; such tests leave
        /// it as they found it by deleting their rows by key.
        /// </summary>
        private const string Data1 = "/var/lib/firebird/3.0/data/MelbeMex/Data1.fdb";
        /// <summary>
        /// Order key written by the UpdateAll, position-insert and import tests; DeleteOrder clears
        /// its rows before and after each test, so a failed run cannot make the next run's inserts
        /// collide.
        /// </summary>
        private const string OrKey = "MMTEST-RT";
        /// <summary>
        /// Path of the database Scratch created, or null when the test made none; Dispose drops it
        /// only when set.
        /// </summary>
        private string scratch;

        public DataLayerTests()
        {
            // Only what the connection, the adapters and the upgrade read.
            Global.Params = (Global)FormatterServices.GetUninitializedObject(typeof(Global));
            // GetUninitializedObject runs no constructor or field initializers, so Params holds
            // only what is set here or in a test; MegacadPath is pointed at the temp directory.
            Global.Params.MegacadPath = Path.GetTempPath();
            LangSupp.Data = (LangSupp)FormatterServices.GetUninitializedObject(typeof(LangSupp));
            // DeleteOrder goes through Global.DB, so the connection must be pointed at the shared
            // database first.
            UseDatabase(Data1);
            DeleteOrder();
        }

        public void Dispose()
        {
            // A Scratch test leaves Global.DB on its scratch file, so it is pointed back at the
            // shared database before the order cleanup runs there.
            UseDatabase(Data1);
            DeleteOrder();
            if (scratch != null)
            {
                // Pooled connections can keep the scratch file attached; clearing every pool first
                // lets DropDatabase remove it.
                FbConnection.ClearAllPools();
                // The connection string for the scratch file is built explicitly, because
                // Global.DB was just pointed back at the shared database.
                FbConnection.DropDatabase(Global.DB.GetConnectionStringBuilder("localhost", scratch, 3050, FbServerType.Default).ToString());
            }
        }

        /// <summary>
        /// Replaces Global.DB with a new FBconnect made without its constructor, so a setting a
        /// test changed on the previous object (such as Pooling) does not carry over; the tests
        /// take ConnectionString from these four properties.
        /// </summary>
        private static void UseDatabase(string file)
        {
            Global.DB = (FBconnect)FormatterServices.GetUninitializedObject(typeof(FBconnect));
            Global.DB.Database = file;
            Global.DB.Datasource = "localhost";
            Global.DB.Port = 3050;
            Global.DB.ServerType = FbServerType.Default;
        }

        /// <summary>A new database holding the given statements only; Global.DB points at it.</summary>
        private void Scratch(params string[] statements)
        {
            // The file sits beside the shared database under a GUID in "N" form (32 hex digits, no
            // dashes), so repeated or concurrent runs never reuse a name.
            scratch = Path.Combine(Path.GetDirectoryName(Data1), "scratch-" + Guid.NewGuid().ToString("N") + ".fdb");
            UseDatabase(scratch);
            // The file must exist before any statement runs; each statement then runs on its own
            // connection, so a table created by one is there for the next.
            FbConnection.CreateDatabase(Global.DB.ConnectionString);
            foreach (string sql in statements)
                Exec(sql);
        }

        private static void Exec(string sql, params object[] values)
        {
            using (var con = new FbConnection(Global.DB.ConnectionString))
            {
                con.Open();
                using (var cmd = new FbCommand(sql, con))
                {
                    for (int i = 0; i < values.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when no row matches; callers wrap it
        /// in Convert because the provider's type (a 64-bit COUNT, for instance) need not be the
        /// int or decimal they compare with.
        /// </summary>
        private static object Scalar(string sql, params object[] values)
        {
            using (var con = new FbConnection(Global.DB.ConnectionString))
            {
                con.Open();
                using (var cmd = new FbCommand(sql, con))
                {
                    for (int i = 0; i < values.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Positions are deleted before their order, so no position is ever left holding a key
        /// whose order is gone.
        /// </summary>
        private static void DeleteOrder()
        {
            Exec("DELETE FROM ORPOSITIONS WHERE OP_OR_KEY = @p0", OrKey);
            Exec("DELETE FROM ORDERS WHERE OR_KEY = @p0", OrKey);
        }

        /// <summary>
        /// Reads the system table of columns: 1 means the table has the field, 0 means it lacks it.
        /// </summary>
        private static int Fields(string table, string field)
        {
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = @p0 AND RDB$FIELD_NAME = @p1", table, field));
        }

        [Fact]
        public void FBconnect_WritesDefaultsWhenMTconnIsMissing_ElseReadsIt()
        {
            // A unique temp directory with an empty Ini_dat folder, so FBconnect.Create finds no
            // connection file on its first call.
            string dir = Path.Combine(Path.GetTempPath(), "mtconn-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Ini_dat"));
            // Both data and program paths point at the temp directory, so the connection file and
            // the per-language databases resolve inside it.
            Global.Params.VellavikDataPath = dir;
            Global.Params.VellavikPath = dir;
            Global.Params.DataPath = "/srv/data";
            try
            {
                FBconnect fb = FBconnect.Create();
                // Without the file, Create uses DataPath joined with Data1.fdb and the defaults
                // checked below.
                Assert.Equal(Path.Combine("/srv/data", "Data1.fdb"), fb.Database);
                var cs = new FbConnectionStringBuilder(fb.ConnectionString);
                Assert.Equal("SYSDBA", cs.UserID);
                Assert.Equal("masterkey", cs.Password);
                Assert.Equal(FbServerType.Embedded, cs.ServerType);
                Assert.True(cs.Pooling);
                Assert.Equal(3050, cs.Port);

                // The file written is read on the next start: here the test database on the server.
                fb.Database = Data1;
                fb.ServerType = FbServerType.Default;
                VelraLin.XmlSettings.WriteToXmlFile(Path.Combine(dir, @"Ini_dat\MTconn.xml"), fb);
                Global.DB = FBconnect.Create();
                // Settings read back from the written file have pooling off, unlike the defaults
                // just checked.
                Assert.False(new FbConnectionStringBuilder(Global.DB.ConnectionString).Pooling);
                // The script's database is at the version this build expects.
                Assert.Equal(Metadata.CurrentDBver, COMPANY.GetDbVer(Global.DB.ConnectionString));

                // The lookups open the language's own database beside the program.
                Assert.Equal(Path.Combine(dir, "Ini_dat_hrv", "Data1.fdb"),
                    new FbConnectionStringBuilder(FBconnect.GetNewConnectionString(Global.DB.ConnectionString, Languages.Hrvatski)).Database);
                // For English the lookup keeps the configured database, while Croatian moves to
                // the Ini_dat_hrv folder under the program path.
                Assert.Equal(Data1, new FbConnectionStringBuilder(FBconnect.GetNewConnectionString(Global.DB.ConnectionString, Languages.English)).Database);
            }
            finally
            {
                // Runs even when an assertion fails, so no temp directory is left behind.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UpdateAll_InsertsUpdatesAndDeletesTheChangedRows()
        {
            var ds = new DataSet1();
            // Both adapters are set because the data set holds changed rows in both tables.
            var manager = new TableAdapterManager { ORDERSTableAdapter = new ORDERSTableAdapter(), ORPOSITIONSTableAdapter = new ORPOSITIONSTableAdapter() };
            DataSet1.ORDERSRow order = ds.ORDERS.NewORDERSRow();
            order.OR_KEY = OrKey;
            order.OR_SUBJ = "Kitchen";
            ds.ORDERS.AddORDERSRow(order);
            DataSet1.ORPOSITIONSRow pos = ds.ORPOSITIONS.NewORPOSITIONSRow();
            pos.OP_OR_KEY = OrKey;
            pos.OP_POS_KEY = "1";
            pos.OP_POS_DESC = "Base unit";
            ds.ORPOSITIONS.Rows.Add(pos);

            // 2 is one inserted order plus one inserted position; the rows are then accepted, so
            // HasChanges is false and a second UpdateAll writes 0 rows.
            Assert.Equal(2, manager.UpdateAll(ds));
            Assert.False(ds.HasChanges());
            Assert.Equal(0, manager.UpdateAll(ds));

            // Only the order is modified now, so exactly one row is written.
            order.OR_SUBJ = "Bathroom";
            Assert.Equal(1, manager.UpdateAll(ds));

            var orders = new DataSet1.ORDERSDataTable();
            // FillByDelNal returns the number of rows it read for the key: the one stored order.
            Assert.Equal(1, new ORDERSTableAdapter().FillByDelNal(orders, OrKey));
            Assert.Equal("Bathroom", orders[0].OR_SUBJ);
            var positions = new DataSet1.ORPOSITIONSDataTable();
            Assert.Equal(1, new ORPOSITIONSTableAdapter().FillByOrKey(positions, OrKey));
            Assert.Equal("Base unit", positions[0].OP_POS_DESC);

            // Deleting the position before the order mirrors DeleteOrder; both deletions are
            // written, giving 2.
            pos.Delete();
            order.Delete();
            Assert.Equal(2, manager.UpdateAll(ds));
            Assert.Equal(0, new ORDERSTableAdapter().FillByDelNal(orders, OrKey));
            // The count is converted to long, so the check does not depend on the type the
            // provider returns for COUNT(*).
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM ORPOSITIONS WHERE OP_OR_KEY = @p0", OrKey)));
        }

        [Fact]
        public void ExecuteUpgrade_AddsWhatTheDatabaseLacks_AndSetsTheVersion()
        {
            // An old database: three tables with a few fields and rows; the others missing.
            Scratch("CREATE TABLE COMPANY (COMP_NAME1 VARCHAR(60) NOT NULL, COMP_DB_VER INTEGER)",
                    "CREATE TABLE ORDERS (OR_KEY VARCHAR(20) NOT NULL)",
                    "CREATE TABLE ORPOSITIONS (OP_OR_KEY VARCHAR(20) NOT NULL)");
            // Ten versions below the current one, so ExecuteUpgrade must act.
            Exec("INSERT INTO COMPANY (COMP_NAME1, COMP_DB_VER) VALUES (@p0, @p1)", "Test", Metadata.CurrentDBver - 10);
            Exec("INSERT INTO ORDERS (OR_KEY) VALUES (@p0)", "O1");
            Exec("INSERT INTO ORPOSITIONS (OP_OR_KEY) VALUES (@p0)", "O1");

            // Dialogs.Closing runs the upgrade and returns each dialog it showed.
            List<string> shown = Dialogs.Closing(Metadata.ExecuteUpgrade);

            Assert.Equal(new[] { "MessageBox: Baza je bila uspešno posodobljena na verzijo: " + Metadata.CurrentDBver }, shown);
            Assert.Equal(Metadata.CurrentDBver, COMPANY.GetDbVer(Global.DB.ConnectionString));
            Assert.Equal(1, Fields("ORDERS", "OR_SUBJ"));
            Assert.Equal(1, Fields("COMPANY", "COMP_NAME2"));
            // A field the script has NOT NULL comes to a table with rows as a nullable one.
            Assert.Equal(1, Fields("ORPOSITIONS", "OP_POS_KEY"));
            // MATERIALS did not exist before, so the upgrade creates whole tables as well as
            // columns.
            Assert.Equal(1, Fields("MATERIALS", "MAT_KEY"));
            // Rows present before the upgrade survive it.
            Assert.Equal("O1", Scalar("SELECT OR_KEY FROM ORDERS"));

            // At the current version nothing more happens.
            Assert.Empty(Dialogs.Closing(Metadata.ExecuteUpgrade));
        }

        [Fact]
        public void MegaMain_RefusesEveryCommandOnANewerDatabase()
        {
            // A database one version newer than the build expects.
            Scratch("CREATE TABLE COMPANY (COMP_NAME1 VARCHAR(60) NOT NULL, COMP_DB_VER INTEGER)");
            Exec("INSERT INTO COMPANY (COMP_NAME1, COMP_DB_VER) VALUES (@p0, @p1)", "Test", Metadata.CurrentDBver + 1);
            // As after the plug-in's start: the host's version checked, a licence read (its
            // ValidDate reached, so registration is offered).
            var invoke = (global::MTpro.MegaInvoke)FormatterServices.GetUninitializedObject(typeof(global::MTpro.MegaInvoke));
            // The private flag is set by reflection so MegaMain acts as if the host's version had
            // already been checked.
            typeof(global::MTpro.MegaInvoke).GetField("versionChecked", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(invoke, true);
            CopyProtection saved = Global.CopyProtection;
            // An uninitialized CopyProtection is installed for the call; finally restores the
            // saved one so other tests see it unchanged.
            Global.CopyProtection = (CopyProtection)FormatterServices.GetUninitializedObject(typeof(CopyProtection));
            try
            {
                // Starts at 1 so that the check for 0 shows MegaMain returned and its result was
                // assigned.
                short result = 1;
                // DATA passes the licence check; with the host absent it would fail past it.
                List<string> shown = Dialogs.Closing(() => result = invoke.MegaMain("MTpro.dll", "DATA"));

                Assert.Equal(0, result);
                // Exactly two dialogs: the version message first, then the registration form.
                Assert.Equal(2, shown.Count);
                Assert.Equal("MessageBox: Lokalna verzija ni posodobljena. Posodobite si program s funkcijo Online update.", shown[0]);
                Assert.StartsWith("FormRegistration", shown[1]);
            }
            finally
            {
                Global.CopyProtection = saved;
            }
        }

        [Fact]
        public void Count_WithAFilterAndAJoin_CountsTheFilteredRows()
        {
            // -1 so the equality check proves Count assigned the result.
            int count = -1;
            List<string> shown = Dialogs.Closing(() => count = Data.Count("MATERIALS", null, "MATERIALS.MAT_KEY IS NOT NULL", "LEFT OUTER JOIN MATART ON (MATERIALS.MAT_ART1 = MATART.MA_ID)"));

            Assert.Empty(shown);
            // The filter and the join leave the count equal to the plain count of MATERIALS.
            Assert.Equal(Convert.ToInt32(Scalar("SELECT COUNT(*) FROM MATERIALS")), count);
        }

        [Fact]
        public void UnitDescription_IsTheSameWhenReadAgain()
        {
            // UPDATE OR INSERT ... MATCHING makes the setup repeatable even if a row with this key
            // remains from an earlier run.
            Exec("UPDATE OR INSERT INTO UNITS (UN_KEY, UN_DESC) VALUES (@p0, @p1) MATCHING (UN_KEY)", "MMT", "Test unit");
            try
            {
                Assert.Equal("Test unit", UNITS.GetDescription("MMT"));
                // The second read must give the same text as the first.
                Assert.Equal("Test unit", UNITS.GetDescription("MMT"));
            }
            finally
            {
                Exec("DELETE FROM UNITS WHERE UN_KEY = @p0", "MMT");
            }
        }

        [Fact]
        public void UpdateOfAnElement_WritesItsSurfaceOverdimension()
        {
            const string key = "MMTEST-EL";
            Exec("INSERT INTO ELEMENTS (EL_KEY) VALUES (@p0)", key);
            try
            {
                // The Update overload is chosen by its 113 parameters and called by reflection;
                // unset arguments stay null. args[0] is the key, args[111] the surface
                // overdimension 0.5, args[112] the original key.
                MethodInfo update = Array.Find(typeof(ELEMENTSTableAdapter).GetMethods(), m => m.Name == "Update" && m.GetParameters().Length == 113);
                object[] args = new object[113];
                args[0] = key;
                args[111] = 0.5m;
                args[112] = key;

                // The row the key matches is the one updated.
                Assert.Equal(1, update.Invoke(new ELEMENTSTableAdapter(), args));
                Assert.Equal(0.5m, Convert.ToDecimal(Scalar("SELECT EL_SUR_OVERDIM FROM ELEMENTS WHERE EL_KEY = @p0", key)));
            }
            finally
            {
                Exec("DELETE FROM ELEMENTS WHERE EL_KEY = @p0", key);
            }
        }

        [Fact]
        public void ElementOfAKey_WithTheDatabaseOutOfReach_Throws()
        {
            // A database file that does not exist: the connection is refused.
            UseDatabase(Path.Combine(Path.GetDirectoryName(Data1), "missing-" + Guid.NewGuid().ToString("N") + ".fdb"));

            // The Element constructor reads the database, so a missing file makes the connection
            // throw FbException.
            Assert.Throws<FbException>(() => new Element("MMTEST-EL", new ExtraMaterialList(), new EinfoCncSettingList()));
        }

        [Fact]
        public void UpdateOfAnExport_KeepsASplitFileLimitAbove32767()
        {
            const string name = "MMTEST-EXP";
            Exec("INSERT INTO EXPORTS (EXP_NAME) VALUES (@p0)", name);
            try
            {
                // The 39-parameter overload: args[36] is the split file limit, 40000 (above
                // 32767), and args[38] the original name that matches the row.
                MethodInfo update = Array.Find(typeof(EXPORTSTableAdapter).GetMethods(), m => m.Name == "Update" && m.GetParameters().Length == 39);
                object[] args = new object[39];
                args[0] = name;
                args[36] = 40000;
                args[38] = name;

                Assert.Equal(1, update.Invoke(new EXPORTSTableAdapter(), args));
                // Reading back 40000 shows the value did not pass through a 16-bit type.
                Assert.Equal(40000, Convert.ToInt32(Scalar("SELECT EXP_SPLIT_FILE_LIMIT FROM EXPORTS WHERE EXP_NAME = @p0", name)));
            }
            finally
            {
                Exec("DELETE FROM EXPORTS WHERE EXP_NAME = @p0", name);
            }
        }

        [Fact]
        public void InsertOfAMaterial_WritesItsLayerGroupAndHatch()
        {
            const string key = "MMTEST-MAT";
            // Insert is found by name; of its 65 arguments only the key (0), layer (59), group
            // (60) and hatch (61) are set.
            MethodInfo insert = typeof(MATERIALSTableAdapter).GetMethod("Insert");
            object[] args = new object[65];
            args[0] = key;
            args[59] = 5L;
            args[60] = 6L;
            args[61] = "H1";
            try
            {
                Assert.Equal(1, insert.Invoke(new MATERIALSTableAdapter(), args));
                Assert.Equal(5L, Convert.ToInt64(Scalar("SELECT MAT_LAYER FROM MATERIALS WHERE MAT_KEY = @p0", key)));
                Assert.Equal(6L, Convert.ToInt64(Scalar("SELECT MAT_GROUP FROM MATERIALS WHERE MAT_KEY = @p0", key)));
                Assert.Equal("H1", Scalar("SELECT MAT_MATHATCH FROM MATERIALS WHERE MAT_KEY = @p0", key));
            }
            finally
            {
                Exec("DELETE FROM MATERIALS WHERE MAT_KEY = @p0", key);
            }
        }

        [Fact]
        public void InsertOfAPosition_WritesEachValueIntoItsColumn()
        {
            // The parent order row comes first; DeleteOrder in Dispose removes both it and the
            // position.
            Exec("INSERT INTO ORDERS (OR_KEY) VALUES (@p0)", OrKey);

            // Positional arguments: order key, position key, description, unit "KOS", delivery
            // number "D-1", VAT 22 and article "A-1"; each assertion below reads back one column.
            Assert.Equal(1, new ORPOSITIONSTableAdapter().Insert(OrKey, "1", "Base unit", null, null, "KOS", "D-1", null, null, null, null, 22m,
                "A-1", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null));
            Assert.Equal("KOS", Scalar("SELECT OP_UNIT FROM ORPOSITIONS WHERE OP_OR_KEY = @p0", OrKey));
            Assert.Equal("D-1", Scalar("SELECT OP_NR_DELIVERY FROM ORPOSITIONS WHERE OP_OR_KEY = @p0", OrKey));
            Assert.Equal(22m, Convert.ToDecimal(Scalar("SELECT OP_VAT FROM ORPOSITIONS WHERE OP_OR_KEY = @p0", OrKey)));
            Assert.Equal("A-1", Scalar("SELECT OP_ARTIKEL FROM ORPOSITIONS WHERE OP_OR_KEY = @p0", OrKey));
        }

        [Fact]
        public void MultiCopyWithoutOverwrite_WritesTheRenamedMaterialBesideTheOriginal()
        {
            Exec("INSERT INTO MATERIALS (MAT_KEY, MAT_DESC) VALUES ('MMT-A1', 'Board A1')");
            Exec("INSERT INTO MATHOLES (MH_MAT_KEY, MH_HOLE_ID, MH_HOLE_TYPE) VALUES ('MMT-A1', 1, 1)");
            // "A1" becomes "B1" in both key and description: MMT-A1 is copied as MMT-B1 and "Board
            // A1" as "Board B1".
            var copy = new MultyCopyParameters { PartialKey = "A1", NewPartialKey = "B1", PartialDesc = "A1", NewPartialDesc = "B1" };
            try
            {
                bool done = false;
                // Source and target are the same database, with DialogResult.No as the overwrite
                // answer; the copy must land beside the original, holes included.
                List<string> shown = Dialogs.Closing(() => done = ManagerHelper.TransferMaterials(Global.DB.ConnectionString, Global.DB.ConnectionString,
                    "MMT-A1", copy, CopyTypeMacFile.None, DialogResult.No));

                Assert.Empty(shown);
                Assert.True(done);
                Assert.Equal("Board B1", Scalar("SELECT MAT_DESC FROM MATERIALS WHERE MAT_KEY = 'MMT-B1'"));
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM MATHOLES WHERE MH_MAT_KEY = 'MMT-B1'")));
            }
            finally
            {
                // Holes are removed before their materials, matching the order of their relation.
                Exec("DELETE FROM MATHOLES WHERE MH_MAT_KEY IN ('MMT-A1', 'MMT-B1')");
                Exec("DELETE FROM MATERIALS WHERE MAT_KEY IN ('MMT-A1', 'MMT-B1')");
            }
        }

        [Fact]
        public void SuppliersArticle_IsTheArticleCodeTheNamedSupplierHasForTheMaterial()
        {
            // Only MMT-SA has an article number from supplier MMT-SUP; MMT-SB has none.
            Exec("INSERT INTO MATSUPP (MS_MAT_KEY, MS_SUPP_KEY, MS_SUPP_NR) VALUES ('MMT-SA', 'MMT-SUP', 'ART-77')");
            var table = new DataTable();
            table.Columns.Add("MAT_KEY");
            DataRow listed = table.Rows.Add("MMT-SA"), unlisted = table.Rows.Add("MMT-SB");
            // The column expression names the supplier key and the row field that supplies the
            // material key.
            const string column = "GetSuppliersArtikel('MMT-SUP', MAT_KEY)";
            try
            {
                using (var con = new FbConnection(Global.DB.ConnectionString))
                {
                    // Both implementations must return the same article number for a listed
                    // material.
                    Assert.Equal("ART-77", ExportSpecialFunctions.GetSuppliersArtikel(column, listed, con));
                    Assert.Equal("ART-77", MatSupplierArticle.GetSuppliersArtikel(column, listed, con));
                    // Without an entry for the supplier the material key is exported.
                    Assert.Equal("MMT-SB", ExportSpecialFunctions.GetSuppliersArtikel(column, unlisted, con));
                }
            }
            finally
            {
                Exec("DELETE FROM MATSUPP WHERE MS_MAT_KEY = 'MMT-SA'");
            }
        }

        [Fact]
        public void ResetUserData_EmptiesTheMaterialOrderLinesItsCounterStartsAgainFor()
        {
            // The upgrade from ten versions back builds the rest of the schema, MATORDERDET and
            // its generator included.
            Scratch("CREATE TABLE COMPANY (COMP_NAME1 VARCHAR(60) NOT NULL, COMP_DB_VER INTEGER)");
            Exec("INSERT INTO COMPANY (COMP_NAME1, COMP_DB_VER) VALUES (@p0, @p1)", "Test", Metadata.CurrentDBver - 10);
            Dialogs.Closing(Metadata.ExecuteUpgrade);
            // GEN_ID(generator, 1) steps the generator and returns the new value as the row's id.
            Exec("INSERT INTO MATORDERDET (MOD_ID, MOD_MO_KEY) VALUES (GEN_ID(MATORDERDET_ID_GEN, 1), 'MO-1')");

            Assert.Empty(Dialogs.Closing(Metadata.ResetUserData));

            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM MATORDERDET")));
            Exec("INSERT INTO MATORDERDET (MOD_ID, MOD_MO_KEY) VALUES (GEN_ID(MATORDERDET_ID_GEN, 1), 'MO-2')");
            // An id of 1 shows the reset restarted the generator as well as emptying the table.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT MOD_ID FROM MATORDERDET")));
        }

        [Fact]
        public void ImportOrMaterials_FileWithAnEmptyLine_ImportsEveryMaterialLine()
        {
            // GetTempFileName creates an empty file; it is overwritten next and deleted in
            // finally.
            string file = Path.GetTempFileName();
            // Two material lines with an empty line between them; "1,5" uses a decimal comma, so
            // the expected total is 2 + 1.5 = 3.5.
            File.WriteAllText(file, "MMT_A;2\r\n\r\nMMT_B;1,5\r\n");
            Exec("INSERT INTO MATERIALS (MAT_KEY, MAT_FACT) VALUES ('MMT_A', 1)");
            Exec("INSERT INTO MATERIALS (MAT_KEY, MAT_FACT) VALUES ('MMT_B', 1)");
            try
            {
                // ImportOrMaterials is not public, so it is created with nonPublic true and its
                // Import is called by reflection.
                object import = Activator.CreateInstance(typeof(Global).Assembly.GetType("MelbeMex.ImportOrMaterials"), true);
                List<string> shown = Dialogs.Closing(() => import.GetType().GetMethod("Import").Invoke(import, new object[] { OrKey, file }));

                Assert.Empty(shown);
                // A sum of 3.5 means both material lines were imported despite the empty line.
                Assert.Equal(3.5m, Convert.ToDecimal(Scalar("SELECT SUM(OM_QTY) FROM ORMATERIALS WHERE OM_OR_KEY = @p0", OrKey)));
            }
            finally
            {
                Exec("DELETE FROM ORMATERIALS WHERE OM_OR_KEY = @p0", OrKey);
                Exec("DELETE FROM MATERIALS WHERE MAT_KEY IN ('MMT_A', 'MMT_B')");
                File.Delete(file);
            }
        }

        [Fact]
        public void SaveOfANewOrderLine_KeepsItsPriceAndItsCalculatedPrice()
        {
            // A fixed id rather than one from the generator, so the row can be found and deleted.
            const int id = 990001;
            var lines = new dsMaterials.MATORDERDETDataTable();
            dsMaterials.MATORDERDETRow line = lines.NewMATORDERDETRow();
            line.MOD_ID = id;
            line.MOD_MO_KEY = "MMTEST-MO";
            line.MOD_PRICE = 10m;
            line.MOD_PRICE_CALC = 12m;
            lines.AddMATORDERDETRow(line);
            try
            {
                // The row is in the Added state, so Update inserts it and reports one row.
                Assert.Equal(1, new MelbeMex.dsMaterialsTableAdapters.MATORDERDETTableAdapter().Update(lines));
                Assert.Equal(10m, Convert.ToDecimal(Scalar("SELECT MOD_PRICE FROM MATORDERDET WHERE MOD_ID = @p0", id)));
                Assert.Equal(12m, Convert.ToDecimal(Scalar("SELECT MOD_PRICE_CALC FROM MATORDERDET WHERE MOD_ID = @p0", id)));
            }
            finally
            {
                Exec("DELETE FROM MATORDERDET WHERE MOD_ID = @p0", id);
            }
        }
    }
}
