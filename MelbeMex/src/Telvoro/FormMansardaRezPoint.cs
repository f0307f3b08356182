using VelraLin.LanguageSupport;

namespace Telvoro
{
    /// <summary>
    /// Dialog of one point of an attic cut plane: its offset and kind (along the wall or knee
    /// wall height). The caller picks the wall.
    /// </summary>
    public class FormMansardaRezPoint : TelvoroValueForm
    {
        public FormMansardaRezPoint()
        {
            Name = "FormMansardaRezPoint";
            Point = new MansardaRezPoint();
            SetTarget(Point, "Odmik");
        }

        public MansardaRezPoint Point { get; private set; }
    }
}
