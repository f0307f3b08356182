using System;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    using VelraLin;

    /// <summary>
    /// Формирует полный путь к cnc-файлу.
    /// Объявление переменной: VAR CNC_FILE_PATH(lp, type, file, par)
    /// lp   - корректирующий путь
    /// type - выражение для папки: столбец БД либо GetCadFileName (имя Cad-файла заказа)
    /// file - столбец с именем cnc-файла
    /// par  - строка, добавляемая к имени cnc-файла
    /// </summary>
    public static class CncFileWithPath
    {
        /// <summary>
        /// Формирует полный путь к cnc-файлу
        /// </summary>
        /// <param name="column">Правило выражение из файла формата TGF и определение
        /// переменных, которые внесены отдельным столбцом в конфигурационный файл MT-Systems.cfg</param>
        /// <param name="row">Строка запроса на экспорт</param>
        /// <param name="connect">Соединение с БД</param>
        /// <returns>Полный путь к cnc-файлу</returns>
        public static string GetCncFileWithPath(string column, DataRow row, FbConnection connect)
        {
            string corrPath    = string.Empty; // Корректирующий путь
            string pathFromCpu = string.Empty; // Папка cnc-файла
            string cncFile     = string.Empty; // Имя cnc-файла
            string swap        = string.Empty; // Добавка к имени cnc-файла

            try
            {
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                #region 1. Определяем параметры

                int idx = MtConvert.StrToInt(row["IDX"].ToString());

                // Takes the text between the first "(" and the last character, which is assumed to
                // be ")". For example "CNC_FILE_PATH(C:\cnc,OR_FOLDER,CNC_NAME,.mpr)" gives
                // "C:\cnc,OR_FOLDER,CNC_NAME,.mpr".
                string args = column.Substring(column.IndexOf("(") + 1, column.Length - column.IndexOf("(") - 2).Trim();

                // Exactly four comma-separated arguments are expected. With fewer, the index
                // throws and the error path returns an empty string. A comma inside any argument
                // shifts all the later ones.
                corrPath    = args.Split(',')[0];
                pathFromCpu = args.Split(',')[1];
                cncFile     = args.Split(',')[2];
                swap        = args.Split(',')[3];

                string pathFromDB = cncFile;
                string cpuPath;
                // With GetCadFileName the folder is a literal, the quoted CAD name, selected as a
                // constant. Otherwise the text is used as a column expression.
                if (pathFromCpu.StartsWith("GetCadFileName"))
                {
                    pathFromCpu = CadFileName.GetCadFileName(row, connect);
                    cpuPath = pathFromCpu.Quoted();
                }
                else
                {
                    cpuPath = pathFromCpu;
                }

                // Builds the select list "folder, file" so that reader[0] is the folder and
                // reader[1] is the cnc file name.
                pathFromDB = cpuPath + ", " + pathFromDB;

                #endregion

                #region 2. Определяем папку и имя cnc-файла из БД

                string query = " SELECT " + pathFromDB +
                    " FROM LISTELEMENTS " +
                    " LEFT JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY " +
                    " WHERE IDX = " + idx;

                using (FbCommand command = new FbCommand(query, connect))
                using (FbDataReader reader = command.ExecuteReader())
                {
                    // With no row, pathFromCpu and cncFile keep the raw argument texts, and those
                    // texts are what get combined.
                    if (reader.Read())
                    {
                        pathFromCpu = reader[0].ToString();
                        cncFile = reader[1].ToString();
                    }

                    reader.Close();
                }

                #endregion

                // A NULL or empty file name suppresses the whole path.
                if (string.IsNullOrEmpty(cncFile))
                {
                    return string.Empty;
                }

                // swap is appended to the file name, not used as a path segment. For example
                // "C:\cnc", "K123", "P1" and ".mpr" give "C:\cnc\K123\P1.mpr". If a later segment
                // is rooted, Path.Combine drops the earlier ones.
                return Path.Combine(corrPath, pathFromCpu, cncFile + swap);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return string.Empty;
            }
        }
    }
}
