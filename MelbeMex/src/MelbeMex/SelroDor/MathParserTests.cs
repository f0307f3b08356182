/*
 * Checks the formula parser, the Formulizer expression builder, relative-path rewriting, 3D
 * rotation formulas and minimum-bounding-rectangle results, and every failed check throws an
 * exception. A formula check first swaps variable names for values from a shared static
 * dictionary. It then encodes literal text with a StringParamExtractor and parses with
 * MTproMathParser. The result is compared within Compare.IsEqual's tolerance or, for a string
 * expectation, by resolving the result token back to text. Run stores an optional output path,
 * runs the two rectangle tests, and reports either the first failure's message or a success line
 * through Msg. Several checks set static flags on the parser, Formulizer and
 * MinimumBoundingRectangle, so call order changes what later checks see.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.IO; 
using System.Linq;
using ElvoRix;
using ElvoRix.SelroDor;
using ElvoRix.MTpro;
using MelbeMex.MTpro;
using MelbeMex.MTpro.Locator;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using AlsaZo;
using NetTopologySuite.Shape.Random;
using NetTopologySuite.Geometries.Utilities;
using VelraLin;

namespace MelbeMex.SelroDor
{
    public class MathParserTests
    {
        /// <summary>
        /// Maps placeholder text such as "[W]" to the literal that replaces it before parsing. It
        /// is static and never cleared, so each value set by Variable stays in force for every
        /// later Eval and AssertEquals until it is overwritten.
        /// </summary>
        private static Dictionary<string, string> variables = new Dictionary<string, string>();

        /// <summary>
        /// Opening the writer with append false replaces the file's contents on each call, so the
        /// file ends up holding only the last message. Without an output path the text goes to a
        /// modal message box.
        /// </summary>
        private static void Msg(string message)
        {
            if (outFile != null)
                using (StreamWriter sw = new StreamWriter(outFile, false))
                    sw.WriteLine(message);
            else
                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Runs the same substitute-encode-parse pipeline as AssertEquals, but with no parameter
        /// and no expectation, and returns the raw decimal. It is used to evaluate Formulizer
        /// output so that two renderings of one formula can be compared.
        /// </summary>
        private static decimal Eval(string expression)
        {
            // Plain substring replacement in dictionary order, with no tokenizing, so a key
            // matches only where its exact bracketed text appears.
            foreach (var kv in variables)
                expression = expression.Replace(kv.Key, kv.Value);

            string converted = expression;
            // Encode turns literal text in the expression into tokens the numeric parser can carry
            // and compare. The same extractor is handed to the parser so it can look those tokens
            // up.
            StringParamExtractor sd = new StringParamExtractor();
            expression = sd.Encode(new StringBuilder( expression));
            MTproMathParser mp = new MTproMathParser(null,null, sd);
            // The check runs on the encoded text, after variable substitution.
            if (Parameter.ShouldSuppressErrors(expression))
                mp.suppressErrors = true;
            decimal result = 0;
            try
            {
                result = mp.Parse(expression);
            }
            catch
            {
                // Any parser exception is replaced by one showing the text after substitution and
                // its encoded form; this is the message Run finally reports.
                throw new Exception("Error evaluating:\n" + converted + "\nconverted to:\n" + expression);
            }
            return result;
        }
        /// <summary>
        /// Same pipeline as Eval, optionally handing the parser a Parameter, then checks the
        /// result. A string expectation is compared ordinally with the text the extractor resolves
        /// the decimal result back to; anything else is converted to double and compared with
        /// Compare.IsEqual's tolerance.
        /// </summary>
        private static void AssertEquals(string expression, object expectedResult, Parameter par=null)
        {
            foreach (var kv in variables)
                expression = expression.Replace(kv.Key, kv.Value);

            string converted = expression;
            StringParamExtractor sd = new StringParamExtractor();
            expression = sd.Encode(new StringBuilder(expression));
            MTproMathParser mp = new MTproMathParser(null, par, sd);
            if (Parameter.ShouldSuppressErrors(expression))
                mp.suppressErrors = true;
            decimal result = 0;
            try
            {
                result = mp.Parse(expression);
            }
            catch
            {
                throw new Exception("Error evaluating:\n" + converted + "\nconverted to:\n" + expression);
            }

            // String expectations cover results that are encoded literals, such as "3BL_SYN_MT"
            // from an IFELSE branch or "" from GetMatData.
            if (expectedResult is string)
            {
                string actualResult = sd.ResolveToken(result);
                if (!(expectedResult as string).Equals(actualResult))
                    throw new Exception("Error evaluating:\n" + converted + "\nconverted to:\n" + expression + "\nexpected:\n" + expectedResult + "\nactual:\n" + actualResult);
            }
            else
            {
                // The tolerant comparison lets rounded expectations like 0.70711 match cos 45°.
                if (!Compare.IsEqual(Convert.ToDouble(expectedResult), Convert.ToDouble( result)))
                    throw new Exception("Error evaluating:\n" + converted + "\nconverted to:\n" + expression + "\nexpected:\n" + expectedResult + "\nactual:\n" + result);
            }
        }
        /// <summary>
        /// Throws on any ordinal mismatch; used for results made outside the parser, such as
        /// rewritten formulas, Formulizer text and WKT strings.
        /// </summary>
        public static void AssertEqualsNoEval(string actual, string expected)
        {
            if (!actual.Equals(expected))
                throw new Exception("Error values do not match!\nactual: " + actual + "\nexpected: " + expected);
        }
        
        /// <summary>
        /// Same comparison as the string overload, but it reports through the return value instead
        /// of throwing.
        /// </summary>
        public static bool  AssertEqualsNoEval_(string actual, string expected)
        {
            return actual.Equals(expected);
        }

        /// <summary>
        /// Compares through double with Compare.IsEqual's tolerance, so tiny rounding differences
        /// between two evaluations pass.
        /// </summary>
        public static void AssertEqualsNoEval(decimal actual, decimal expected)
        {
            if (!Compare.IsEqual(Convert.ToDouble(actual), Convert.ToDouble(expected)))
                throw new Exception("Error values do not match!\nactual: " + actual + "\nexpected: " + expected);
        }

        /// <summary>
        /// Lets boolean conditions, such as a check on the parser's last message, fail through the
        /// same exception path as the other asserts.
        /// </summary>
        public static void AssertTrueNoEval(bool b)
        {
            if (b == false)
                throw new Exception("Expression expected to be true!");
        }

        /// <summary>
        /// Adds or overwrites an entry. The value is inserted as text, so "-30.5" arrives in the
        /// formula as a negative literal.
        /// </summary>
        private static void Variable(string name, string value)
        {
            variables[name] = value;
        }
        /// <summary>
        /// Checks run top to bottom against the shared variables, so each expectation depends on
        /// every Variable call above it. The first failing check throws and stops the rest.
        /// </summary>
        private static void RunAsserts()
        {
            AssertEquals("9.5", 9.5, null);
            // A comma is accepted as the decimal separator too.
            AssertEquals("9,5", 9.5, null);
            // "+-4" is read as adding negative four.
            AssertEquals("9.5+-4", 5.5, null);
            // Undelimited texts such as 7NOG_50X27 are encoded as literals, so == compares them as
            // whole strings. The first condition is false and the second true, giving 27.
            AssertEquals("IFELSE(7NOG_50X27==7NOG_50X17;17;7NOG_50X27==7NOG_50X27;27;0)", 27);
            AssertEquals("IFELSE(7NOG_50X17==7NOG_50X17;17;7NOG_50X27==7NOG_50X27;27;0)", 17);
            Variable("[.TTY]", "1");
            Variable("[.TipMot]", "0");
            Variable("[.TipOn]", "1");
            AssertEquals("IFELSE(([.TTY]=1) AND ([.TipMot]=1);3BL_SYN_MB;([.TTY]=1) AND ([.TipOn]=1);3BL_SYN_MT;3BL_SYN_TT)", "3BL_SYN_MT");
            Variable("[.TipOn]", "0");
            // With [.TTY]=1, [.TipMot]=0 and [.TipOn]=0 both conditions fail, and the final
            // default is returned.
            AssertEquals("IFELSE(([.TTY]=1) AND ([.TipMot]=1);3BL_SYN_MB;([.TTY]=1) AND ([.TipOn]=1);3BL_SYN_MT;3BL_SYN_TT)", "3BL_SYN_TT");
            Variable("[.TTY]", "1");
            Variable("[.TipMot]", "1");
            // [.TipMot]=1 makes the first condition true, returning its literal.
            AssertEquals("IFELSE(([.TTY]=1) AND ([.TipMot]=1);3BL_SYN_MB;([.TTY]=1) AND ([.TipOn]=1);3BL_SYN_MT;3BL_SYN_TT)", "3BL_SYN_MB");
            AssertEquals("IFELSE(7NOG_50X27==7NOG_50X17;17;7NOG_50X17==7NOG_50X27;27;0)", 0);
            // AND binds looser than =: 1=1 AND 2=1 is false and 1=1 AND 1=1 is true, so 4+5 gives
            // 9.
            AssertEquals("IFELSE(1=1 AND 2=1;3+4;1=1 AND 1=1;4+5;0)", 9);
            AssertEquals("IFELSE((1 = 1) AND(2 = 2); 3 + 4; (1 = 2) AND(1 = 1); 4 + 5; 0)", 7);
            AssertEquals("IFELSE((1 = 2) AND(2 = 2); 3 + 4; (1 = 1) AND(1 = 1); 4 + 5; 0)", 9);
            AssertEquals("IFELSE((1 = 2) AND(2 = 2); 3 + 4; (1 = 2) AND(1 = 1); 4 + 5; -1)", -1);
            Variable("[W]", "600");
            Variable("[H]", "600");
            // STRCAT joins its semicolon-separated arguments as text. With [W]=600 and [H]=600
            // both IFELSE fall through to Folder3 and File3. Each doubled backslash in the C#
            // string is one backslash in the formula.
            AssertEquals("STRCAT(Mac\\Folder\\; IFELSE([W] < 200; Folder1; [W]<400;Folder2;Folder3);\\;IFELSE([H]<200; File1; [H]<400;File2;File3);.mac)", @"Mac\Folder\Folder3\File3.mac");
            Variable("[H]", "100");
            AssertEquals("STRCAT(Mac\\Folder\\; IFELSE([W] < 200; Folder1; [W]<400;Folder2;Folder3);\\;IFELSE([H]<200; File1; [H]<400;File2;File3);.mac)", @"Mac\Folder\Folder3\File1.mac");
            Variable("[H]", "300");
            AssertEquals("STRCAT(Mac\\Folder\\; IFELSE([W] < 200; Folder1; [W]<400;Folder2;Folder3);\\;IFELSE([H]<200; File1; [H]<400;File2;File3);.mac)", @"Mac\Folder\Folder3\File2.mac");
            Variable("[W]", "300");
            Variable("[H]", "300");
            // [W]=300 and [H]=300 fall in the 200 to 400 band, selecting Folder2 and File2.
            AssertEquals("STRCAT(Mac\\Folder\\; IFELSE([W] < 200; Folder1; [W]<400;Folder2;Folder3);\\;IFELSE([H]<200; File1; [H]<400;File2;File3);.mac)", @"Mac\Folder\Folder2\File2.mac");
            
            Variable("[D]", "100");
            // Substituted values join as text: XXX and 100 give XXX100.
            AssertEquals("STRCAT(XXX;[D])", "XXX100");

            Variable("[.BFT_DIN]", "0");
            Variable("[.Tuere.BFT_DR]", "1");
            AssertEquals("IF([.BFT_DIN] = 0 AND[.Tuere.BFT_DR] = 1; 1; 0)", 1);
            // 1400-50-50-900 = 400; adding IF's 13 gives 413, and subtracting 3.5 gives 409.5. ABS
            // leaves it positive.
            AssertEquals("ABS(1400 - 50 - 50 - 900 + IF(0 = 0; 13; 15)-3.5)", 409.5);
            // The true branch gives 2-1-5-0 = -4, and the leading minus negates the whole IF to 4.
            AssertEquals("-IF(1 = 1; 2 - 1 - IF(1 = 1; 5; 0)-IF(2 = 1; 4; 0); 5 - 3 - IF(2 = 1; 5; 0)-IF(1 = 1; 5; 0))", 4);
            // The false branch gives 5-3-0-5 = -3, negated to 3; a space after the minus is
            // allowed.
            AssertEquals("- IF(1 = 0; 2 - 1 - IF(1 = 1; 5; 0)-IF(2 = 1; 4; 0); 5 - 3 - IF(2 = 1; 5; 0)-IF(1 = 1; 5; 0))", 3);

            // The keys differ only in their number of leading dots, and each is replaced as a
            // whole bracketed text.
            string expr = "IF([.....TU_TYP]=0;-[...D];0)+IFELSE([....VR_BER4]=0 AND [...RT_NTFZ_E3]=0;[...RT_NTPS_E3]+[W];[....VR_BER4]=0 AND [...RT_NTFZ_E3]=1;[...RT_NTPS_E3]+[W];[....VR_BER4]>0 AND [...RT_NTFZ_E3]=0;[...RT_NTPS_E3]+[W];[...RT_NTPS_E3]+[...FZ_TI_U1]+[W])";
            Variable("[...D]", "123");
            Variable("[.....TU_TYP]", "0");
            Variable("[....VR_BER4]", "0");
            Variable("[...RT_NTFZ_E3]", "22");
            Variable("[...RT_NTPS_E3]", "33");
            Variable("[...FZ_TI_U1]", "0");
            Variable("[W]", "321");
            // TU_TYP=0 gives -123. NTFZ_E3=22 fails the first three IFELSE conditions, so the
            // default 33+0+321 = 354 applies, totalling 231.
            AssertEquals(expr, 231);
            Variable("[.....TU_TYP]", "1");
            // TU_TYP=1 drops the -123 term, leaving 354.
            AssertEquals(expr, 354);
            Variable("[.....TU_TYP]", "0");
            Variable("[....VR_BER4]", "10");
            Variable("[...RT_NTFZ_E3]", "3");
            // VR_BER4=10 with NTFZ_E3=3 still matches no condition, so the default 354 applies
            // again and the total is 231.
            AssertEquals(expr, 231);

            Variable("[..BF_GE_OB]", "0");
            Variable("[.X]", "100");
            Variable("[.Futter_li.Grundkoerper.T]", "19");
            Variable("[.BF_ART]", "0");
            Variable("[.Dichtungen_Fu.BF_FZBR]", "123");
            Variable("[.Dichtungen_Ra.BF_FZBR]", "321");

            // With [..BF_GE_OB]=0 the else branch gives 100+19-123 = -4.
            AssertEquals("IF([..BF_GE_OB] = 1; 0;[.X]+[.Futter_li.Grundkoerper.T]-IF([.BF_ART]= 0;[.Dichtungen_Fu.BF_FZBR];[.Dichtungen_Ra.BF_FZBR]))", -4);
            Variable("[.BF_ART]", "1");
            // [.BF_ART]=1 picks 321 instead: 119-321 = -202.
            AssertEquals("IF([..BF_GE_OB] = 1; 0;[.X]+[.Futter_li.Grundkoerper.T]-IF([.BF_ART]= 0;[.Dichtungen_Fu.BF_FZBR];[.Dichtungen_Ra.BF_FZBR]))", -202);

            Variable("[ODS]", "5");
            Variable("[ODZ]", "5");
            // [ODS]=5 exceeds 3, so the result is 0. Later [ODS]=1 gives 150-50 = 100 with
            // [ODZ]=5, and 150-100 = 50 with [ODZ]=1.
            AssertEquals("IF([ODS]>3;0;150-IF([ODZ]>1;50;100))", 0);
            Variable("[ODS]", "1");
            Variable("[ODZ]", "5");
            AssertEquals("IF([ODS]>3;0;150-IF([ODZ]>1;50;100))", 100);
            Variable("[ODS]", "1");
            Variable("[ODZ]", "1");
            AssertEquals("IF([ODS]>3;0;150-IF([ODZ]>1;50;100))", 50);

            Variable("[....Tuere_2_flg_Gf.BFTM_FZTI2]", "1");
            Variable("[.Falz_mi_li.Y]", "-30.5");
            AssertEquals("IF([....Tuere_2_flg_Gf.BFTM_FZTI2]=0;[.Falz_mi_li.Y];5)", 5);
            Variable("[....Tuere_2_flg_Gf.BFTM_FZTI2]", "0");
            // The substituted -30.5 must survive as a negative decimal in the true branch.
            AssertEquals("IF([....Tuere_2_flg_Gf.BFTM_FZTI2]=0;[.Falz_mi_li.Y];5)", -30.5);

            Variable("[.BFT_DIN]", "0");
            Variable("[.Tuere.BFT_DR]", "1");
            AssertEquals("IF([.BFT_DIN]=0 AND [.Tuere.BFT_DR]=1;1;0)", 1);
            // A bare condition evaluates to 1 when true.
            AssertEquals("[.BFT_DIN]=0 AND [.Tuere.BFT_DR]=1", 1);

            // GetMatData needs the global parameter store, and InitGlobal creates it only once.
            InitGlobal();
            Variable("[Dno.AEl0.Mat]", "7NOG_50X17");
            // With these material codes the expected thickness is 0 and the custom field empty,
            // whether the code arrives literally or through a variable.
            AssertEquals("GetMatData([Dno.AEl0.Mat]; MAT_THICK)", 0);
            AssertEquals("GetMatData(7NOG_50X27; MAT_THICK)", 0);
            AssertEquals("GetMatData(7NOG_50X27; MAT_CUSTOM01)", "");

            ParFloat par = new ParFloat();
            par.Value = 123;
            // The bare X in the true branch is expected to take the passed parameter's Value, 123.
            AssertEquals("IF(2<3;X;222)", 123, par);

            // Texts with embedded - and + stay whole literals and are not split into arithmetic.
            AssertEquals("IF(7NOG-5-0X27==7NOG-5-0X27;17;27)", 17);
            AssertEquals("IF(7NOG+5+0X27==7NOG+5+0X27;17;27)", 17);
            AssertEquals("IF(7NOG-5+0_X27==7NOG-5+0_X27;17;27)", 17);
            // Although -5+3 and -4+2 both equal -2, the two texts differ, so the comparison is
            // false and 27 results.
            AssertEquals("IF(7NOG-5+3+0_X27==7NOG-4+2+0_X27;17;27)", 27);
            AssertEquals("GetMatData(IF(7NOG-5+3+0_X27==7NOG-4+2+0_X27;7NOG_50X17;7NOG_50X27); MAT_THICK)", 0);
            AssertEquals("GetMatData(IF(7NOG-5+3+0_X27==7NOG-4+2+0_X27;7NOG_50X17;7NOG_50X27); MAT_THICK)", 0);
            // The IF is false here, so the empty custom field is the string result.
            AssertEquals("IF(7NOG-5+3+0_X27==7NOG-4+2+0_X27;GetMatData(7NOG_50X27; MAT_THICK);GetMatData(7NOG_50X27; MAT_CUSTOM01))", "");
            AssertEquals("IF(7NOG-5+3+0_X27==7NOG-5+3+0_X27;GetMatData(7NOG_50X27; MAT_THICK);GetMatData(7NOG_50X27; MAT_CUSTOM01))", 0);

            // All three checks expect 6: no GetMatData comparison is true under the loaded data,
            // whatever number it is compared with.
            AssertEquals("IFELSE(GetMatData(1IL08B; MAT_THICK)=8;4;GetMatData(1DP38_0600; MAT_THICK)=38;5;6)", 6);
            AssertEquals("IFELSE(GetMatData(1IL08B; MAT_THICK)=9;4;GetMatData(1DP38_0600; MAT_THICK)=38;5;6)", 6);
            AssertEquals("IFELSE(GetMatData(1IL08B; MAT_THICK)=9;4;GetMatData(1DP38_0600; MAT_THICK)=39;5;6)", 6);

            // STRDBG is expected to return its argument text unchanged, dots, signs and
            // underscores included.
            AssertEquals("STRDBG(7N.OG-5+3+0_X27)", "7N.OG-5+3+0_X27");
            AssertEquals("STRDBG(7NOG+-5+3+0_X27)", "7NOG+-5+3+0_X27");
            AssertEquals("STRDBG(7N+-OG-__5__+3+0_X27)", "7N+-OG-__5__+3+0_X27");

            Variable("[....BF_SWART]", "0");
            Variable("[..Grundkoerper.T]", "50");
            Variable("[...Futter_ut.Grundkoerper.T]", "0");
            // The true branch would divide 50 by [...Futter_ut.Grundkoerper.T]=0, but the
            // condition is false and the expected result is 0.
            AssertEquals("IF([....BF_SWART]=1;-(90+atan([..Grundkoerper.T]/[...Futter_ut.Grundkoerper.T]));0)", 0);

            Variable("[ODU]", "0");
            Variable("[Strop.T]", "10");
            Variable("[ZHS]", "1");
            Variable("[ZHV]", "0");
            // With ShowMessages off, the fourth IF argument is expected in LastMessage, which is
            // reset first so a stale message cannot pass. Here [ZHV]=0 makes the condition false,
            // and both branches are 0.
            MTproMathParser.ShowMessages = false;
            MTproMathParser.LastMessage = "";
            AssertEquals("IF(([ODU]<[Strop.T]) and ([ZHS]==1) and ([ZHV]==1);0;0;Preusko za veznu letviu iza leđa)", 0);
            AssertEqualsNoEval("Preusko za veznu letviu iza leđa", MTproMathParser.LastMessage);
            MTproMathParser.LastMessage = "";
            // The mixed-case If and the lower-case and are accepted the same way.
            AssertEquals("If(([ODU]<[Strop.T]) and ([ZHS]==1) and ([ZHV]==1);0;0;Preusko za veznu letviu iza leđa)", 0);
            AssertEqualsNoEval("Preusko za veznu letviu iza leđa", MTproMathParser.LastMessage);

            // Restored so that later code shows messages again.
            MTproMathParser.ShowMessages = true;

            string test = "[.W]/sin([.KOT])+[T]*tan([.KUT])";
            string parentName = "VINSKAPUZ";
            string targetName = "VINSKAPUZ.DiagL1.Razlika.DiagLD1";
            string expectedResult = "[...W]/sin([...KOT])+[T]*tan([...KUT])";
            // Moving the formula from VINSKAPUZ to a node three name segments below it gives each
            // one-dot reference two more dots; the undotted [T] is left as it is.
            AssertEqualsNoEval(Parameter.ChangeRelPathInFormula(test, parentName, targetName), expectedResult);
            // The repeated [.KUT] checks that every occurrence is rewritten.
            test = "[.W]/sin([.KUT])+[T]*tan([.KUT])";
            parentName = "VINSKAPUZ";
            targetName = "VINSKAPUZ.DiagL1.Razlika.DiagLD1";
            expectedResult = "[...W]/sin([...KUT])+[T]*tan([...KUT])";
            AssertEqualsNoEval(Parameter.ChangeRelPathInFormula(test, parentName, targetName), expectedResult);

            Variable("[IZR_2]", "0");
            Variable("[IZR_4]", "1");
            MTproMathParser.ShowMessages = false;
            AssertEquals("IF(([IZR_2] == 0) and([IZR_4] == 0); 0; 0; Preusko za vez iza leđa!)", 0);
            // Trim tolerates surrounding whitespace in the recorded message.
            AssertTrueNoEval(MTproMathParser.LastMessage != null && (MTproMathParser.LastMessage.Trim() == "Preusko za vez iza leđa!"));
            MTproMathParser.ShowMessages = true;

            MTproMathParser.ShowMessages = false;
            AssertEquals("IF(([IZR_2] == 0) and([IZR_4] == 0); 0; 0;LangSupp:Msg.NotEnoughSpace)", 0);
            // A LangSupp: key with no translation available yields a fallback text naming the key.
            AssertTrueNoEval(MTproMathParser.LastMessage != null && (MTproMathParser.LastMessage.Trim() == "Missing translation for key Msg.NotEnoughSpace"));
            MTproMathParser.ShowMessages = true;

            // With both flags off, each operation wraps each operand in parentheses and keeps zero
            // terms, as the expected strings show.
            Formulizer.IGNORE_ZERO = false;
            Formulizer.OPTIMIZE_BRACKETS = false;
            Formulizer f = Formulizer.Of("[T]") + 0;
            AssertEqualsNoEval(f.str(), "([T])+(0)");
            f -= 15;
            AssertEqualsNoEval(f.str(), "(([T])+(0))-(15)");
            f -= 0;
            AssertEqualsNoEval(f.str(), "((([T])+(0))-(15))-(0)");
            // With both flags on, adding or subtracting 0 is dropped and redundant brackets are
            // removed, so [T]+0-15-0 renders as [T]-15.
            Formulizer.IGNORE_ZERO = true;
            Formulizer.OPTIMIZE_BRACKETS = true;

            f = Formulizer.Of("[T]") + 0;
            AssertEqualsNoEval(f.str(), "[T]");
            f -= 15;
            AssertEqualsNoEval(f.str(), "[T]-15");
            f -= 0;
            AssertEqualsNoEval(f.str(), "[T]-15");

            Variable("[L]", "18");
            Variable("[LicnicaMZZ]", "10");
            Variable("[LicnicaMZZof]", "20");
            Variable("[LicnicaMSZof]", "30");
            Variable("[LicnicaMSZ]", "40");
            Variable("[LicnicaMSL]", "50");
            // a = 10+0*20 = 10, b = 40+0*30 = 40, c = 50.
            Formulizer a = Formulizer.Of("([LicnicaMZZ]+0*[LicnicaMZZof])");
            Formulizer b = Formulizer.Of("([LicnicaMSZ]+0*[LicnicaMSZof])");
            Formulizer c = Formulizer.Of("[LicnicaMSL]");
            Formulizer d = Formulizer.Of("[L]");
            Formulizer.IGNORE_ZERO = false;
            Formulizer.OPTIMIZE_BRACKETS = false;
            // (a-(b+c))/2 = (10-90)/2 = -40. It is built once unoptimized and once optimized, and
            // both strings must evaluate to the same value; the flags are left on afterwards.
            f = (a - (b+ c));
            Formulizer fd = f / 2;
            decimal result = Eval(fd.str());
            Formulizer.IGNORE_ZERO = true;
            Formulizer.OPTIMIZE_BRACKETS = true;
            f = (a - (b + c));
            fd = f / 2;
            decimal result1 = Eval(fd.str());
            AssertEqualsNoEval(result, result1);

            // TestComplexFormulizer reports failure by throwing, so its true return only means
            // that all its checks passed.
            AssertTrueNoEval(TestComplexFormulizer());
        }

        /// <summary>
        /// Rotates the point given by the node's X, Y, Z parameters through Rx, Ry, Rz degrees,
        /// gets formulas for the new coordinates, and evaluates them. 0.70711 is cos 45° rounded,
        /// and it matches through Compare.IsEqual's tolerance.
        /// </summary>
        private static bool TestComplexFormulizer()
        {
            CuboidNode n = new CuboidNode("dummy");
            n.SetParametersParent();
            n.X.Value = 1;
            n.Y.Value = 0;
            n.Z.Value = 0;
            n.Rx.Value = 0;
            n.Ry.Value = 45;
            n.Rz.Value = 0;
            Formulizer x, y, z;
            // Ry=45 takes (1,0,0) to (cos 45°, 0, -sin 45°).
            Formulizer.RotationMatrix.Rotate(n, n.X, n.Y, n.Z, n.Rx, n.Ry, n.Rz, out x, out y, out z);
            AssertEquals(x.str(), 0.70711);
            AssertEquals(z.str(), -0.70711);

            n.Rx.Value = 0;
            n.Ry.Value = -45;
            n.Rz.Value = 0;
            Formulizer.RotationMatrix.Rotate(n, n.X, n.Y, n.Z, n.Rx, n.Ry, n.Rz, out x, out y, out z);
            AssertEquals(x.str(), 0.70711);
            AssertEquals(y.str(), 0);
            AssertEquals(z.str(), 0.70711);

            n.X.Value = 1;
            n.Y.Value = 0;
            n.Z.Value = 0;
            n.Rx.Value = 0;
            n.Ry.Value = 0;
            n.Rz.Value = 45;
            Formulizer.RotationMatrix.Rotate(n, n.X, n.Y, n.Z, n.Rx, n.Ry, n.Rz, out x, out y, out z);
            AssertEquals(x.str(), 0.70711);
            AssertEquals(y.str(), 0.70711);
            AssertEquals(z.str(), 0);

            n.X.Value = 1;
            n.Y.Value = 0;
            n.Z.Value = 0;
            n.Rx.Value = 0;
            n.Ry.Value = 0;
            n.Rz.Value = -45;
            Formulizer.RotationMatrix.Rotate(n, n.X, n.Y, n.Z, n.Rx, n.Ry, n.Rz, out x, out y, out z);
            AssertEquals(x.str(), 0.70711);
            AssertEquals(y.str(), -0.70711);
            AssertEquals(z.str(), 0);

            n.X.Value = 0;
            n.Y.Value = -1;
            n.Z.Value = 0;
            n.Rx.Value = 45;
            n.Ry.Value = 0;
            n.Rz.Value = 0;
            // Rx=45 takes (0,-1,0) to (0, -0.70711, -0.70711); the Rx=-45 case below flips the
            // sign of z.
            Formulizer.RotationMatrix.Rotate(n, n.X, n.Y, n.Z, n.Rx, n.Ry, n.Rz, out x, out y, out z);
            AssertEquals(x.str(), 0);
            AssertEquals(y.str(), -0.70711);
            AssertEquals(z.str(), -0.70711);

            n.X.Value = 0;
            n.Y.Value = -1;
            n.Z.Value = 0;
            n.Rx.Value = -45;
            n.Ry.Value = 0;
            n.Rz.Value = 0;
            Formulizer.RotationMatrix.Rotate(n, n.X, n.Y, n.Z, n.Rx, n.Ry, n.Rz, out x, out y, out z);
            AssertEquals(x.str(), 0);
            AssertEquals(y.str(), -0.70711);
            AssertEquals(z.str(), 0.70711);

            n.X.Value = 1;
            n.Y.Value = 0;
            n.Z.Value = 1;
            n.Rx.Value = 90;
            n.Ry.Value = 0;
            n.Rz.Value = 0;
            // Rx=90 on (1,0,1) keeps x and turns z into -y, giving (1,-1,0).
            Formulizer.RotationMatrix.Rotate(n, n.X, n.Y, n.Z, n.Rx, n.Ry, n.Rz, out x, out y, out z);
            AssertEquals(x.str(), 1);
            AssertEquals(y.str(), -1);
            AssertEquals(z.str(), 0);

            n.X.Value = 1;
            n.Y.Value = -1;
            n.Z.Value = 0;
            n.Rx.Value = 0;
            n.Ry.Value = -90;
            n.Rz.Value = -90;
            // The expected (-1,0,1) matches applying Ry=-90 first, which gives (0,-1,1), and then
            // Rz=-90.
            Formulizer.RotationMatrix.Rotate(n, n.X, n.Y, n.Z, n.Rx, n.Ry, n.Rz, out x, out y, out z);
            AssertEquals(x.str(), -1);
            AssertEquals(y.str(), 0);
            AssertEquals(z.str(), 1);

            return true;
        }

        /// <summary>
        /// A non-null Global.Params is taken as already created, so repeated calls do not recreate
        /// the store.
        /// </summary>
        static void InitGlobal()
        {
            if (Global.Params != null)
                return;
            Global.Create();
        }

        /// <summary>
        /// Set by Run and read by Msg; null sends messages to a message box.
        /// </summary>
        private static string outFile = null;

        /// <summary>
        /// The first exception ends the run, and its message is the only report; otherwise the
        /// success line is reported.
        /// </summary>
        public static void Run(string _outFile = null)
        {
            outFile = _outFile;
            try
            {
                TestMBR();
                TestMBR1(1000);
                Msg("All tests OK!");
            }
            catch (Exception ex)
            {
                Msg(ex.Message);
            }
        }

        /// <summary>
        /// Fixed precision model with scale 1/Compare.EPS, shared by the point-cloud builder and
        /// TestMBR1's rectangles.
        /// </summary>
        static GeometryFactory factory = new GeometryFactory(new PrecisionModel(1 / Compare.EPS));
        //do not sort or order originally based on angular rotation
        static List<CPoint2D> PreparePolygonPointCloud(double w, double h, double tx, double ty, double angleDeg, int numInteriorPoints, out Polygon poly)
        {
            // Half extents put the rectangle's centre at the origin, so rotation turns it about
            // its own centre before translation moves it.
            double hw = w / 2.0;
            double hh = h / 2.0;
            //unrotated
            poly = factory.CreatePolygon(new Coordinate[] { new Coordinate(-hw, hh), new Coordinate(hw, hh), new Coordinate(hw, -hh), new Coordinate(-hw, -hh), new Coordinate(-hw, hh) });
            //rotated
            AffineTransformation rot = AffineTransformation.RotationInstance(MtConvert.DegToRad(angleDeg));
            // Rotation comes first and translation after; the reverse order would swing the
            // rectangle around the origin.
            poly = rot.Transform(poly) as Polygon;
            //translated
            AffineTransformation move = AffineTransformation.TranslationInstance(tx, ty);
            poly = move.Transform(poly) as Polygon;
            List<CPoint2D> c = new List<CPoint2D>();
            // Random points are drawn inside the rotated, translated polygon, so none lies outside
            // the rectangle.
            if (numInteriorPoints > 0)
            {
                RandomPointsBuilder rnd = new RandomPointsBuilder(factory);
                rnd.SetExtent(poly);
                rnd.NumPoints = numInteriorPoints;
                Geometry g = rnd.GetGeometry();
                for (int i = 0; i < g.NumGeometries; ++i)
                    c.Add(g.GetGeometryN(i).Coordinate.ToPoint2D());
            }
            // All ring coordinates are appended after the interior points, including the closing
            // repeat of the first corner, so the cloud always contains the four corners.
            for (int i = 0; i < poly.Coordinates.Length; ++i)
                c.Add(poly.Coordinates[i].ToPoint2D());
            return c;
        }

        /// <summary>
        /// For random rectangles filled with random points, the minimum bounding rectangle of the
        /// cloud must be the rectangle itself, since every point lies inside it and its corners are
        /// present.
        /// </summary>
        private static void TestMBR1(int numRuns)
        {
            // Unseeded, so each run tests different cases.
            Random r = new Random();
            for (int i = 0; i < numRuns; ++i)
            {
                //widths
                double w = 100.0 + r.NextDouble() * 1000.0;
                //heights
                double h = 100.0 + r.NextDouble() * 1000.0;
                //global x translation
                double tx = -500.0 + r.NextDouble() * 1000.0;
                // ty, like tx, lies in [-500, 500); widths and heights lie in [100, 1100) and the
                // angle in [0, 360).
                double ty = -500.0 + r.NextDouble() * 1000.0;
                //angle
                double a = r.NextDouble() * 360.0;
                //interior points
                int pntNum = r.Next() % 1000;
                // The cloud holds 0 to 999 random interior points plus the five ring coordinates.
                Polygon polyOrig;
                List<CPoint2D> c = PreparePolygonPointCloud(w, h, tx, ty, a, pntNum, out polyOrig);
                MinimumBoundingRectangle.Polygon2d poly2d = MinimumBoundingRectangle.Calculate(c.ToArray());
                CPoint2D[] tp2 = poly2d.Points.ToArray();
                List<Coordinate> cc = tp2.Select(p => p.ToCoordinate()).ToList();
                // The closing copy of the first corner makes the ring valid for CreatePolygon.
                cc.Add(tp2[0].ToCoordinate());
                Polygon polyNew = factory.CreatePolygon(cc.ToArray());
                // Normalized fixes the ring's start and orientation, so the WKT strings match
                // whichever corner the algorithm starts from.
                AssertEqualsNoEval(polyOrig.Normalized().ToString(), polyNew.Normalized().ToString());
            }
        }

        /// <summary>
        /// A thin rotated rectangle given as WKT is bounded three ways: with OPTIMIZE_MBR off, with
        /// it on, and through Calculate. The two later results must match the first.
        /// </summary>
        private static void TestMBR()
        {
            string wkt = "POLYGON ((3059.84112 15.58846, 3466.73996 -234.41154, 3458.28273 -250, 3051.38389 0, 3059.84112 15.58846))";
            WKTReader rdr = new WKTReader();
            Geometry g1 = rdr.Read(wkt);
            MinimumBoundingRectangle.OPTIMIZE_MBR = false;
            CPoint2D[] tp = MinimumBoundingRectangle.GetMinimumBoundingRectangle(g1.Coordinates);
            List<Coordinate> tp1 = tp.Select(p => p.ToCoordinate()).ToList();
            tp1.Add(tp[0].ToCoordinate());
            // Local factory with the same precision model as the static one.
            GeometryFactory factory = new GeometryFactory(new PrecisionModel(1 / Compare.EPS));
            Polygon poly1 = factory.CreatePolygon(tp1.ToArray());

            // The flag is left on after this test.
            MinimumBoundingRectangle.OPTIMIZE_MBR = true;
            tp = MinimumBoundingRectangle.GetMinimumBoundingRectangle(g1.Coordinates);
            tp1 = tp.Select(p => p.ToCoordinate()).ToList();
            tp1.Add(tp[0].ToCoordinate());
            Polygon poly2 = factory.CreatePolygon(tp1.ToArray());
            AssertEqualsNoEval(poly1.Normalized().ToString(), poly2.Normalized().ToString());

            MinimumBoundingRectangle.Polygon2d p2d = MinimumBoundingRectangle.Calculate(g1.Coordinates.Select(c => c.ToPoint2D()).ToArray());

            tp = p2d.Points.ToArray();
            tp1 = tp.Select(p => p.ToCoordinate()).ToList();
            tp1.Add(tp[0].ToCoordinate());
            Polygon poly3 = factory.CreatePolygon(tp1.ToArray());
            AssertEqualsNoEval(poly1.Normalized().ToString(), poly3.Normalized().ToString());
        }

        /// <summary>
        /// The second TestMBR call runs outside Run's try, so a failure there escapes Main instead
        /// of being reported through Msg.
        /// </summary>
        static void Main(string[] args)
        {
            Run();
            TestMBR();
        }
    }
}
