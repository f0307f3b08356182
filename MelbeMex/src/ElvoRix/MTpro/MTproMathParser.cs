/*
 * Evaluates parameter formulas for a node by extending a base expression parser with
 * drawing-specific functions, boolean and comparison operators, and the variables True, False and
 * X. Parse rewrites two-character comparisons into single-character operator tokens. It then hands
 * the expression to the base parser, or, for ParPpt parameters, to handlePpt, which evaluates a
 * list of points and fills Ppt. Text values travel between functions as numbers through the
 * StringParamExtractor's EncodeToken and ResolveToken. Static state is shared by every instance:
 * onceRef makes junction work run once per cut pair, while messages and ShowMessages control IF
 * warnings, and Sandbox resets the first and scopes the second.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using AlsaZo;
using MelbeMex;
using VelraLin.LanguageSupport;
using VelraLin;
using ElvoRix.SelroDor;


namespace ElvoRix.MTpro
{
    #region MathParser
    /// <summary>
    /// Token delimited class that parses an input string into a mathematical output
    /// </summary>
    internal class MTproMathParser : MathParser
    {
        /// <summary>
        /// Starts true in the constructor. Only IFELSE changes it: it becomes false when no
        /// condition matched and no default value was given.
        /// </summary>
        public bool CanValueBeSet { get; set; }
        /// <summary>
        /// Set by handlePpt to the evaluated points, formatted as "x;y;z" groups joined by '@'.
        /// </summary>
        public string Ppt { get; set; }
        /// <summary>
        /// The parameter whose formula is being parsed. Parse reads it for the X variable and to
        /// choose the PPT path, and junction returns its current value.
        /// </summary>
        private Parameter parameter;


        #region Function loading methods

        /// <summary>
        /// Does something once, subsequent same calls are ignored, ignorance trackeded by given keys
        /// </summary>
        private void Once(OnceDelegate once, params string[] keys)
        {
            // If any one of the keys was seen before, nothing runs. Otherwise all keys are
            // recorded first and the work runs once.
            foreach (string key in keys)
            {
                if (onceRef.Contains(key))
                    return;
            }
            onceRef.AddRange(keys);
            once();
        }

        /// <summary>
        /// Static, so keys persist across every parser instance until Sandbox clears them.
        /// </summary>
        private static List<string> onceRef = new List<string>();
        private delegate void OnceDelegate();
        #endregion

        #region Constructors and Initialization

        /// <summary>
        /// When null, IF warnings are not deduplicated. Sandbox can install a fresh list so that
        /// each distinct message shows only once inside it.
        /// </summary>
        private static List<string> messages = null;

        /// <summary>
        /// Optionally filter ShowMessages,...
        /// </summary>
        public delegate void SandboxDelegate();
        /// <summary>
        /// Runs sandbox with onceRef cleared and, if uniqueMessages is true, a new message list.
        /// Any exception is swallowed, and the previous message list is restored afterwards.
        /// </summary>
        public static void Sandbox(bool uniqueMessages, SandboxDelegate sandbox)
        {
            var oldMsgs = messages;
            if (uniqueMessages)
                messages = new List<string>();
            try
            {
                onceRef.Clear();
                sandbox();
            }
            catch
            {

            }
            finally
            {
                messages = oldMsgs;
            }
        }

        /// <summary>
        /// Global switch for the warning boxes of the four-argument IF; LastMessage is recorded
        /// either way.
        /// </summary>
        public static bool ShowMessages = true;
        public static string LastMessage = "";
        /// <summary>
        /// Initializes a new instance of the <see cref="MTproMathParser"/> class. 
        /// Sets all the defined functions for this parser along with the operator lists and 
        /// some classes defined variables.
        /// </summary>
        public MTproMathParser(NodeObject parent, Parameter parameter, MelbeMex.MTpro.StringParamExtractor paramExtractor = null)
            : base(true, true, true)
        {
            // Without an extractor, a fresh one is used, so string tokens are shared only among
            // the functions of this parser.
            if (paramExtractor == null)
                paramExtractor = new MelbeMex.MTpro.StringParamExtractor();
            this.parameter = parameter;
            CanValueBeSet = true;

            LocalFunctions.Add("EXPLODE", x =>
            {
                return 0;
            });
            LocalFunctions.Add("NEG", x =>
            {
                // Returns 1 when the argument equals zero according to Compare.IsEqual, and 0
                // otherwise, which acts as a logical not.
                return (Compare.IsEqual(Convert.ToDouble(x[0]), 0) ? 1 : 0);
            });
            LocalFunctions.Add("MAX", x =>
            {
                return x.Max();
            });
            LocalFunctions.Add("MIN", x =>
            {
                return x.Min();
            });
            LocalFunctions.Add("ADD", x =>
            {
                // Returns only the first argument; NNGT below returns its negation.
                return x[0];
            });
            LocalFunctions.Add("NNGT", x =>
            {
                return -(x[0]);
            });
            LocalFunctions.Add("GetSegmentValue", input =>
            {
                // Looks up the named value of this node in its nearest MultiSegmentNode ancestor.
                String variableName = paramExtractor.ResolveToken(input[0]);
                MultiSegmentNode parentNode =  parent.GetParent<MultiSegmentNode>();
                double value = parentNode.GetSegmentValue(parent, variableName);
                return Convert.ToDecimal(value);
            });
            LocalFunctions.Add("junction", input =>
            {
                String type = paramExtractor.ResolveToken(input[0]);
                String otherName = paramExtractor.ResolveToken(input[1]);
                CutNode targetCutNode = parent as CutNode;
                // The other cut is found by a path relative to this node.
                CutNode otherCutNode = parent.GetRelPathNode(otherName) as CutNode;

                // The Once key joins both cut paths in ordinal order with '|', so evaluating the
                // formula from either cut gives the same key. For example, "a/c1" and "b/c2" both
                // give "a/c1|b/c2", and the miter is applied once per pair.
                Once(() =>
                {
                    var targetElem = targetCutNode.Parent as ElementNode;
                    var otherElem = otherCutNode.Parent as ElementNode;
                    switch (type)
                    {
                        case "miter":
                            global::MTpro.JunctionsFunc.HandleMiter(parent.Root.MTproMac, targetElem, otherElem, targetCutNode, otherCutNode);
                            break;
                    }

                }, string.CompareOrdinal(targetCutNode.FullPath, otherCutNode.FullPath) < 0
                    ? targetCutNode.FullPath + "|" + otherCutNode.FullPath
                    : otherCutNode.FullPath + "|" + targetCutNode.FullPath);

                // Returns the parameter's current float value, so the junction call leaves the
                // parameter value unchanged.
                return Convert.ToDecimal((parameter as ParFloat).Value);
            });
            LocalFunctions.Add("euler", input =>
            {
                // Arguments 0 to 8 are the three axis vectors of a frame; arguments 9 to 14 are
                // the old and new angles whose differences rotate it about X, Y and Z.
                CVector3D mainAxis = new CVector3D(Convert.ToDouble(input[0]), Convert.ToDouble(input[1]), Convert.ToDouble(input[2]));
                CVector3D yAxis = new CVector3D(Convert.ToDouble(input[3]), Convert.ToDouble(input[4]), Convert.ToDouble(input[5]));
                CVector3D zAxis = new CVector3D(Convert.ToDouble(input[6]), Convert.ToDouble(input[7]), Convert.ToDouble(input[8]));
                double beta = Convert.ToDouble(input[9]), alpha = Convert.ToDouble(input[10]), gamma = Convert.ToDouble(input[11]);
                double betaP = Convert.ToDouble(input[12]), alphaP = Convert.ToDouble(input[13]), gammaP = Convert.ToDouble(input[14]);
                CMat44 rotMat = new CMat44();
                rotMat.RotateAxisX(MtConvert.DegToRad(betaP - beta));
                rotMat.RotateAxisY(MtConvert.DegToRad(alphaP - alpha));
                rotMat.RotateAxisZ(MtConvert.DegToRad(gammaP - gamma));
                CMat44 mat = new CMat44();
                mat.VectorX = mainAxis;
                mat.VectorY = yAxis;
                mat.VectorZ = zAxis;
                mat *= rotMat;
                String type = paramExtractor.ResolveToken(input[15]);;
                double angle = 0;
                // The first letter of the resolved token in argument 15 picks the Euler angle to
                // return; any other letter returns 0.
                switch (type[0])
                {
                    case 'X':
                        angle = mat.GetEulerX();
                        break;
                    case 'Y':
                        angle = mat.GetEulerY();
                        break;
                    case 'Z':
                        angle = mat.GetEulerZ();
                        break;
                }
                return Convert.ToDecimal(MtConvert.RadToDeg(angle));

            });
            LocalFunctions.Add("VAL", input =>
            {
                double drivLen = Convert.ToDouble(input[0]);
                int adjustLevel = 0;
                // The drive length is snapped to the hole Ids of the material named in the node's
                // MatV parameter. An empty code, an unknown material or a material without
                // positive Ids returns the input unchanged.
                String code = parent.Parameters["MatV"].StringValue.Trim();

                if (string.IsNullOrEmpty(code))
                    return (decimal)drivLen;

                double availDriveLen = 0;
                int index = 0;
                code = MATERIALSUBST.CheckSubstituteMaterial(code);
                Material mat = Material.Create(code, null, null, new decimal(0));
                if (string.IsNullOrEmpty(mat.Desc))
                {
                    MessageBox.Show("Material " + code + " does not exist!");
                    return (decimal)drivLen;
                }

                List<Hole> holes = mat.HoleData1.Where(len => len.Id > 0).ToList();
                if (holes.Count == 0)
                    return (decimal)drivLen;

                if (input.Length > 1)
                {
                    adjustLevel = Convert.ToInt32(input[1]);
                }

                bool found = false;
                // Walks the holes in list order and stops at the first Id longer than drivLen,
                // keeping the last Id that still fits. With Ids 500, 1000, 1500 and an input of
                // 1200, index is 1, which gives 1000.
                for(int i=0; i < holes.Count; i++)
                {
                    if (drivLen >= holes[i].Id)
                    {
                        index = i;
                        found = true;
                        continue;
                    }
                    break;
                }

                // When even the first Id is longer, a warning is shown and index stays 0, so the
                // first Id is used.
                if (found == false)
                {
                    MessageBox.Show(
                        VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.NoAvailableDriveLen", "Razpoložljive dolžine vodila ni mogoče najti.") + "\n" +
                        VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.ShortestAvailableLen", "Najkrajša razpoložljiva je") + " " + holes[0].Id +
                        VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.GivenLen", ", podana vrednost pa je") + " " + drivLen + ".");
                }
                // The optional second argument moves the result up or down in the list; it is
                // clamped at both ends.
                index += adjustLevel;

                // For example, with index 1 of three holes, an adjustment of +5 is clamped to the
                // last hole, 1500, and -3 to the first, 500.
                if (index < 0) index = 0;
                if (index >= holes.Count) index = holes.Count - 1;
                availDriveLen = holes[index].Id;

                return (decimal)availDriveLen;
            });
            LocalFunctions.Add("IFELSE", input =>
            {
                // Arguments are condition/value pairs, and an odd count adds a trailing default.
                // IFELSE(0;5;1;7) gives 7, IFELSE(0;5;9) gives 9, and IFELSE(0;5) gives 0 and sets
                // CanValueBeSet to false.
                bool canSet = input.Length % 2 == 1;
                for (int i = 0; i < input.Length - 1; i+=2)
                {
                    if (Convert.ToBoolean(input[i]))
                        return input[i+1];
                }
                CanValueBeSet = canSet;
                if (!canSet)
                    return 0;
                return input[input.Length -1];
            });
            LocalFunctions.Add("IF", input =>
            {
                // With three arguments, IF is a plain choice. A fourth argument names a warning
                // that is raised when the condition is false, and the false value is still
                // returned.
                var noMessage = input.Length == 4;

                if (!noMessage)
                    if (Convert.ToBoolean(input[0]))
                        return input[1];
                    else
                        return input[2];

                if (Convert.ToBoolean(input[0]))
                    return input[1];

                String messageKey = paramExtractor.ResolveToken(input[3]);

                // A message of the form "LangSupp:key" is replaced by the translated text for key.
                if (messageKey != null && messageKey.Trim().StartsWith("LangSupp:"))
                {
                    var key = messageKey.Trim().Replace("LangSupp:", "");
                    messageKey = LangSupp.MTpro.LoadString(key, "Missing translation for key " + key);
                }

                LastMessage = messageKey;
                if (ShowMessages)
                {
                    if (messages != null)
                    {
                        // Inside a Sandbox with unique messages, a message already shown is
                        // skipped.
                        if (messages.Contains(messageKey))
                            return input[2];
                        messages.Add(messageKey);
                    }
                    MessageBox.Show(messageKey, LangSupp.Data.LoadString("Msg.WarningMessage", "Opozorilo"));
                }

                return input[2];
            });

            LocalFunctions.Add("GetMatData", input =>
            {
                // Anything other than two arguments returns the encoded empty string.
                if (input.Length != 2)
                    return (decimal)paramExtractor.EncodeToken("");
                
                String matCode = paramExtractor.ResolveToken(input[0]);
                String fieldName = paramExtractor.ResolveToken(input[1]);

                // An argument that does not resolve to a string token is used as its numeric text.
                if (matCode == null)
                    matCode = Convert.ToString(input[0]);
                if (fieldName == null)
                    fieldName = Convert.ToString(input[1]);
                var read = Material.ReadString(matCode, fieldName, "");
                var originalRead = read;
                // A decimal comma is turned into a dot before an invariant-culture parse, so
                // "12,5" returns 12.5. Text that does not parse is returned unaltered as an
                // encoded string token.
                if(read != null)
                    read = read.Replace(',', '.');
                decimal parsedOut;
                if (decimal.TryParse(read, NumberStyles.Number, CultureInfo.InvariantCulture, out parsedOut))
                    return (decimal)parsedOut;
                read = originalRead;
                
                return (decimal)paramExtractor.EncodeToken(read);
            });

            LocalFunctions.Add("GetElemData", input =>
            {
                if (input.Length != 2)
                    return (decimal)paramExtractor.EncodeToken("");
                String matCode = paramExtractor.ResolveToken(input[0]);
                String fieldName = paramExtractor.ResolveToken(input[1]);
                if (matCode == null)
                    matCode = Convert.ToString(input[0]);
                if (fieldName == null)
                    fieldName = Convert.ToString(input[1]);
                // Same as GetMatData, but it reads from element data instead of material data.
                var read = Element.ReadString(matCode, fieldName, "");
                var originalRead = read;
                if (read != null)
                    read = read.Replace(',', '.');
                decimal parsedOut;
                if (decimal.TryParse(read, NumberStyles.Number, CultureInfo.InvariantCulture, out parsedOut))
                    return (decimal)parsedOut;
                read = originalRead;
                return (decimal)paramExtractor.EncodeToken(read);
            });
            LocalFunctions.Add("STRCAT", input =>
            {
                StringBuilder strBldr = new StringBuilder();
                // Each argument is taken as its string token if it has one, or else as its numeric
                // text; the joined text is returned as a new token.
                foreach (var value in input)
                {
                    String strVal = paramExtractor.ResolveToken(value);
                    if (strVal == null)
                        strVal = Convert.ToString(value);
                    strBldr.Append(strVal);
                }
                return (decimal)paramExtractor.EncodeToken(strBldr.ToString());
            });
            
            LocalFunctions.Add("STRDBG", input =>
            {
                String strVal = paramExtractor.ResolveToken(input[0]);
                return (decimal)paramExtractor.EncodeToken(strVal);
            });

            LocalFunctions.Add("PPT", input =>
            {
                // Stores point number input[0] as three doubles. It needs pptValuesTemp to have
                // been allocated by handlePpt, and it returns 0.
                pptValuesTemp[Convert.ToInt32(input[0])] = new double[] { (double)input[1], (double)input[2], (double)input[3] };

                return 0;
            });
            
            LocalFunctions.Add("r", input =>
            {
                 // Uses the points at index-1 and index; an index outside the table reads as the
                 // origin, through ppt. The arc is taken counter-clockwise, as in the other callers.
                 return Convert.ToDecimal(Utils2.RadiusToHeight(ppt(Convert.ToInt32(input[0]) - 1), ppt(Convert.ToInt32(input[0])), (double)input[1], false, false));
            });

            LocalFunctions.Add("R", input =>
            {
                // Works like r; only the fourth argument passed to RadiusToHeight differs.
                return Convert.ToDecimal(Utils2.RadiusToHeight(ppt(Convert.ToInt32(input[0]) - 1), ppt(Convert.ToInt32(input[0])), (double)input[1], true, false));
            });

            LocalFunctions.Add("FRRAD", input =>
            {
                return Convert.ToDecimal(this.frontRadius((double)input[0], (double)input[1], (double)input[2], (double)input[3], (double)input[4], (double)input[5], (double)input[6]));
            });

            OperatorList.Add("AND"); OperatorAction.Add("AND", (numberA, numberB) => Convert.ToDecimal(Convert.ToBoolean(numberA) && Convert.ToBoolean(numberB)));
            OperatorList.Add("and"); OperatorAction.Add("and", (numberA, numberB) => Convert.ToDecimal(Convert.ToBoolean(numberA) && Convert.ToBoolean(numberB)));
            OperatorList.Add("OR"); OperatorAction.Add("OR", (numberA, numberB) => Convert.ToDecimal(Convert.ToBoolean(numberA) || Convert.ToBoolean(numberB)));
            OperatorList.Add("or"); OperatorAction.Add("or", (numberA, numberB) => Convert.ToDecimal(Convert.ToBoolean(numberA) || Convert.ToBoolean(numberB)));
            // These three operators stand for >=, <= and <>, which Parse rewrites into these
            // single characters before evaluation.
            OperatorList.Add("¤"); OperatorAction.Add("¤", (numberA, numberB) => (numberA >= numberB ? 1 : 0));
            OperatorList.Add("×"); OperatorAction.Add("×", (numberA, numberB) => (numberA <= numberB ? 1 : 0));
            OperatorList.Add("#"); OperatorAction.Add("#", (numberA, numberB) => (numberA != numberB ? 1 : 0));
            LocalVariables.Add("True", 1);
            LocalVariables.Add("False", 0);
        }
        #endregion

        /// <summary>
        /// One slot per '@'-separated point in a PPT expression, each holding three values; it is
        /// filled by the PPT function and read through ppt.
        /// </summary>
        private double[][] pptValuesTemp;

        /// <summary>
        /// Parses the string as a mathematical expression into a digit (decimal).
        /// </summary>
        /// <param name="mathExpression">The math expression to parse.</param>
        /// <returns>Calculated value from expression as decimal.</returns>
        public override decimal Parse(string mathExpression)
        {
            // Decimal commas become dots, which works because function arguments are separated by
            // ';'.
            mathExpression = mathExpression.Replace(',', '.');
            try
            {
                // X holds the parameter's current value, or its default when no value is set. A
                // failure here, for example on non-numeric text, leaves X undefined and is
                // ignored.
                LocalVariables.Add("X", Convert.ToDecimal(parameter.Value == null ? parameter.DefaultValue : parameter.StringValue));
            }
            catch { }

            mathExpression = mathExpression.Replace(">=", "¤");
            mathExpression = mathExpression.Replace("<=", "×");
            mathExpression = mathExpression.Replace("<>", "#");
            // Equality is written as '==' or '=' in formulas; both reach the base parser as '='.
            mathExpression = mathExpression.Replace("==", "=");

            if (parameter is ParPpt)
            {
                return handlePpt(mathExpression);
            }
            else
                return base.Parse(mathExpression);

        }

        /// <summary>
        /// Splits on separator only outside brackets. "1; r(2;3); 4" gives "1", " r(2;3)" and " 4".
        /// A trailing empty piece is dropped, but a leading one is kept.
        /// </summary>
        String[] splitIgnoreInBrackets(String s, char separator)
        {
            List<String> output = new List<string>();
            String tmpBuilder = "";

            int depth = 0;

            foreach (char c in s.ToCharArray())
            {
                if (c == separator && depth == 0)
                {
                    output.Add(tmpBuilder);
                    tmpBuilder = "";
                    continue;
                }

                if (c == '(')
                    depth++;
                else if (c == ')')
                    depth--;

                tmpBuilder += c;
            }

            if (tmpBuilder.Count() > 0)
                output.Add(tmpBuilder);

            return output.ToArray();
        }

        private decimal handlePpt(string mathExpression)
        {
            int i = 0;

            //PPT is delimited by @, must parse different, one func at the time!
            //core: "PPT(1; 1340; ranR(4; 1; 10; D24 / 2; D24 / 2); 0)@PPT(2; 1340; 563; R(1) + r(1))@PPT(3; 1640; 563; 0)";

            if (mathExpression.StartsWith("(") && mathExpression.EndsWith(")"))
                mathExpression = mathExpression.Substring(1, mathExpression.Length - 2);

            // The split on '@' does not respect brackets, so each point is expected to be a
            // complete PPT(...) call.
            String[] mtFuncs = mathExpression.Split('@');
            pptValuesTemp = new double[mtFuncs.Length][];

            List<string> angleFuncs = new List<string>();

            foreach(String func in mtFuncs)
            {
                String[] args = splitIgnoreInBrackets(func, ';');
                String rangleTmp = null;
                // Any third argument containing "r(" or "R(" is put off until every point is
                // stored. The point's index goes in as the first argument of the first such call,
                // so "r(500)" on point 2 becomes "r(2; 500)", and meanwhile the third value is 0.
                if (args[2].ToLower().Contains("r("))
                {
                    rangleTmp = args[2];
                    rangleTmp = rangleTmp.Insert(args[2].ToLower().IndexOf("r(") + 2, Convert.ToString(i) + "; ");
                    args[2] = "0";
                }


                // Each point's first three arguments are stored at its index; any fourth argument
                // is ignored.
                String angleExec = "PPT(" + i++ + ";" + args[0] + ";" + args[1] + ";" + args[2] + ")";
                    
                base.Parse(angleExec);
                angleFuncs.Add(rangleTmp);
            }
            i = 0;
            foreach (String rangleTmp in angleFuncs)
            {
                if (rangleTmp == null)
                {
                    i++;
                    continue;
                }
                // Second pass: the put-off expression can now read this point and the one before
                // it, and its result replaces the third value.
                decimal angle = base.Parse(rangleTmp);
                pptValuesTemp[i++][2] = Convert.ToDouble(angle);
            }

            Ppt = "";
            foreach (double[] values in pptValuesTemp)
            {
                if (Ppt.Length > 0)
                    Ppt += "@";
                // Each value is formatted with MtConvert.FormatUni to nine places. Values within a
                // point are joined by ';' and points are joined by '@'; the method itself returns
                // 0.
                Ppt += MtConvert.FormatUni(values[0],9) + ";" + MtConvert.FormatUni(values[1],9) + ";" + MtConvert.FormatUni(values[2],9);
            }

            return 0;
        }

        double frontRadius(double x1, double y1, double x2, double y2, double h, double a, double b)
        {
            // e is the horizontal span and h the height. The result equals m1 / (2 sin g1), where
            // m1 is the distance from (x1, y1) to (x1 + e/4, y1 + h/2). For example, x1 = 0, x2 =
            // 400 and h = 200 give m1 = 141.42 and g1 = 45°, so the result is 100.
            double e = Math.Abs(x2 - x1);

            double ax = x1;
            double ay = y1 + h / 2.0;
            double w = ax + e / 4.0;

            double m1x = Math.Abs(w - x1);
            double m1y = Math.Abs(ay - y1);
            double m1 = Math.Sqrt(m1x * m1x + m1y * m1y);

            if (m1 != 0)
                m1x = m1x / m1;

            double g1 = Math.Acos(m1x);

            // g1 is zero when h is zero, and then 0 is returned instead of the division.
            if (g1 == 0)
                return 0;

            double h1 = 2.0 * g1;

            double g2 = (Math.PI / 2.0 - g1);
            double l1 = m1 * Math.Sin(g2) / Math.Sin(h1);

            return l1;
        }


        /// <summary>
        /// Needs pptValuesTemp to be set by handlePpt first. An index outside the table gives a new
        /// origin point, so the stored points are never changed through it.
        /// </summary>
        private double[] ppt(int i)
        {
            if (i >= 0 && i < pptValuesTemp.Length)
                return pptValuesTemp[i];
            return new double[] { 0, 0, 0 };
        }
    }
    #endregion
}
