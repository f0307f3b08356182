/*
 * Plain holder pairing a numeric id and an entity type with a name and an exclusive flag. It has
 * no logic, and every property simply reads or writes its backing field.
 */
using System.Runtime.CompilerServices;

#pragma warning disable CS0419, CS1587, CS1573

namespace AlsaZo
{
    public class CWSName
    {
        private uint m_id;
        private MegaType m_typ;
        private bool m_exclusive;
        private string m_name;

        public uint id
        {
            get => m_id;
            set => m_id = value;
        }

        public MegaType typ
        {
            get => m_typ;
            set => m_typ = value;
        }

        public bool exclusive
        {
            get => m_exclusive;
            set => m_exclusive = value;
        }

        public string name
        {
            get => m_name;
            set => m_name = value;
        }
    }
}
