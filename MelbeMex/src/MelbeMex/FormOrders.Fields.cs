using System.Data;
using Obdevan;

namespace MelbeMex
{
    /// <summary>
    /// State of the order screen that its pieces share.
    /// </summary>
    public partial class FormOrders
    {
        /// <summary>
        /// Work orders and order confirmations of the Obdevan module; created in the constructor.
        /// </summary>
        private ObdevanOrders obdevanOrders;

        /// <summary>
        /// Set for users who may only look: no lookups, no saving.
        /// </summary>
        private bool readOnlyPermission;

        // Value/Text tables of the grids' and boxes' drop-down lists
        private DataTable data1 = new DataTable();
        private DataTable data2 = new DataTable();
        private DataTable data3 = new DataTable();
        private DataTable dataPostprocesor = new DataTable();
        private DataTable dataOP_UNIT = new DataTable();

        /// <summary>
        /// Which set of orders the list holds.
        /// </summary>
        private FilterType _FilterType;
        private int type3Filter;

        /// <summary>
        /// The element action waiting for the CAD host (distance pick, entity, info ...).
        /// </summary>
        internal ElementListActions CurrentAction;
        private int MegaCadRowIndex = -1;
        internal double MegacadDistance = -1;
        internal ushort MegacadIID;
        private string getDistancePropertyName;

        /// <summary>
        /// Which element picture box last took the focus.
        /// </summary>
        private SelectElPicFile selectElPicFile;

        // Set when a grid holds a material key that does not exist
        private bool ErrorOPM_MAT_KEY;
        private bool ErrorOEEM_MAT_KEY;
        private bool ErrorOM_MAT_KEY;

        private bool showActivitiesGrids;
        private bool orElementExtraMatChange;
        private bool changedElementData;
        private bool save;

        /// <summary>
        /// Touch screen mode shows the optimizer's nudge buttons.
        /// </summary>
        private bool touchScreen;

        /// <summary>
        /// Moves to the order at position pos of the list (the lookup's selection).
        /// </summary>
        public void SetCurrentPosition(int pos)
        {
            oRDERSBindingSource.Position = pos;
        }
    }
}
