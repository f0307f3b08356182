/*
 * Translates backslash-separated macro paths one segment at a time into Croatian or German, using
 * the shared `translate` dictionary. Each dictionary value is a pair: Item1 for Hrvatski and Item2
 * for Deutsch. The two path methods split on backslashes, send each segment through
 * TranslateMacro, and rejoin the results. TranslateMacro leaves unknown segments unchanged, and
 * GetTranslateValueNew picks the pair item for the language. `translate` must be assigned before
 * any call.
 */
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using VelraLin.LanguageSupport;
using System;
using System.Windows.Forms;

namespace MelbeMex
{
    public static class MacroTranslate    
    {   
        /// <summary>
        /// Read by every translation call; keyed by the untranslated segment.
        /// </summary>
        public static Translate translate;

        /// <summary>
        /// Appends to whatever the two path refs already hold. The two value refs end up holding
        /// the last segment's translations, for example "A\B" with empty inputs yields "A'\B'" and
        /// leaves the value refs at "B'".
        /// </summary>
        public static void TranslateMacroPath(ref string matMacroHrv, ref string matMacroDeu, ref string translateValueHrv, ref string translateValueDeu, string matMacro)
        {
            foreach (var item in matMacro.Split('\\'))
            {
                translateValueHrv = MacroTranslate.TranslateMacro(item, Languages.Hrvatski);
                translateValueDeu = MacroTranslate.TranslateMacro(item, Languages.Deutsch);

                if (string.IsNullOrEmpty(matMacroHrv))
                    matMacroHrv = translateValueHrv;
                else
                    matMacroHrv = matMacroHrv + @"\" + translateValueHrv;

                if (string.IsNullOrEmpty(matMacroDeu))
                    matMacroDeu = translateValueDeu;
                else
                    matMacroDeu = matMacroDeu + @"\" + translateValueDeu;
            }
        }

        public static string TranslateMacroPathFromSlo(Languages lang, string macroPathSlo)
        {
            // Slovenski is the source language, so the path is returned untouched.
            if (lang == Languages.Slovenski) return macroPathSlo;
            else
            {   
                string macroPath = "";
                var taskArray = macroPathSlo.Split('\\');
                string valueTrans;
                foreach (var item in taskArray)
                {
                    valueTrans = MacroTranslate.TranslateMacro(item, lang);
                    // An empty translated segment keeps macroPath empty, so the next segment is
                    // added without a leading backslash.
                    if (string.IsNullOrEmpty(macroPath))
                        macroPath = valueTrans;
                    else
                        macroPath = macroPath + @"\" + valueTrans;
                }
                return macroPath;
            }
        }

        public static string TranslateMacro(string item, Languages langauge)
        {
            string itemTrans = item;
            if (langauge == Languages.Slovenski) return itemTrans;
            // Slovenski has already returned above, so the dictionary is only consulted for other
            // languages.
            bool dicContains = translate.dic.ContainsKey(item);

            if (dicContains)
                itemTrans = GetTranslateValueNew(item, langauge);

            return itemTrans;
        }
        public static string GetTranslateValueNew(string key, Languages langauge)
        {
            string translateValu = string.Empty;

            try
            {
                // Languages other than Hrvatski and Deutsch fall through to an empty string. A
                // failed lookup shows a message box and returns "missing".
                if (langauge == Languages.Hrvatski)
                    translateValu = translate.dic[key].Item1;
                else if(langauge == Languages.Deutsch)
                    translateValu = translate.dic[key].Item2;
            }
            catch
            {
                MessageBox.Show($"Missing key: {key.ToString()}");
                return "missing";
            }
            return translateValu;
        }
    }
}
