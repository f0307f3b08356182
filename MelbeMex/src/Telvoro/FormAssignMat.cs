using System.ComponentModel;
using System.Drawing.Design;
using MegaRAY;
using MelbeMex;
using VelraLin.LanguageSupport;

namespace Telvoro
{
    /// <summary>
    /// Dialog of the material assignment: the render material (MRmat, full catalogue name) that
    /// the selected room parts get.
    /// </summary>
    public class FormAssignMat : TelvoroValueForm
    {
        private readonly Selection selection = new Selection();

        public FormAssignMat()
        {
            Name = "FormAssignMat";
            Text = LangSupp.MTpro.LoadString("FormAssignMat", "Material");
            selection.MRcatalog = Global.MrCatalogGlobal;
            SetTarget(selection);
        }

        /// <summary>
        /// The chosen material, or empty.
        /// </summary>
        public string MRmat
        {
            get { return selection.Material ?? ""; }
        }

        /// <summary>
        /// The grid's object: the material, chosen from the render catalogue.
        /// </summary>
        private class Selection : IMegaRayCatalog
        {
            [Browsable(false)]
            public MRcatalogs MRcatalog { get; set; }

            [DisplayNameEx("Material"), Editor(typeof(MegaRayEditor), typeof(UITypeEditor))]
            public string Material { get; set; }
        }
    }
}
