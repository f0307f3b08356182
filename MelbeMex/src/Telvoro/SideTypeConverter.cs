/*
 * A boolean converter that shows the text loaded for "Levo" when false and for "Desno" when true.
 */
using VelraLin.LanguageSupport;
using ElvoRix;
using AlsaZo;
using MelbeMex;

namespace Telvoro {
    // https://msdn.microsoft.com/en-us/library/ayybcxe5(v=vs.110).aspx

    public class SideTypeConverter : MyBooleanConverter {
        
        public SideTypeConverter() {
            falseStr = LangSupp.MTpro.LoadString("Levo", "Levo");
            trueStr = LangSupp.MTpro.LoadString("Desno", "Desno");
        }
    }
}
