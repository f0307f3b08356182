/*
 * Checks the inputs needed before a material is sent: the connection settings in Global.DB and the
 * required text fields of a Material. Each check stops at the first empty value, shows a localized
 * info message (LoadString with a key and a fallback text) and returns false, so the user is told
 * about one missing field at a time.
 */
using VelraLin;
using VelraLin.LanguageSupport;
using System;

namespace MelbeMex
{
    public static class RaldalorHelper
    {
        /// <summary>
        /// The server and database names are always required. The user name and password are
        /// required on every machine except one with a fixed name. Returns true only when every
        /// required value is neither null nor empty.
        /// </summary>
        public static bool CheckDatabaseData()
        {

            if (string.IsNullOrEmpty(Global.DB.Datasource3))
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterSqlServer", "Vnesite ime SQL strežnika!"));
                return false;
            }

            if (string.IsNullOrEmpty(Global.DB.Database3))
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterSqlDatabase", "Vnesite ime SQL baze!"));
                return false;
            }

            if (Environment.MachineName != "DEV-PC.example") //debug
            {
                if (string.IsNullOrEmpty(Global.DB.UserName))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterSqlUserName", "Vnesite uporabniško ime SQL strežnika!"));
                    return false;
                }

                if (string.IsNullOrEmpty(Global.DB.Password))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterSqlUserName", "Vnesite geslo SQL strežnika!"));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Requires the description, work unit and order unit, checked in that order. mat must not
        /// be null, because its properties are read directly.
        /// </summary>
        public static bool CheckMaterialData(Material mat)
        {

            if (string.IsNullOrEmpty(mat.Desc))
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterMatDescription", "Vnesite opis materiala!"));
                return false;
            }
            if (string.IsNullOrEmpty(mat.WorkUnit))
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterMatWUn", "Vnesite delovno enoto!"));
                return false;
            }
            if (string.IsNullOrEmpty(mat.OrderUnit))
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterMatOUn", "Vnesite naročilno enoto!"));
                return false;
            }

            return true;
        }
    }
}
