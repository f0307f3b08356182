/*
 * Holds one default object per cut type, which is saved to and loaded from an XML file; GetObject
 * picks the entry by type number.
 */
using System;
using ElvoRix;
using VelraLin;
using VelraLin.LanguageSupport;

namespace Telvoro {
    public class IzrezTemplate {
        public IzrezVrata vrata { get; set; }
        public IzrezOkno okno { get; set; }
        public IzrezElektro elektro { get; set; }
        public IzrezVoda voda { get; set; }
        public IzrezRadiator radiator { get; set; }
        public IzrezObloga obloga { get; set; }
        public IzrezDimnik dimnik { get; set; }
        public IzrezStresnoOkno StresnoOkno { get; set; }

        public IzrezTemplate() {
            vrata = new IzrezVrata();
            okno = new IzrezOkno();
            elektro = new IzrezElektro();
            voda = new IzrezVoda();
            radiator = new IzrezRadiator();
            obloga = new IzrezObloga();
            dimnik = new IzrezDimnik();
            StresnoOkno = new IzrezStresnoOkno();
        }

        public void Save(string fileName) {
            XmlSettings.WriteToXmlFile(fileName, this);
        }

        /// <summary>
        /// Any failure reading the file, or a null result, falls back to a fresh set of defaults,
        /// so Create never returns null. Only dimnik is given the room.
        /// </summary>
        public static IzrezTemplate Create(Room room, string fileName) {
            IzrezTemplate t;
            try {
                // The cast expects the file to hold an IzrezTemplate; a mismatch throws and is
                // caught below like any other read error.
                t = (IzrezTemplate)XmlSettings.ReadFromXmlFile(fileName, typeof(IzrezTemplate));
                if(t == null)
                    t = new IzrezTemplate();
            } catch(Exception) {
                t = new IzrezTemplate();
            }
            t.dimnik.Room = room;
            return t;
        }

        /// <summary>
        /// Returns the stored instance itself, so any changes the caller makes stay in the
        /// template. A number outside the listed types gives null.
        /// </summary>
        internal IzrezBase GetObject(int type) {
            switch((IzreziTypes)type) {
                case IzreziTypes.Vrata:
                    return vrata;
                case IzreziTypes.Okno:
                    return okno;
                case IzreziTypes.Elektro:
                    return elektro;
                case IzreziTypes.Voda:
                    return voda;
                case IzreziTypes.Radiator:
                    return radiator;
                case IzreziTypes.Obloga:
                    return obloga;
                case IzreziTypes.Dimnik:
                    return dimnik;
                case IzreziTypes.StresnoOkno:
                    return StresnoOkno;
            }
            return null;
        }
    }
}
