/*
 * Defines a node type whose state is a fixed set of named ParFloat parameters, which Init
 * registers and the XmlIgnore accessor properties read back by name. Init runs from the default
 * and named constructors, while the copy constructor relies on base(other), and Clone goes through
 * that copy constructor. BuildText reads several of these parameters as flags to choose which
 * fields of an MTproBasicInfo become text lines, in a fixed order. The node reports a zero origin
 * and rotation, and its Eid is written to XML only when the root is not an Mtsx document.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using AlsaZo;
using VelraLin.LanguageSupport;
using System.Collections.Generic;

namespace ElvoRix.MTpro
{
    public class DimensionsNode : NodeObject, IEid
    {
        public UInt32 Eid { get; set; }

        /// <summary>
        /// XmlSerializer calls this method by naming convention, so Eid is serialized only while
        /// Root.IsMtsx is false; Root must therefore be set before the node is serialized.
        /// </summary>
        public bool ShouldSerializeEid()
        {
            return !Root.IsMtsx;
        }

        /// <summary>
        /// Each accessor looks its parameter up by string name on every call, so the name here has
        /// to match the name added in Init exactly. XmlIgnore keeps these wrappers out of the XML
        /// output.
        /// </summary>
        [XmlIgnore]
        public ParFloat Act { get { return Parameters.Get<ParFloat>("Act"); } }

        [XmlIgnore]
        public ParFloat OfD { get { return Parameters.Get<ParFloat>("OfD"); } }

        [XmlIgnore]
        public ParFloat FhD { get { return Parameters.Get<ParFloat>("FhD"); } }

        [XmlIgnore]
        public ParFloat OfT { get { return Parameters.Get<ParFloat>("OfT"); } }

        [XmlIgnore]
        public ParFloat FhT { get { return Parameters.Get<ParFloat>("FhT"); } }

        [XmlIgnore]
        public ParFloat DrW { get { return Parameters.Get<ParFloat>("DrW"); } }

        [XmlIgnore]
        public ParFloat DrD { get { return Parameters.Get<ParFloat>("DrD"); } }

        [XmlIgnore]
        public ParFloat DrH { get { return Parameters.Get<ParFloat>("DrH"); } }

        [XmlIgnore]
        public ParFloat DrN { get { return Parameters.Get<ParFloat>("DrN"); } }

        [XmlIgnore]
        public ParFloat DrDe { get { return Parameters.Get<ParFloat>("DrDe"); } }

        [XmlIgnore]
        public ParFloat DrArt { get { return Parameters.Get<ParFloat>("DrArt"); } }

        [XmlIgnore]
        public ParFloat DrQty { get { return Parameters.Get<ParFloat>("DrQty"); } }

        [XmlIgnore]
        public ParFloat DrQty1 { get { return Parameters.Get<ParFloat>("DrQty1"); } }

        [XmlIgnore]
        public ParFloat TxtFr { get { return Parameters.Get<ParFloat>("TxtFr"); } }

        public DimensionsNode()
        {
            Init();
        }

        public DimensionsNode(string name)
            : base(name)
        {
            Init();
        }

        /// <summary>
        /// This constructor skips Init and adds no parameters itself. The copy gets only what
        /// base(other) brings over, and Clone depends on that.
        /// </summary>
        public DimensionsNode(DimensionsNode other)
            : base(other)
        {
        }

        public override NodeObject Clone()
        {
            return new DimensionsNode(this);
        }

        public override int ImageIndex
        {
            get
            {
                return 24;
            }
        }

        /// <summary>
        /// A new zero vector is built on each call, so a caller that changes the returned vector
        /// does not affect later calls.
        /// </summary>
        public override CVector3D GetOrigin()
        {
            return new CVector3D(0, 0, 0);
        }
        
        public override CVector3D GetRotation()
        {
            return new CVector3D(0, 0, 0);
        }

        /// <summary>
        /// Adds all fourteen parameters that the accessor properties and BuildText expect. Each
        /// LoadString call pairs a resource key with a fallback text.
        /// </summary>
        private void Init()
        {

                // This five-argument form passes the shared DefBoolCaption text as an extra
                // caption ahead of the label. The parameters that BuildText reads through
                // ValueBool use this form, while OfD, FhD, OfT and FhT use the four-argument form
                // with a plain numeric default.
                Parameters.Add(new ParFloat(
               "Act",
               false,
               LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
               LangSupp.MTpro.LoadString("Act", "Aktivnost"),
               1));
            
             
                // The resource keys OfD2 and OfT3 differ from the parameter names, so the caption
                // lookup and the name used by Parameters.Get are independent of each other.
                Parameters.Add(new ParFloat(
                
              "OfD",
              true,
              LangSupp.MTpro.LoadString("OfD2", "Odmik kote od pozicije"),
              100));
            
             


                Parameters.Add(new ParFloat(
                
              "FhD",
              false,
              LangSupp.MTpro.LoadString("FhD", "Velikost pisave kotiranja"),
              35));
           

                Parameters.Add(new ParFloat(
              
              "OfT",
              true,
              LangSupp.MTpro.LoadString("OfT3", "Odmik imena od pozicije"),
              200));
            

 
                Parameters.Add(new ParFloat(
              
              "FhT",
              false,
              LangSupp.MTpro.LoadString("FhT", "Velikost pisave imena"),
              35));
           

        
                Parameters.Add(new ParFloat(
                
              "DrW",
              false,
              LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
              LangSupp.MTpro.LoadString("DrW", "Kota po širini"),
              1));
            

         
                Parameters.Add(new ParFloat(
               
              "DrD",
              false,
              LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
              LangSupp.MTpro.LoadString("DrD", "Kota po globini"),
              1));
            
              

                Parameters.Add(new ParFloat(
             
              "DrH",
              false,
              LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
              LangSupp.MTpro.LoadString("DrH", "Kota po višini"),
              1));
            
           

                Parameters.Add(new ParFloat(
                
              "DrN",
              false,
              LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
              LangSupp.MTpro.LoadString("DrN", "Ime pozicije"),
              1));
           

 
                Parameters.Add(new ParFloat(
            
              "DrDe",
              false,
              LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
              LangSupp.MTpro.LoadString("DrDe", "Opis pozicije"),
              1));
            
       

      
                Parameters.Add(new ParFloat(
              
              "DrArt",
              false,
              LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
              LangSupp.MTpro.LoadString("DrArt", "Šifra artikla"),
              1));
            
    
                Parameters.Add(new ParFloat(
              
              "DrQty",
              false,
              LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
              LangSupp.MTpro.LoadString("DrQty", "Količina"),
              1));
            

                // DrQty1 and TxtFr start at 0, while the other five-argument parameters start at
                // 1.
                Parameters.Add(new ParFloat(
              
              "DrQty1",
              false,
              LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
              LangSupp.MTpro.LoadString("DrQty1", "Napiši količina 1"),
              0));
            

                Parameters.Add(new ParFloat(
            
              "TxtFr",
              false,
              LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
              LangSupp.MTpro.LoadString("TxtFr", "Tekst v narisu"),
              0));
        }

        /// <summary>
        /// Spremeni MTproBasicInfo v List<string>
        /// </summary>
            public List<String> BuildText(MTproBasicInfo basicInfo)
        {
            // Lines are appended in a fixed order: position name, description, article, then
            // quantity. An entry that is skipped leaves no gap in the list.
            var list = new List<String>();

            // Only the DrN flag decides this line. Unlike Description and Artikel, PosName is not
            // checked for being empty before it is added.
            if (DrN.ValueBool)
            {
                list.Add(basicInfo.PosName);
            }

            if (!string.IsNullOrEmpty(basicInfo.Description) && DrDe.ValueBool)
            {
                list.Add(basicInfo.Description);
            }

            if (!String.IsNullOrEmpty(basicInfo.Artikel) && DrArt.ValueBool)
            {
                list.Add(basicInfo.Artikel);
            }

            // The quantity line needs DrQty to be on, and also either more than one item ordered
            // or DrQty1 on. For example, with QtyOrdered 3 and DrQty on, the loaded label is added
            // followed by " 3". With QtyOrdered 1, the line depends on DrQty1.
            if (basicInfo.QtyOrdered > 1 || DrQty1.ValueBool)
            {
                if (DrQty.ValueBool)
                {
                // String.Format places one space between the loaded label and the number.
                list.Add(String.Format("{0} {1}", LangSupp.MTpro.LoadString("Msg.Kol", "Kol.:"), basicInfo.QtyOrdered));
                }
            }
            
            return list;
        }
    }
}
