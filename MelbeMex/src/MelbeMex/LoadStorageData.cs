/*
 * Refreshes three shared in-memory tables on StoreDataTable from the Firebird database named by
 * Global.DB.ConnectionString: material memos, elements, and the images that materials refer to.
 * Each method clears its table, opens its own connection and fills the table from a data reader,
 * so a call replaces the previous contents rather than appending to them. The methods share no
 * state with each other and can be called in any order.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public static class LoadStorageData
    {
        #region Materials Memo
        public static void MaterialsMemo()
        {
            // The table is cleared before the connection opens, so if opening or the query throws,
            // the table is left empty rather than holding the old rows.
            StoreDataTable.dtMatMemo.Clear();
            using (FbConnection myConnection = new FbConnection(Global.DB.ConnectionString))
            {
                myConnection.Open();
                using (FbCommand myCommand = new FbCommand("SELECT MAT_ID, MAT_MEMO FROM MATERIALS ORDER BY MAT_KEY", myConnection))
                {
                    using (FbDataReader myFbDataReader = myCommand.ExecuteReader())
                    {
                        StoreDataTable.dtMatMemo.Load(myFbDataReader);
                        myFbDataReader.Close();
                    }
                }
                myConnection.Dispose();
            }
        }
        #endregion

        #region Elements
        public static void Elements()
        {
            StoreDataTable.dtElements.Clear();
            using (FbConnection myConnection = new FbConnection(Global.DB.ConnectionString))
            {
                myConnection.Open();
                // SELECT * means the loaded columns follow whatever columns ELEMENTS has.
                using (FbCommand myCommand = new FbCommand("SELECT * FROM ELEMENTS ORDER BY EL_KEY ASC", myConnection))
                {
                    using (FbDataReader myFbDataReader = myCommand.ExecuteReader())
                    {
                        StoreDataTable.dtElements.Load(myFbDataReader);
                        myFbDataReader.Close();
                    }
                }
                myConnection.Dispose();
            }
        }
        #endregion

        #region Materials Image
        public static void MaterialsImage()
        {
            StoreDataTable.dtImages.Clear();
            using (FbConnection myConnection = new FbConnection(Global.DB.ConnectionString))
            {
                myConnection.Open();
                // The join keeps only images that at least one material points to, and DISTINCT
                // loads such an image once even when several materials share it.
                using (FbCommand myCommand = new FbCommand("SELECT DISTINCT IMG_ID, IMG_BLOB FROM IMAGES INNER JOIN MATERIALS ON MATERIALS.MAT_IMAGE_ID = IMAGES.IMG_ID ORDER BY MAT_KEY ", myConnection))
                {
                    using (FbDataReader myFbDataReader = myCommand.ExecuteReader())
                    {
                        StoreDataTable.dtImages.Load(myFbDataReader);
                        myFbDataReader.Close();
                    }
                }
                myConnection.Dispose();
            }
        }
        #endregion
    }
}
