/*
 * Declares an interface that carries a settable Windows Forms Form, and the IzreziTypes
 * enumeration, numbered 0 to 7.
 */
using System.Windows.Forms;

namespace Telvoro
{
    public interface IPaintValueForm
    {
        Form Form { get; set; }
    }

    public enum IzreziTypes
    {
        Vrata = 0,
        Okno = 1,
        Elektro = 2,
        Voda = 3,
        Radiator = 4,
        Obloga = 5,
        Dimnik = 6,
        StresnoOkno = 7
    }
}
