using System.Windows.Forms;


using System.ServiceModel;
using VelraLin.LanguageSupport;

using System.Xml.Serialization;
using AlsaZo;

namespace MelbeMex
{
    #region Enumerations

    /// <summary>
    /// How a working plane may move. The stored values 0 to 3 are fixed; renumbering them would
    /// change the meaning of saved data.
    /// </summary>
    public enum LockType
    {
        /// <summary>
        /// Рабочая плоскость может двигаться во все стороны
        /// </summary>
        [DescriptionEx("Data;LockTypeUniversal")]
        Universal = 0,
        /// <summary>
        /// Рабочая плоскость может двигаться только относительно левого края
        /// </summary>
        [DescriptionEx("Data;LockTypeLeft")]
        Left = 1,
        /// <summary>
        /// Рабоачя плоскость может двигаться только относительно правого края
        /// </summary>
        [DescriptionEx("Data;LockTypeRight")]
        Right = 2,
        /// <summary>
        /// Рабочая плоскость может двигаться и поворачиватсья только на призмах
        /// </summary>
        [DescriptionEx("Data;LockTypePredal")]
        Predal = 3
    }
    #endregion
}
