/*
 * Builds a three-level tree of makers, models and drives from Global.DrivesData and lets the user
 * pick one drive. Only drive nodes carry a DriveData in Tag, so SelectedDriveData is null and OK
 * stays disabled while a maker or model node is selected.
 */
using System.Windows.Forms;
using ElvoRix.MTpro;
using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// Choice of a drawer drive from the drives catalogue (maker, model, drive).
    /// </summary>
    public class FormDrivesData : FormPlain
    {
        public DriveData SelectedDriveData { get; private set; }

        private TreeView tree;

        public FormDrivesData() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Drives", "Vodila"))
        {
            tree = AddWide(new TreeView { Width = 360, Height = 360 });
            // With no catalogue the tree is empty and OK can never be enabled.
            if (Global.DrivesData != null)
                foreach (DriveManufacturer man in Global.DrivesData)
                {
                    TreeNode nMan = tree.Nodes.Add(man.Name);
                    foreach (DriveModel model in man.Items)
                    {
                        TreeNode nModel = nMan.Nodes.Add(model.Name);
                        foreach (DriveData data in model.Items)
                            nModel.Nodes.Add(new TreeNode(data.Name) { Tag = data });
                    }
                }
            tree.AfterSelect += (s, e) =>
            {
                SelectedDriveData = e.Node.Tag as DriveData;
                btnOK.Enabled = SelectedDriveData != null;
            };
            // OK starts disabled because nothing is selected when the form opens.
            btnOK.Enabled = false;
            AddButtons();
        }
    }
}
