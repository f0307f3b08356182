/*
 * Writes one MATKEY row straight to the database from values passed as arguments, without going
 * through a DataTable. It fills 126 slots of the adapter's UpdateCommand by index. Slots 0 to 122
 * take the new key, length, thickness and the 40 quantity, material and order entries. Slots 123
 * to 125 take the old key, length and thickness that pick the row. It then opens the command's
 * connection if it is not open, runs the command once and closes it again if it was closed before.
 * Rows loaded through Fill are not touched, so their row states stay as they were.
 */
namespace MelbeMex.DataSet1TableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class MATKEYTableAdapter : global::System.ComponentModel.Component {

        /// <summary>
        ///Update rows in MATKEY. Pass in the new value for each column.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(string MK_MAT_KEY, decimal MK_LEN, decimal MK_THK, decimal MK_QTY01, string MK_MAT01, string MK_ORD01, decimal MK_QTY02, string MK_MAT02, string MK_ORD02, decimal MK_QTY03, string MK_MAT03, string MK_ORD03, decimal MK_QTY04, string MK_MAT04, string MK_ORD04, decimal MK_QTY05, string MK_MAT05, string MK_ORD05, decimal MK_QTY06, string MK_MAT06, string MK_ORD06, decimal MK_QTY07, string MK_MAT07, string MK_ORD07, decimal MK_QTY08, string MK_MAT08, string MK_ORD08, decimal MK_QTY09, string MK_MAT09, string MK_ORD09, decimal MK_QTY10, string MK_MAT10, string MK_ORD10, decimal MK_QTY11, string MK_MAT11, string MK_ORD11, decimal MK_QTY12, string MK_MAT12, string MK_ORD12, decimal MK_QTY13, string MK_MAT13, string MK_ORD13, decimal MK_QTY14, string MK_MAT14, string MK_ORD14, decimal MK_QTY15, string MK_MAT15, string MK_ORD15, decimal MK_QTY16, string MK_MAT16, string MK_ORD16, decimal MK_QTY17, string MK_MAT17, string MK_ORD17, decimal MK_QTY18, string MK_MAT18, string MK_ORD18, decimal MK_QTY19, string MK_MAT19, string MK_ORD19, decimal MK_QTY20, string MK_MAT20, string MK_ORD20, decimal MK_QTY21, string MK_MAT21, string MK_ORD21, decimal MK_QTY22, string MK_MAT22, string MK_ORD22, decimal MK_QTY23, string MK_MAT23, string MK_ORD23, decimal MK_QTY24, string MK_MAT24, string MK_ORD24, decimal MK_QTY25, string MK_MAT25, string MK_ORD25, decimal MK_QTY26, string MK_MAT26, string MK_ORD26, decimal MK_QTY27, string MK_MAT27, string MK_ORD27, decimal MK_QTY28, string MK_MAT28, decimal MK_QTY29, string MK_MAT29, string MK_ORD29, decimal MK_QTY30, string MK_MAT30, string MK_ORD30, decimal MK_QTY31, string MK_MAT31, string MK_ORD31, decimal MK_QTY32, string MK_MAT32, string MK_ORD32, decimal MK_QTY33, string MK_MAT33, string MK_ORD33, decimal MK_QTY34, string MK_MAT34, string MK_ORD34, decimal MK_QTY35, string MK_MAT35, string MK_ORD35, decimal MK_QTY36, string MK_MAT36, string MK_ORD36, decimal MK_QTY37, string MK_MAT37, string MK_ORD37, decimal MK_QTY38, string MK_MAT38, string MK_ORD38, decimal MK_QTY39, string MK_MAT39, string MK_ORD39, decimal MK_QTY40, string MK_MAT40, string MK_ORD40, string MK_ORD28, string Original_MK_MAT_KEY, decimal Original_MK_LEN, decimal Original_MK_THK) {
            // The new key may not be null. Here a null is rejected with an exception instead of
            // being written as DBNull like the material and order strings.
            if ((MK_MAT_KEY == null)) {
                // The exception is raised before any slot is written. The command therefore keeps
                // every value from the previous call, and no connection is opened.
                throw new global::System.ArgumentNullException("MK_MAT_KEY");
            }
            else {
                // Every slot is addressed by its position in UpdateCommand.Parameters, not by
                // name, so each index must stay in line with that collection. Adding or removing a
                // parameter there would shift every later slot. The slots also live on the one
                // UpdateCommand of this adapter instance, so calls on the same instance must not
                // overlap, because each call rewrites the same parameter objects.
                this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(MK_MAT_KEY));
            }
            // Length, thickness and every quantity are non-nullable decimals, so these slots are
            // always given a value and can never be set to DBNull from this method.
            this.Adapter.UpdateCommand.Parameters[1].Value = ((decimal)(MK_LEN));
            // Slots 0 to 2 hold the new key, length and thickness. The old values for the same
            // three columns go to slots 123 to 125 at the end, so the same column appears twice in
            // the command with different roles.
            this.Adapter.UpdateCommand.Parameters[2].Value = ((decimal)(MK_THK));
            // Entries 1 to 27 share one layout: the quantity at 3n, the material at 3n+1 and the
            // order at 3n+2. Entry 1 therefore uses slots 3, 4 and 5. The decimal is stored as
            // passed, scale included, so 2.50 keeps its trailing zero in the boxed value.
            this.Adapter.UpdateCommand.Parameters[3].Value = ((decimal)(MK_QTY01));
            // A null material or order string is sent as DBNull, so the column is stored as SQL
            // NULL. An empty string is passed through unchanged and is not treated as null.
            if ((MK_MAT01 == null)) {
                // DBNull.Value is stored because ADO.NET treats a parameter whose Value is a plain
                // null as having no value at all, not as NULL.
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                // The string is stored as passed. No trimming, case change or length check happens
                // in this method.
                this.Adapter.UpdateCommand.Parameters[4].Value = ((string)(MK_MAT01));
            }
            // The material and the order are tested separately, so one of them can be stored as
            // NULL while the other keeps a value.
            if ((MK_ORD01 == null)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((string)(MK_ORD01));
            }
            // Entry 2 moves the layout on by three: quantity at 6, material at 7, order at 8.
            this.Adapter.UpdateCommand.Parameters[6].Value = ((decimal)(MK_QTY02));
            if ((MK_MAT02 == null)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((string)(MK_MAT02));
            }
            if ((MK_ORD02 == null)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((string)(MK_ORD02));
            }
            // Entry 3 uses slots 9, 10 and 11. If MK_MAT03 is null and MK_ORD03 is not, slot 10
            // gets DBNull and slot 11 gets the string.
            this.Adapter.UpdateCommand.Parameters[9].Value = ((decimal)(MK_QTY03));
            if ((MK_MAT03 == null)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((string)(MK_MAT03));
            }
            if ((MK_ORD03 == null)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((string)(MK_ORD03));
            }
            // Entry 4 uses 12, 13 and 14, which matches 3·4 = 12 for the quantity.
            this.Adapter.UpdateCommand.Parameters[12].Value = ((decimal)(MK_QTY04));
            if ((MK_MAT04 == null)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((string)(MK_MAT04));
            }
            if ((MK_ORD04 == null)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((string)(MK_ORD04));
            }
            this.Adapter.UpdateCommand.Parameters[15].Value = ((decimal)(MK_QTY05));
            if ((MK_MAT05 == null)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((string)(MK_MAT05));
            }
            if ((MK_ORD05 == null)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((string)(MK_ORD05));
            }
            // Entry 6 uses 18 = 3·6 for the quantity, then 19 for the material and 20 for the
            // order.
            this.Adapter.UpdateCommand.Parameters[18].Value = ((decimal)(MK_QTY06));
            if ((MK_MAT06 == null)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((string)(MK_MAT06));
            }
            if ((MK_ORD06 == null)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((string)(MK_ORD06));
            }
            this.Adapter.UpdateCommand.Parameters[21].Value = ((decimal)(MK_QTY07));
            if ((MK_MAT07 == null)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((string)(MK_MAT07));
            }
            if ((MK_ORD07 == null)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((string)(MK_ORD07));
            }
            // Entry 8 uses 24, 25 and 26. An unused entry still needs a quantity argument, such as
            // 0, because decimals have no null path here. Only its material and order can become
            // NULL.
            this.Adapter.UpdateCommand.Parameters[24].Value = ((decimal)(MK_QTY08));
            if ((MK_MAT08 == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(MK_MAT08));
            }
            if ((MK_ORD08 == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(MK_ORD08));
            }
            this.Adapter.UpdateCommand.Parameters[27].Value = ((decimal)(MK_QTY09));
            if ((MK_MAT09 == null)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((string)(MK_MAT09));
            }
            if ((MK_ORD09 == null)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((string)(MK_ORD09));
            }
            // Entry 10 uses slots 30, 31 and 32. Up to entry 27, the slot number of each quantity
            // is its entry number times three, which is a quick way to check any index here.
            this.Adapter.UpdateCommand.Parameters[30].Value = ((decimal)(MK_QTY10));
            if ((MK_MAT10 == null)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((string)(MK_MAT10));
            }
            if ((MK_ORD10 == null)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((string)(MK_ORD10));
            }
            this.Adapter.UpdateCommand.Parameters[33].Value = ((decimal)(MK_QTY11));
            if ((MK_MAT11 == null)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((string)(MK_MAT11));
            }
            if ((MK_ORD11 == null)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((string)(MK_ORD11));
            }
            // No range check is made on quantities. A negative value such as -1 in MK_QTY12 goes
            // to slot 36 unchanged.
            this.Adapter.UpdateCommand.Parameters[36].Value = ((decimal)(MK_QTY12));
            if ((MK_MAT12 == null)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((string)(MK_MAT12));
            }
            if ((MK_ORD12 == null)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((string)(MK_ORD12));
            }
            // Entry 13 uses 39, 40 and 41.
            this.Adapter.UpdateCommand.Parameters[39].Value = ((decimal)(MK_QTY13));
            if ((MK_MAT13 == null)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((string)(MK_MAT13));
            }
            if ((MK_ORD13 == null)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((string)(MK_ORD13));
            }
            this.Adapter.UpdateCommand.Parameters[42].Value = ((decimal)(MK_QTY14));
            if ((MK_MAT14 == null)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((string)(MK_MAT14));
            }
            if ((MK_ORD14 == null)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((string)(MK_ORD14));
            }
            // Entry 15 uses 45, 46 and 47.
            this.Adapter.UpdateCommand.Parameters[45].Value = ((decimal)(MK_QTY15));
            if ((MK_MAT15 == null)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((string)(MK_MAT15));
            }
            if ((MK_ORD15 == null)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((string)(MK_ORD15));
            }
            this.Adapter.UpdateCommand.Parameters[48].Value = ((decimal)(MK_QTY16));
            if ((MK_MAT16 == null)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((string)(MK_MAT16));
            }
            if ((MK_ORD16 == null)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((string)(MK_ORD16));
            }
            this.Adapter.UpdateCommand.Parameters[51].Value = ((decimal)(MK_QTY17));
            if ((MK_MAT17 == null)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((string)(MK_MAT17));
            }
            if ((MK_ORD17 == null)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((string)(MK_ORD17));
            }
            // Entry 18 uses 54, 55 and 56.
            this.Adapter.UpdateCommand.Parameters[54].Value = ((decimal)(MK_QTY18));
            if ((MK_MAT18 == null)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((string)(MK_MAT18));
            }
            if ((MK_ORD18 == null)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((string)(MK_ORD18));
            }
            this.Adapter.UpdateCommand.Parameters[57].Value = ((decimal)(MK_QTY19));
            if ((MK_MAT19 == null)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((string)(MK_MAT19));
            }
            if ((MK_ORD19 == null)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((string)(MK_ORD19));
            }
            // Entry 20 uses 60, 61 and 62.
            this.Adapter.UpdateCommand.Parameters[60].Value = ((decimal)(MK_QTY20));
            if ((MK_MAT20 == null)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((string)(MK_MAT20));
            }
            if ((MK_ORD20 == null)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((string)(MK_ORD20));
            }
            this.Adapter.UpdateCommand.Parameters[63].Value = ((decimal)(MK_QTY21));
            if ((MK_MAT21 == null)) {
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((string)(MK_MAT21));
            }
            if ((MK_ORD21 == null)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((string)(MK_ORD21));
            }
            this.Adapter.UpdateCommand.Parameters[66].Value = ((decimal)(MK_QTY22));
            if ((MK_MAT22 == null)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((string)(MK_MAT22));
            }
            if ((MK_ORD22 == null)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((string)(MK_ORD22));
            }
            // Entry 23 uses 69, 70 and 71.
            this.Adapter.UpdateCommand.Parameters[69].Value = ((decimal)(MK_QTY23));
            if ((MK_MAT23 == null)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((string)(MK_MAT23));
            }
            if ((MK_ORD23 == null)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((string)(MK_ORD23));
            }
            this.Adapter.UpdateCommand.Parameters[72].Value = ((decimal)(MK_QTY24));
            if ((MK_MAT24 == null)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((string)(MK_MAT24));
            }
            if ((MK_ORD24 == null)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((string)(MK_ORD24));
            }
            // Entry 25 uses 75, 76 and 77.
            this.Adapter.UpdateCommand.Parameters[75].Value = ((decimal)(MK_QTY25));
            if ((MK_MAT25 == null)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((string)(MK_MAT25));
            }
            if ((MK_ORD25 == null)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((string)(MK_ORD25));
            }
            this.Adapter.UpdateCommand.Parameters[78].Value = ((decimal)(MK_QTY26));
            if ((MK_MAT26 == null)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((string)(MK_MAT26));
            }
            if ((MK_ORD26 == null)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((string)(MK_ORD26));
            }
            // Entry 27 is the last entry whose order follows the 3n+2 rule: quantity at 81,
            // material at 82, order at 83.
            this.Adapter.UpdateCommand.Parameters[81].Value = ((decimal)(MK_QTY27));
            if ((MK_MAT27 == null)) {
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((string)(MK_MAT27));
            }
            if ((MK_ORD27 == null)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((string)(MK_ORD27));
            }
            // Entry 28 sets only quantity and material here. Its order value is bound further down
            // to slot 122, which is why every slot from 86 onward is one lower than the 3n pattern
            // above gives.
            this.Adapter.UpdateCommand.Parameters[84].Value = ((decimal)(MK_QTY28));
            // Material 28 in slot 85 is still 3·28+1. Only the order of entry 28 leaves the first
            // layout, and that single move is what shifts every later slot.
            if ((MK_MAT28 == null)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((string)(MK_MAT28));
            }
            // From entry 29 on, quantity, material and order sit at 3n-1, 3n and 3n+1. For
            // example, entry 29 uses 86, 87 and 88.
            this.Adapter.UpdateCommand.Parameters[86].Value = ((decimal)(MK_QTY29));
            // After the shift, material n sits at 3n, the slot that quantity n used in entries 1
            // to 27. Material 29 is at 87 = 3·29.
            if ((MK_MAT29 == null)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((string)(MK_MAT29));
            }
            if ((MK_ORD29 == null)) {
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[88].Value = ((string)(MK_ORD29));
            }
            // Entry 30 uses 3·30-1 = 89 for the quantity, then 90 and 91.
            this.Adapter.UpdateCommand.Parameters[89].Value = ((decimal)(MK_QTY30));
            if ((MK_MAT30 == null)) {
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((string)(MK_MAT30));
            }
            if ((MK_ORD30 == null)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((string)(MK_ORD30));
            }
            this.Adapter.UpdateCommand.Parameters[92].Value = ((decimal)(MK_QTY31));
            if ((MK_MAT31 == null)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((string)(MK_MAT31));
            }
            if ((MK_ORD31 == null)) {
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((string)(MK_ORD31));
            }
            this.Adapter.UpdateCommand.Parameters[95].Value = ((decimal)(MK_QTY32));
            if ((MK_MAT32 == null)) {
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((string)(MK_MAT32));
            }
            if ((MK_ORD32 == null)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((string)(MK_ORD32));
            }
            // Entry 33 spans 98, 99 and 100. Applying the rule for entries 1 to 27 would put its
            // quantity at 99, which here holds its material.
            this.Adapter.UpdateCommand.Parameters[98].Value = ((decimal)(MK_QTY33));
            if ((MK_MAT33 == null)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((string)(MK_MAT33));
            }
            if ((MK_ORD33 == null)) {
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[100].Value = ((string)(MK_ORD33));
            }
            // Entry 34 uses 101, 102 and 103.
            this.Adapter.UpdateCommand.Parameters[101].Value = ((decimal)(MK_QTY34));
            if ((MK_MAT34 == null)) {
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[102].Value = ((string)(MK_MAT34));
            }
            if ((MK_ORD34 == null)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((string)(MK_ORD34));
            }
            this.Adapter.UpdateCommand.Parameters[104].Value = ((decimal)(MK_QTY35));
            if ((MK_MAT35 == null)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((string)(MK_MAT35));
            }
            if ((MK_ORD35 == null)) {
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[106].Value = ((string)(MK_ORD35));
            }
            this.Adapter.UpdateCommand.Parameters[107].Value = ((decimal)(MK_QTY36));
            if ((MK_MAT36 == null)) {
                this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[108].Value = ((string)(MK_MAT36));
            }
            if ((MK_ORD36 == null)) {
                this.Adapter.UpdateCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((string)(MK_ORD36));
            }
            // Entry 37 uses 110, 111 and 112.
            this.Adapter.UpdateCommand.Parameters[110].Value = ((decimal)(MK_QTY37));
            if ((MK_MAT37 == null)) {
                this.Adapter.UpdateCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((string)(MK_MAT37));
            }
            if ((MK_ORD37 == null)) {
                this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[112].Value = ((string)(MK_ORD37));
            }
            // Entry 38 uses 113, 114 and 115.
            this.Adapter.UpdateCommand.Parameters[113].Value = ((decimal)(MK_QTY38));
            if ((MK_MAT38 == null)) {
                this.Adapter.UpdateCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[114].Value = ((string)(MK_MAT38));
            }
            if ((MK_ORD38 == null)) {
                this.Adapter.UpdateCommand.Parameters[115].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((string)(MK_ORD38));
            }
            // Entry 39 uses 116, 117 and 118.
            this.Adapter.UpdateCommand.Parameters[116].Value = ((decimal)(MK_QTY39));
            if ((MK_MAT39 == null)) {
                this.Adapter.UpdateCommand.Parameters[117].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((string)(MK_MAT39));
            }
            if ((MK_ORD39 == null)) {
                this.Adapter.UpdateCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((string)(MK_ORD39));
            }
            // Entry 40 ends the entry slots at 121. The next slot, 122, still belongs to the new
            // values, not to the row selection.
            this.Adapter.UpdateCommand.Parameters[119].Value = ((decimal)(MK_QTY40));
            if ((MK_MAT40 == null)) {
                this.Adapter.UpdateCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[120].Value = ((string)(MK_MAT40));
            }
            if ((MK_ORD40 == null)) {
                this.Adapter.UpdateCommand.Parameters[121].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((string)(MK_ORD40));
            }
            // Slot 122 carries the order for entry 28, taken from the MK_ORD28 argument that comes
            // after entry 40 in the signature. Callers must pass it in that position, not between
            // MK_MAT28 and MK_QTY29.
            if ((MK_ORD28 == null)) {
                // A null MK_ORD28 becomes DBNull like every other order value. Its later position
                // changes only its slot, not how null is handled.
                this.Adapter.UpdateCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            else {
                // The Select in the Fill part also lists MK_ORD28 after entry 40, so the columns
                // read by Fill and the values written here follow the same order.
                this.Adapter.UpdateCommand.Parameters[122].Value = ((string)(MK_ORD28));
            }
            // This check runs only after slots 0 to 122 have already been assigned. If it throws,
            // the command keeps those new values but the previous selection values, and nothing is
            // executed.
            if ((Original_MK_MAT_KEY == null)) {
                // No connection has been opened yet at this point, so throwing here leaves the
                // connection's state untouched.
                throw new global::System.ArgumentNullException("Original_MK_MAT_KEY");
            }
            else {
                // Slots 123 to 125 pick the row to change by its old key, length and thickness.
                // The match is on these stored values, not on the new ones in slots 0 to 2, so a
                // key can be renamed in the same call.
                this.Adapter.UpdateCommand.Parameters[123].Value = ((string)(Original_MK_MAT_KEY));
            }
            // The old length and thickness are compared as decimals. A row whose stored values
            // differ from these, even only in scale or precision as the database compares them, is
            // not matched.
            this.Adapter.UpdateCommand.Parameters[124].Value = ((decimal)(Original_MK_LEN));
            // Slot 125 is the last slot this method writes. After this line all 126 slots, 0 to
            // 125, hold this call's values, so nothing from an earlier call reaches the command
            // that runs below.
            this.Adapter.UpdateCommand.Parameters[125].Value = ((decimal)(Original_MK_THK));
            // The state is captured before any Open so the finally block can restore it. A
            // connection the caller already opened stays open afterwards, and one that was closed
            // is closed again.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            // Open is a flag within ConnectionState, so the test masks it instead of comparing for
            // equality. Any state that lacks the Open flag leads to an Open call here.
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // Open is called before the try block. If it throws, the finally block does not
                // run and the exception reaches the caller before any command has run.
                this.Adapter.UpdateCommand.Connection.Open();
            }
            // Declared before the try so it is still in scope after the finally block. An
            // exception from ExecuteNonQuery skips the return, so no partial count is ever handed
            // back.
            int returnValue;
            // The try covers only the execution, the one step that needs the close below once this
            // method has opened the connection.
            try {
                // The result is the number of rows changed. A zero means no row had the given old
                // key, length and thickness, and no exception is raised for that case. A value
                // above one means the selection values matched several rows and all of them were
                // changed.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                // The close runs even when ExecuteNonQuery throws, so a connection opened here
                // never stays open after a failure. The exception still reaches the caller. Only a
                // state of exactly Closed triggers the close, so any other earlier state leaves
                // the connection as this method found it.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    // Once the Connection setter in the Fill part has been used, UpdateCommand and
                    // the select command share one connection. Closing it here therefore also
                    // leaves that shared connection closed for the next Fill.
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            // This returns the affected-row count unchanged. Callers wanting to detect a missing
            // or changed row should check for zero.
            return returnValue;
        }
    }
}
