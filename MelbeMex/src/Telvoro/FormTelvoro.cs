using VelraLin.LanguageSupport;

namespace Telvoro
{
    /// <summary>
    /// Dialog of a room (new or edited) or of partition walls: height, wall and ceiling
    /// thickness, the rectangle's size, colours and materials.
    /// </summary>
    public class FormTelvoro : TelvoroValueForm
    {
        public FormTelvoro(Room room) : this(room, false)
        {
        }

        public FormTelvoro(Room room, bool edit)
        {
            Name = "FormTelvoro";
            Text = room.SubWallMode
                ? LangSupp.MTpro.LoadString("FormTelvoro.SubWall", "Predelna stena")
                : LangSupp.MTpro.LoadString("FormTelvoro", "Prostor");
            if (room.SubWallMode)
                SetTarget(room, "DebTelvoro");
            else
                SetTarget(room, "Visina", "DebTelvoro", "DebStropa", "Dolzina", "Sirina");
        }
    }
}
