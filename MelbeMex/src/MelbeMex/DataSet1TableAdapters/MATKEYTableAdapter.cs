/*
 * Writes one row through the adapter's InsertCommand. It binds a key, a length, a thickness and
 * forty slots of quantity, material and order values to positional command parameters. All 123
 * values are bound first. Then the command's connection is opened only if it is not already open,
 * the command runs once, and the connection is closed again only when it was found closed. The
 * command object is shared state: its parameter values stay set after the call, and each
 * successful call overwrites all of them. The key must not be null, while any other string may be
 * null and is then stored as a database null.
 */
namespace MelbeMex.DataSet1TableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class MATKEYTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        ///Insert new rows in the database using AdapterName.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(string MK_MAT_KEY, decimal MK_LEN, decimal MK_THK, decimal MK_QTY01, string MK_MAT01, string MK_ORD01, decimal MK_QTY02, string MK_MAT02, string MK_ORD02, decimal MK_QTY03, string MK_MAT03, string MK_ORD03, decimal MK_QTY04, string MK_MAT04, string MK_ORD04, decimal MK_QTY05, string MK_MAT05, string MK_ORD05, decimal MK_QTY06, string MK_MAT06, string MK_ORD06, decimal MK_QTY07, string MK_MAT07, string MK_ORD07, decimal MK_QTY08, string MK_MAT08, string MK_ORD08, decimal MK_QTY09, string MK_MAT09, string MK_ORD09, decimal MK_QTY10, string MK_MAT10, string MK_ORD10, decimal MK_QTY11, string MK_MAT11, string MK_ORD11, decimal MK_QTY12, string MK_MAT12, string MK_ORD12, decimal MK_QTY13, string MK_MAT13, string MK_ORD13, decimal MK_QTY14, string MK_MAT14, string MK_ORD14, decimal MK_QTY15, string MK_MAT15, string MK_ORD15, decimal MK_QTY16, string MK_MAT16, string MK_ORD16, decimal MK_QTY17, string MK_MAT17, string MK_ORD17, decimal MK_QTY18, string MK_MAT18, string MK_ORD18, decimal MK_QTY19, string MK_MAT19, string MK_ORD19, decimal MK_QTY20, string MK_MAT20, string MK_ORD20, decimal MK_QTY21, string MK_MAT21, string MK_ORD21, decimal MK_QTY22, string MK_MAT22, string MK_ORD22, decimal MK_QTY23, string MK_MAT23, string MK_ORD23, decimal MK_QTY24, string MK_MAT24, string MK_ORD24, decimal MK_QTY25, string MK_MAT25, string MK_ORD25, decimal MK_QTY26, string MK_MAT26, string MK_ORD26, decimal MK_QTY27, string MK_MAT27, string MK_ORD27, decimal MK_QTY28, string MK_MAT28, decimal MK_QTY29, string MK_MAT29, string MK_ORD29, decimal MK_QTY30, string MK_MAT30, string MK_ORD30, decimal MK_QTY31, string MK_MAT31, string MK_ORD31, decimal MK_QTY32, string MK_MAT32, string MK_ORD32, decimal MK_QTY33, string MK_MAT33, string MK_ORD33, decimal MK_QTY34, string MK_MAT34, string MK_ORD34, decimal MK_QTY35, string MK_MAT35, string MK_ORD35, decimal MK_QTY36, string MK_MAT36, string MK_ORD36, decimal MK_QTY37, string MK_MAT37, string MK_ORD37, decimal MK_QTY38, string MK_MAT38, string MK_ORD38, decimal MK_QTY39, string MK_MAT39, string MK_ORD39, decimal MK_QTY40, string MK_MAT40, string MK_ORD40, string MK_ORD28) {
            // Only the key is required. A null key throws before any parameter is touched, so the
            // command keeps whatever values it held from the previous call.
            if ((MK_MAT_KEY == null)) {
                // The exception carries the argument name, so a caller can tell which value
                // failed. This null test is the only check on the key, so an empty or whitespace
                // key passes and reaches the database as the row's key text.
                throw new global::System.ArgumentNullException("MK_MAT_KEY");
            }
            else {
                // Parameters are bound by position, not by name. Each index here must match the
                // column order of the InsertCommand text, or values land in the wrong columns
                // without any error.
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(MK_MAT_KEY));
            }
            // Length, thickness and every quantity are non-nullable decimals, so these columns
            // always get a value. An unused slot is saved with its quantity as given, typically
            // zero, never as a database null.
            this.Adapter.InsertCommand.Parameters[1].Value = ((decimal)(MK_LEN));
            // The decimal casts add nothing to arguments already typed decimal; they only box each
            // value into the object-typed Value property. Scale and precision are not checked
            // here, so a value too large for its column is left to the provider or database to
            // deal with.
            this.Adapter.InsertCommand.Parameters[2].Value = ((decimal)(MK_THK));
            // For slots 1 to 27 the quantity is at index 3n, the material at 3n+1 and the order at
            // 3n+2. For example, slot 10 uses 30, 31 and 32.
            this.Adapter.InsertCommand.Parameters[3].Value = ((decimal)(MK_QTY01));
            // Only a null string becomes DBNull. An empty string is passed through unchanged and
            // is stored as an empty text, not a null.
            if ((MK_MAT01 == null)) {
                // DBNull.Value, not a plain null, is the marker ADO.NET uses for a database NULL,
                // so a missing material in slot 1 is stored as NULL in its column.
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                // No trimming, case change or length check is applied, so the text reaches the
                // database exactly as the caller passed it.
                this.Adapter.InsertCommand.Parameters[4].Value = ((string)(MK_MAT01));
            }
            // Material and order are tested independently, so a slot may carry a material with no
            // order, an order with no material, or neither. Nothing here requires the three values
            // of a slot to be filled together.
            if ((MK_ORD01 == null)) {
                // Whether the order column accepts NULL is decided by the table itself; this
                // method sends the NULL marker either way.
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                // The order for slot 1 goes to index 5. This completes the first group of three
                // after the key, length and thickness at 0, 1 and 2.
                this.Adapter.InsertCommand.Parameters[5].Value = ((string)(MK_ORD01));
            }
            // Slot 2 begins at 3 × 2 = 6. Its quantity is written even when both of its strings
            // are null, so a slot can hold a nonzero quantity next to a NULL material and order.
            // Negative or zero quantities are accepted too, because nothing here checks sign or
            // range.
            this.Adapter.InsertCommand.Parameters[6].Value = ((decimal)(MK_QTY02));
            if ((MK_MAT02 == null)) {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            else {
                // Slot 2's material is at 3 × 2 + 1 = 7, one index after its quantity.
                this.Adapter.InsertCommand.Parameters[7].Value = ((string)(MK_MAT02));
            }
            if ((MK_ORD02 == null)) {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = ((string)(MK_ORD02));
            }
            // Slot 3 uses 9, 10 and 11, in the same quantity, material, order sequence as every
            // slot up to 27.
            this.Adapter.InsertCommand.Parameters[9].Value = ((decimal)(MK_QTY03));
            if ((MK_MAT03 == null)) {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = ((string)(MK_MAT03));
            }
            if ((MK_ORD03 == null)) {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = ((string)(MK_ORD03));
            }
            this.Adapter.InsertCommand.Parameters[12].Value = ((decimal)(MK_QTY04));
            if ((MK_MAT04 == null)) {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = ((string)(MK_MAT04));
            }
            if ((MK_ORD04 == null)) {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = ((string)(MK_ORD04));
            }
            // Slot 5 starts at 15, with its material at 16 and its order at 17.
            this.Adapter.InsertCommand.Parameters[15].Value = ((decimal)(MK_QTY05));
            if ((MK_MAT05 == null)) {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((string)(MK_MAT05));
            }
            if ((MK_ORD05 == null)) {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((string)(MK_ORD05));
            }
            // Slot 6 occupies 18, 19 and 20.
            this.Adapter.InsertCommand.Parameters[18].Value = ((decimal)(MK_QTY06));
            if ((MK_MAT06 == null)) {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = ((string)(MK_MAT06));
            }
            if ((MK_ORD06 == null)) {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = ((string)(MK_ORD06));
            }
            // Slot 7 starts at 21 = 3 × 7. A quick check when editing any slot up to 27 is that
            // its quantity index divides evenly by three and equals three times the slot number.
            this.Adapter.InsertCommand.Parameters[21].Value = ((decimal)(MK_QTY07));
            if ((MK_MAT07 == null)) {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = ((string)(MK_MAT07));
            }
            if ((MK_ORD07 == null)) {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = ((string)(MK_ORD07));
            }
            this.Adapter.InsertCommand.Parameters[24].Value = ((decimal)(MK_QTY08));
            if ((MK_MAT08 == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((string)(MK_MAT08));
            }
            if ((MK_ORD08 == null)) {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = ((string)(MK_ORD08));
            }
            // Slot 9 starts at 27, so its material is at 28 and its order at 29.
            this.Adapter.InsertCommand.Parameters[27].Value = ((decimal)(MK_QTY09));
            if ((MK_MAT09 == null)) {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = ((string)(MK_MAT09));
            }
            if ((MK_ORD09 == null)) {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = ((string)(MK_ORD09));
            }
            this.Adapter.InsertCommand.Parameters[30].Value = ((decimal)(MK_QTY10));
            if ((MK_MAT10 == null)) {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = ((string)(MK_MAT10));
            }
            if ((MK_ORD10 == null)) {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = ((string)(MK_ORD10));
            }
            // Slot 11 uses 33, 34 and 35.
            this.Adapter.InsertCommand.Parameters[33].Value = ((decimal)(MK_QTY11));
            if ((MK_MAT11 == null)) {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = ((string)(MK_MAT11));
            }
            if ((MK_ORD11 == null)) {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = ((string)(MK_ORD11));
            }
            // Slot 12 starts at 36, which is 3 × 12, with its material at 37 and its order at 38.
            this.Adapter.InsertCommand.Parameters[36].Value = ((decimal)(MK_QTY12));
            if ((MK_MAT12 == null)) {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = ((string)(MK_MAT12));
            }
            if ((MK_ORD12 == null)) {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = ((string)(MK_ORD12));
            }
            this.Adapter.InsertCommand.Parameters[39].Value = ((decimal)(MK_QTY13));
            if ((MK_MAT13 == null)) {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = ((string)(MK_MAT13));
            }
            if ((MK_ORD13 == null)) {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = ((string)(MK_ORD13));
            }
            this.Adapter.InsertCommand.Parameters[42].Value = ((decimal)(MK_QTY14));
            if ((MK_MAT14 == null)) {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = ((string)(MK_MAT14));
            }
            if ((MK_ORD14 == null)) {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = ((string)(MK_ORD14));
            }
            // Slot 15 occupies 45, 46 and 47.
            this.Adapter.InsertCommand.Parameters[45].Value = ((decimal)(MK_QTY15));
            if ((MK_MAT15 == null)) {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = ((string)(MK_MAT15));
            }
            if ((MK_ORD15 == null)) {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = ((string)(MK_ORD15));
            }
            // Slot 16 starts at 48 = 3 × 16.
            this.Adapter.InsertCommand.Parameters[48].Value = ((decimal)(MK_QTY16));
            if ((MK_MAT16 == null)) {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = ((string)(MK_MAT16));
            }
            if ((MK_ORD16 == null)) {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = ((string)(MK_ORD16));
            }
            this.Adapter.InsertCommand.Parameters[51].Value = ((decimal)(MK_QTY17));
            if ((MK_MAT17 == null)) {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = ((string)(MK_MAT17));
            }
            if ((MK_ORD17 == null)) {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = ((string)(MK_ORD17));
            }
            // Slot 18 uses 54, 55 and 56.
            this.Adapter.InsertCommand.Parameters[54].Value = ((decimal)(MK_QTY18));
            if ((MK_MAT18 == null)) {
                this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = ((string)(MK_MAT18));
            }
            if ((MK_ORD18 == null)) {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = ((string)(MK_ORD18));
            }
            this.Adapter.InsertCommand.Parameters[57].Value = ((decimal)(MK_QTY19));
            if ((MK_MAT19 == null)) {
                this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = ((string)(MK_MAT19));
            }
            if ((MK_ORD19 == null)) {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = ((string)(MK_ORD19));
            }
            // Slot 20 spans 60 to 62. Halfway through the forty slots, the indices still follow
            // the first pattern exactly.
            this.Adapter.InsertCommand.Parameters[60].Value = ((decimal)(MK_QTY20));
            if ((MK_MAT20 == null)) {
                this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = ((string)(MK_MAT20));
            }
            if ((MK_ORD20 == null)) {
                this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = ((string)(MK_ORD20));
            }
            this.Adapter.InsertCommand.Parameters[63].Value = ((decimal)(MK_QTY21));
            if ((MK_MAT21 == null)) {
                this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = ((string)(MK_MAT21));
            }
            if ((MK_ORD21 == null)) {
                this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = ((string)(MK_ORD21));
            }
            // Slot 22 starts at 66 = 3 × 22.
            this.Adapter.InsertCommand.Parameters[66].Value = ((decimal)(MK_QTY22));
            if ((MK_MAT22 == null)) {
                this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = ((string)(MK_MAT22));
            }
            if ((MK_ORD22 == null)) {
                this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = ((string)(MK_ORD22));
            }
            this.Adapter.InsertCommand.Parameters[69].Value = ((decimal)(MK_QTY23));
            if ((MK_MAT23 == null)) {
                this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = ((string)(MK_MAT23));
            }
            if ((MK_ORD23 == null)) {
                this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = ((string)(MK_ORD23));
            }
            // Slot 24 occupies 72, 73 and 74.
            this.Adapter.InsertCommand.Parameters[72].Value = ((decimal)(MK_QTY24));
            if ((MK_MAT24 == null)) {
                this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = ((string)(MK_MAT24));
            }
            if ((MK_ORD24 == null)) {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = ((string)(MK_ORD24));
            }
            this.Adapter.InsertCommand.Parameters[75].Value = ((decimal)(MK_QTY25));
            if ((MK_MAT25 == null)) {
                this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = ((string)(MK_MAT25));
            }
            if ((MK_ORD25 == null)) {
                this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = ((string)(MK_ORD25));
            }
            // Slot 26 starts at 78, with its material at 79 and its order at 80.
            this.Adapter.InsertCommand.Parameters[78].Value = ((decimal)(MK_QTY26));
            if ((MK_MAT26 == null)) {
                this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = ((string)(MK_MAT26));
            }
            if ((MK_ORD26 == null)) {
                this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = ((string)(MK_ORD26));
            }
            // Slot 27 is the last slot on the regular pattern: 81, 82 and 83, where 83 = 3 × 27 +
            // 2. Adding or removing a slot at or before this point would shift every index after
            // it.
            this.Adapter.InsertCommand.Parameters[81].Value = ((decimal)(MK_QTY27));
            if ((MK_MAT27 == null)) {
                this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[82].Value = ((string)(MK_MAT27));
            }
            if ((MK_ORD27 == null)) {
                this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[83].Value = ((string)(MK_ORD27));
            }
            // Slot 28 breaks the pattern. Its quantity is at 84 and its material at 85, but its
            // order is bound last, at index 122, to match the last parameter of the method.
            this.Adapter.InsertCommand.Parameters[84].Value = ((decimal)(MK_QTY28));
            // Slot 28's material still follows the first pattern, 3 × 28 + 1 = 85. Only its order
            // is moved out of sequence.
            if ((MK_MAT28 == null)) {
                this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            else {
                // As with the other materials, the string reaches index 85 unchanged.
                this.Adapter.InsertCommand.Parameters[85].Value = ((string)(MK_MAT28));
            }
            // From slot 29 on, every index is one lower than the slot 1–27 pattern: the quantity
            // is at 3n-1, the material at 3n and the order at 3n+1. For example, slot 29 uses 86,
            // 87 and 88.
            this.Adapter.InsertCommand.Parameters[86].Value = ((decimal)(MK_QTY29));
            // Under the first pattern, slot 28's order would have been at 86. That index now holds
            // slot 29's quantity, which is why every later index is one lower. Slot 29's material
            // is at 3 × 29 = 87.
            if ((MK_MAT29 == null)) {
                this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[87].Value = ((string)(MK_MAT29));
            }
            // Slot 29's order is at 3 × 29 + 1 = 88.
            if ((MK_ORD29 == null)) {
                this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[88].Value = ((string)(MK_ORD29));
            }
            // Slot 30 uses 89, 90 and 91. Its quantity is at 3 × 30 − 1 = 89.
            this.Adapter.InsertCommand.Parameters[89].Value = ((decimal)(MK_QTY30));
            if ((MK_MAT30 == null)) {
                this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[90].Value = ((string)(MK_MAT30));
            }
            if ((MK_ORD30 == null)) {
                this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[91].Value = ((string)(MK_ORD30));
            }
            // Slot 31 starts at 92 = 3 × 31 − 1.
            this.Adapter.InsertCommand.Parameters[92].Value = ((decimal)(MK_QTY31));
            if ((MK_MAT31 == null)) {
                this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[93].Value = ((string)(MK_MAT31));
            }
            if ((MK_ORD31 == null)) {
                this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = ((string)(MK_ORD31));
            }
            this.Adapter.InsertCommand.Parameters[95].Value = ((decimal)(MK_QTY32));
            if ((MK_MAT32 == null)) {
                this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = ((string)(MK_MAT32));
            }
            if ((MK_ORD32 == null)) {
                this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = ((string)(MK_ORD32));
            }
            // Slot 33 spans 98, 99 and 100, so its order is the first parameter index with three
            // digits.
            this.Adapter.InsertCommand.Parameters[98].Value = ((decimal)(MK_QTY33));
            if ((MK_MAT33 == null)) {
                this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[99].Value = ((string)(MK_MAT33));
            }
            if ((MK_ORD33 == null)) {
                this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[100].Value = ((string)(MK_ORD33));
            }
            // Slot 34 starts at 101, with its material at 102 and its order at 103.
            this.Adapter.InsertCommand.Parameters[101].Value = ((decimal)(MK_QTY34));
            if ((MK_MAT34 == null)) {
                this.Adapter.InsertCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[102].Value = ((string)(MK_MAT34));
            }
            if ((MK_ORD34 == null)) {
                this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[103].Value = ((string)(MK_ORD34));
            }
            this.Adapter.InsertCommand.Parameters[104].Value = ((decimal)(MK_QTY35));
            if ((MK_MAT35 == null)) {
                this.Adapter.InsertCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[105].Value = ((string)(MK_MAT35));
            }
            if ((MK_ORD35 == null)) {
                this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[106].Value = ((string)(MK_ORD35));
            }
            // Slot 36 occupies 107, 108 and 109.
            this.Adapter.InsertCommand.Parameters[107].Value = ((decimal)(MK_QTY36));
            if ((MK_MAT36 == null)) {
                this.Adapter.InsertCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[108].Value = ((string)(MK_MAT36));
            }
            if ((MK_ORD36 == null)) {
                this.Adapter.InsertCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[109].Value = ((string)(MK_ORD36));
            }
            this.Adapter.InsertCommand.Parameters[110].Value = ((decimal)(MK_QTY37));
            if ((MK_MAT37 == null)) {
                this.Adapter.InsertCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[111].Value = ((string)(MK_MAT37));
            }
            if ((MK_ORD37 == null)) {
                this.Adapter.InsertCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[112].Value = ((string)(MK_ORD37));
            }
            // Slot 38 uses 113, 114 and 115. These are again 3n − 1, 3n and 3n + 1, with n = 38.
            this.Adapter.InsertCommand.Parameters[113].Value = ((decimal)(MK_QTY38));
            if ((MK_MAT38 == null)) {
                this.Adapter.InsertCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[114].Value = ((string)(MK_MAT38));
            }
            if ((MK_ORD38 == null)) {
                this.Adapter.InsertCommand.Parameters[115].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[115].Value = ((string)(MK_ORD38));
            }
            // Slot 39 starts at 116 = 3 × 39 − 1.
            this.Adapter.InsertCommand.Parameters[116].Value = ((decimal)(MK_QTY39));
            if ((MK_MAT39 == null)) {
                this.Adapter.InsertCommand.Parameters[117].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[117].Value = ((string)(MK_MAT39));
            }
            if ((MK_ORD39 == null)) {
                this.Adapter.InsertCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[118].Value = ((string)(MK_ORD39));
            }
            // Slot 40 occupies 119, 120 and 121, which puts the last slot's order one index before
            // slot 28's order.
            this.Adapter.InsertCommand.Parameters[119].Value = ((decimal)(MK_QTY40));
            // Slot 40's material is at 3 × 40 = 120.
            if ((MK_MAT40 == null)) {
                this.Adapter.InsertCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[120].Value = ((string)(MK_MAT40));
            }
            // Slot 40's order at 121 is the highest index on the shifted pattern, and only index
            // 122 remains after it.
            if ((MK_ORD40 == null)) {
                this.Adapter.InsertCommand.Parameters[121].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[121].Value = ((string)(MK_ORD40));
            }
            // MK_ORD28 is the final method argument and maps to the final command parameter, 122.
            // Reordering the signature or the command text without moving this binding would put
            // slot 28's order into another column.
            if ((MK_ORD28 == null)) {
                // The binding uses 123 indices in total, 0 to 122: three fixed values plus 40
                // slots of three. The command must hold at least that many parameters, or the
                // indexer throws for an index past the end. Because all binding happens before the
                // connection is opened, such a failure leaves the connection untouched.
                this.Adapter.InsertCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            else {
                // After this line, every parameter from 0 to 122 has been written during this
                // call, so no value from an earlier call can slip into this row.
                this.Adapter.InsertCommand.Parameters[122].Value = ((string)(MK_ORD28));
            }
            // The state is captured before opening. The finally block uses it to leave the
            // connection as the caller had it: a connection opened here is closed again, and one
            // that was already open stays open for the caller's later work.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            // The test masks with Open rather than comparing for equality, because the state is a
            // flags value. A connection that is open and also busy, such as Executing or Fetching,
            // still counts as open and is not reopened.
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // If Open throws, the exception leaves before the try block, so the finally does
                // not run. There is nothing to close in that case.
                this.Adapter.InsertCommand.Connection.Open();
            }
            // The variable is declared outside the try so that it can be returned after the
            // finally block has run. It is assigned on every path that reaches the return.
            int returnValue;
            // The try starts only after the connection is open, so the finally block covers
            // exactly the execution step.
            try {
                // The return value is the affected-row count reported by the provider. For this
                // single-row insert it is normally 1. A database error, such as a duplicate key,
                // surfaces as an exception from the provider instead.
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                // Only a connection that was Closed beforehand is closed here. A connection in any
                // other prior state, including Broken, is left untouched. The close runs whether
                // or not the insert succeeded, so a failed insert does not leak a connection
                // opened by this method.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    // Closing puts the connection back to Closed, so the next call on the same
                    // connection opens and closes it again. A caller that opens the connection
                    // before a series of inserts keeps it open across all of them.
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            // The count is returned only when the insert completed. On failure, the exception
            // propagates after the connection has been restored.
            return returnValue;
        }
    }
}
