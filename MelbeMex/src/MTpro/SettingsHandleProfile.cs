/*
 * Holds handle-profile settings and fills their defaults in the constructor from the current
 * global language; only the element and material codes depend on that language.
 */
namespace MTpro
{
    public class SettingsHandleProfile
    {
        public HandleProfilePosition Position { get; set; }
        public double Odmik { get; set; }
        public string Element { get; set; }
        public string MaterialTop { get; set; }
        public string MaterialMiddle { get; set; }
        public string MaterialBottom { get; set; }
        public string MaterialVer { get; set; }
        public string MaterialCorpus { get; set; }
        /// <summary>
        /// Not set by the constructor, so it starts at 0.
        /// </summary>
        public int SelectedIndexTab { get; set; }


        /// <summary>
        /// Position and Odmik get Top and 150 for every language, while Element and the five
        /// material codes are set only for Slovenski, Hrvatski and Deutsch and stay null for any
        /// other language.
        /// </summary>
        public SettingsHandleProfile()
        {
            this.Position = HandleProfilePosition.Top;
            this.Odmik = 150;
            // The three branches differ only in Element and assign identical material codes.
            if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Slovenski)
            {
                Element = "4ROCLET";
                MaterialTop = "RU_2159B";
                MaterialMiddle = "RU_2159C";
                MaterialBottom = "RU_2159A";
                MaterialVer = "RU_2159B";
                MaterialCorpus = "RU_440_19";
            }
            else if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
            {
                Element = "4RUC_AL_1";
                MaterialTop = "RU_2159B";
                MaterialMiddle = "RU_2159C";
                MaterialBottom = "RU_2159A";
                MaterialVer = "RU_2159B";
                MaterialCorpus = "RU_440_19";
            }
            else if(MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
            {
                Element = "GL";
                MaterialTop = "RU_2159B";
                MaterialMiddle = "RU_2159C";
                MaterialBottom = "RU_2159A";
                MaterialVer = "RU_2159B";
                MaterialCorpus = "RU_440_19";
            }
        }
    }
}
