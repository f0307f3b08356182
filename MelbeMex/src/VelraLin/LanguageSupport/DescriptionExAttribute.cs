using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace VelraLin.LanguageSupport {
    /// <summary>
    /// Provides an alternative to the Description attribute. 
    /// Retreive the description from the specified resource file instead from the property attribute.
    /// </summary>
    public class DescriptionExAttribute : DescriptionAttribute {
        /// <summary>
        /// Description attribute that loads the description from a resource file instead from the property itself.
        /// </summary>
        /// <param name="propertyName"> Defaults to property that this attribute applies to. You can override as needed .</param>
        public DescriptionExAttribute( [CallerMemberName] string propertyName = null )
            : base(GetMessageFromResource(propertyName + ".Description")) {
        }


        #region Private methods

        /// GetMessageFromResource
        private static string GetMessageFromResource(string resourceId) {
            // Every lookup failure (unknown prefix, missing key, null name) ends as an empty
            // description, never an exception in the attribute constructor.
            string res = "";
            try {
                // An id of the form "Prefix;Key" picks one of the four named resource sets; the
                // constructor always appends ".Description", so this form only arises when the
                // caller passes the prefix explicitly.
                string[] parts = resourceId.Split(';');
                if(parts.Length == 2) {
                    switch(parts[0]) {
                        case "MTpro":
                            res = LangSupp.MTpro.LoadString(parts[1]);
                          break;
                        case "Data":
                            res = LangSupp.Data.LoadString(parts[1]);
                          break;
                        case "Common":
                            res = LangSupp.Common.LoadString(parts[1]);
                          break;
                        case "TableFields":
                            res = LangSupp.TableFields.LoadString(parts[1]);
                          break;
                        // An unknown prefix leaves the description empty.
                        default:
                          break;
                    }
                } else {
                    // Any id without exactly one ';' goes to the dictionary; a missing key throws
                    // and is caught below.
                    res = LangSupp.Dic[resourceId];
                }
            } catch {
                res = "";
            }
            return res;
        }
        #endregion

    }
}
