using System.Collections.Generic;
using System.Windows.Forms;
using MelbeMex;
using MelbeMex;
using System.ServiceModel;

namespace MTpro
{
    /// <summary>
    /// Данные и методы формы NumberingDialogWorkView.
    /// </summary>
    public class FormWorkViewFuncData
    {
        #region Данные формы.

        #region Свойства.

        /// <summary>
        /// Список выбранных элементов для нумерации.
        /// </summary>
        public List<MelbeMex.ElementTypes> NumberingSelectedElementTypes { get; set; }

        #endregion Свойства.

        #region Конструкторы.

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public FormWorkViewFuncData()
        {
            // Starts with an empty list, so callers can add picked types without a null check.
            NumberingSelectedElementTypes = new List<MelbeMex.ElementTypes>();
        }

        /// <summary>
        /// Конструктор на основе списка выбранных типов элементов.
        /// </summary>
        /// <param name="selList">Список выбранных типов элементов.</param>
        public FormWorkViewFuncData(List<MelbeMex.ElementTypes> selList)
        {
            // Keeps the caller's list itself, not a copy, so later changes on either side are
            // shared; a null argument leaves the property null.
            NumberingSelectedElementTypes = selList;
        }

        #endregion Конструкторы.

        #endregion Данные формы.
    }
}
