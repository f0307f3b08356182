/*
 * Returns the interface texts in the language held in Global.Params.Language, one property or
 * method per message. Each member reads the language again on every call, so a changed setting
 * shows in the next text fetched. Any value outside the four Languages members falls to the
 * default branch and gives an empty string. A null Global.Params makes every member throw, so it
 * must be loaded first. Methods that take version strings insert them unchanged into the sentence.
 */
using System;
using MelbeMex;

namespace WebUpdate
{
    public static class Messages
    {
        /// <summary>
        /// Four translations of the question caption; the order of the cases differs between
        /// members but does not change the result.
        /// </summary>
        public static string TitleQuestion
        {
            get
            {
                switch (Global.Params.Language)
                {
                    case Languages.Slovenski:
                        return "Vprašanje";                        
                    case Languages.Hrvatski:
                        return "Upit";
                    case Languages.English:
                        return "Question";
                    case Languages.Deutsch:
                        return "Frage";

                    // Reached only for a Languages value outside 0 to 3, such as (Languages)7 cast
                    // from a stored integer.
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Caption for plain notices, chosen the same way as TitleQuestion.
        /// </summary>
        public static string TitleMessage
        {
            get
            {
                switch (Global.Params.Language)
                {
                    case Languages.Slovenski:
                        return "Obvestilo";
                    case Languages.Hrvatski:
                        return "Obavijest";
                    case Languages.English:
                        return "Message";
                    case Languages.Deutsch:
                        return "Nachricht";

                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Caption for error notices; a language outside the four members gives an empty caption.
        /// </summary>
        public static string TitleError
        {
            get
            {
                switch (Global.Params.Language)
                {
                    case Languages.Slovenski:
                        return "Napaka";
                    case Languages.Hrvatski:
                        return "Greška";
                    case Languages.English:
                        return "Error";
                    case Languages.Deutsch:
                        return "Fehler";

                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Asks whether to update without naming any version; VersionInfo returns this same text
        /// when the two versions are equal.
        /// </summary>
        public static string ActualVersion
        {
            get
            {
                switch (Global.Params.Language)
                {
                    case Languages.Slovenski:
                        return "Želite posodobiti MegaTISCHLERpro?";
                    case Languages.Hrvatski:
                        return "Želite li aktualizirati MegaTISCHLERpro?";
                    case Languages.English:
                        return "Do you want to update MegaTISCHLERpro?";
                    case Languages.Deutsch:
                        return "Wolen Sie MegaTISCHLERpro aktualisieren?";

                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Confirmation text for a completed update, in the chosen language.
        /// </summary>
        public static string SuccessfulUpdate
        {
            get
            {
                switch (Global.Params.Language)
                {
                    case Languages.Slovenski:
                        return "Posodobitev je uspešno zaključena!";
                    case Languages.Hrvatski:
                        return "Program je aktualiziran!";
                    case Languages.English:
                        return "Program is updated!";
                    case Languages.Deutsch:
                        return "Das Programm ist aktualisiert!";

                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Every translation ends in a colon and a space, so names the caller appends follow
        /// directly.
        /// </summary>
        public static string NeedToCloseProgram
        {
            get
            {
                switch (Global.Params.Language)
                {
                    case Languages.Slovenski:
                        return "Zaprite naslednje programe: ";
                    case Languages.Hrvatski:
                        return "Zatvorite slijedeće programe: ";
                    case Languages.English:
                        return "Close program(s): ";
                    case Languages.Deutsch:
                        return "Schließen Sie diese Programme: ";

                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Compares the two strings ordinally, not as versions: "1.2.3" against "1.2.3" returns
        /// ActualVersion, while "1.2.3" against "1.2.4", or "1.2" against "1.2.0", builds the
        /// longer text naming both.
        /// </summary>
        public static string VersionInfo(string currentFileVersion, string newFileVersion)
        {
            if (currentFileVersion == newFileVersion)
                return ActualVersion;

            switch (Global.Params.Language)
            {
                case Languages.Slovenski:
                    // Each sentence inserts the versions with no punctuation after them, so each
                    // number is followed directly by a space and the next sentence.
                    return "Na voljo je nova različica programa. Vaša trenutna različica je " + currentFileVersion +
                           " Nova različica je " + newFileVersion + " Ali želite izvesti posodobitev? ";
                    
                case Languages.Hrvatski:
                    return "Postoji nova verzija programa. Vaša sadašnja verzija je " + currentFileVersion +
                           " Nova verzija je " + newFileVersion + " Želite li aktualizirati program? ";

                case Languages.English:
                    return "New version available. Your current version is " + currentFileVersion + " New version is " +
                           newFileVersion + " Would you like to update? ";

                case Languages.Deutsch:
                    return "Es ist die neue Version verfügbar. Ihre Version ist " + currentFileVersion +
                           " Die neue Version ist " + newFileVersion + " Wollen Sie update durchführen? ";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Progress text for the registration check; in every language it ends in an ellipsis.
        /// </summary>
        public static string CheckingCopyProtection
        {
            get
            {
                switch (Global.Params.Language)
                {
                    case Languages.Slovenski:
                        return "Preverjanje registracije...";
                    case Languages.Hrvatski:
                        return "Kontrola registracije...";
                    case Languages.Deutsch:
                        return "Freischaltungs Kontrolle...";
                    case Languages.English:
                        return "Checking CopyProtection...";

                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Progress text shown while the server version is checked, also ending in an ellipsis in
        /// each language.
        /// </summary>
        public static string CheckingVersionOnServer
        {
            get
            {
                switch (Global.Params.Language)
                {
                    case Languages.Slovenski:
                        return "Preverjanje različice na strežniku...";
                    case Languages.Hrvatski:
                        return "Kontrola verzije na serveru...";
                    case Languages.English:
                        return "Checking version on server...";
                    case Languages.Deutsch:
                        return "Version auf Server suchen...";

                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Appends ver after the sentence; a null ver is joined as empty, which leaves the sentence
        /// with no number.
        /// </summary>
        public static string ActualVersionAvailable(string ver)
        {
            switch (Global.Params.Language)
            {
                case Languages.Slovenski:
                    return "Na voljo je aktualna različica " + ver;
                case Languages.Hrvatski:
                    return "Na raspolaganju je aktualna verzija " + ver;
                case Languages.Deutsch:
                    return "Aktuelle Version verfübar ist " + ver;
                case Languages.English:
                    return "Actual available version is " + ver;

                default:
                    return "";
            }
        }

        /// <summary>
        /// Internal, so only this assembly can call it; it states the highest version the update
        /// rights cover, with ver appended as given.
        /// </summary>
        internal static string AllowedVersion(string ver)
        {
            switch (Global.Params.Language)
            {
                case Languages.Slovenski:
                    return "Pravico za posodobitev imate do verzije " + ver;
                case Languages.Hrvatski:
                    return "Imate pravo aktualiziranja do verzije " + ver;
                case Languages.Deutsch:
                    return "Sie haben Updaterecht bis Version " + ver;
                case Languages.English:
                    return "You have update rights until version " + ver;

                default:
                    return "";
            }
        }
        
    }
}
