namespace MelbeMex
{
    /// <summary>
    /// Text boxes of fields whose length a database may have changed take the length the
    /// database reports.
    /// </summary>
    public static class CustomFieldLengths
    {
        /// <summary>
        /// The field's length in the table, or maxLength when the table or field is not found.
        /// </summary>
        public static int SetMaxLength(int maxLength, string field, string table = "MATERIALS")
        {
            int len = TABLE.GetMaxFieldLenInTable(table, field);
            return len > 0 ? len : maxLength;
        }
    }
}
