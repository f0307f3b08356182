/*
 * Turns Slovenian interface labels into Croatian, German or English text through a lookup table,
 * and derives per-language file names by inserting a suffix before a file's extension. The
 * constructor fills the table by calling FillDic, and GetTranslation can only find entries after
 * that, because it reads the tuple slot for the requested language straight from that table. When
 * a label is missing, or its English slot is empty, GetTranslation returns the input text instead
 * of failing. GetFile never reads the table. It works on the name string alone, with per-language
 * suffix rules that differ from the translation rules.
 */
using System;
using System.Collections.Generic;

namespace InstallIcons
   {
    /// <summary>
    /// Maps Slovenian menu and toolbar labels to Croatian, German and English, and builds
    /// language-specific file names. Slovenian is the source language: its labels are the
    /// dictionary keys and are returned unchanged for Slovenian.
    /// </summary>
    public class Translation
       {
        /// <summary>
        /// Keyed by the Slovenian label. Item1 holds the Croatian text, Item2 the German and Item3
        /// the English, the same order in which GetTranslation reads them. The field is public, so
        /// entries added or removed elsewhere change what every later lookup returns.
        /// </summary>
        public Dictionary<string, Tuple<string, string, string>> dic = new Dictionary<string, Tuple<string, string, string>>();
        /// <summary>
        /// Each instance builds and holds its own copy of the table.
        /// </summary>
        public Translation()
          {
           // Filling happens here, so any duplicate key in FillDic makes construction fail.
           FillDic();
           }
        /// <summary>
        /// Entries are added with Add, so a key equal to one already present throws
        /// ArgumentException. Because the constructor calls this method, that failure surfaces from
        /// new Translation(). For the same reason, calling FillDic again on an instance that is
        /// already filled throws on the first entry. Before adding a label, check that its exact
        /// text is not already a key. Near-identical keys such as "Medsebojna zamenjava mak" and
        /// "Medsebojna zamenjava makra" are distinct and both allowed.
        /// </summary>
        public void FillDic()
           {
           // Many labels appear twice, once short and once as a longer text, for example "Naris"
           // and "Postavitev narisne delovne ravnine". Each form needs its own entry because the
           // lookup only matches whole strings.
           dic.Add("Konstrukcija", new Tuple<string, string, string>("Konstrukcija", "Konstruktion", "Construction"));
           // Its German and English values match those of "Konstrukcija", so two different
           // Slovenian labels give identical German and English text. A German or English label
           // therefore cannot be mapped back to one Slovenian key using this table.
           dic.Add("Risanje", new Tuple<string, string, string>("Crtanje", "Konstruktion", "Construction"));
           // Worked example of the slot order: GetTranslation("Urejanje", SystemLanguages.Hrv)
           // reads Item1 and returns "Uređivanje". With Deu it reads Item2 and returns
           // "Editieren". With Eng it reads Item3, finds "Modify" is not empty and returns it
           // unchanged.
           dic.Add("Urejanje", new Tuple<string, string, string>("Uređivanje", "Editieren", "Modify"));
           dic.Add("Parametrika", new Tuple<string, string, string>("Parametrizacija", "Parametrik", "Parametric"));
           // This short key is also the first word of many longer keys, such as "Zamenjava makra".
           // The lookup never matches on a prefix, so "Zamenjava makra" gets "Zamjena makroa" in
           // Croatian from its own entry. A label such as "Zamenjava oken", which has no entry of
           // its own, comes back untranslated rather than partly translated.
           dic.Add("Zamenjava", new Tuple<string, string, string>("Zamjena", "Austausch", "Replace"));
           // The English slot holds "Regenerating", which is not empty, so English callers get it.
           // With Slo the key "Osveževanje" itself comes back without this entry being read.
           dic.Add("Osveževanje", new Tuple<string, string, string>("Osvježavanje", "Regenerieren", "Regenerating"));
           dic.Add("Razno", new Tuple<string, string, string>("Razno", "Sonstiges", "Misc"));
           dic.Add("Dodatno", new Tuple<string, string, string>("Dodatno", "Zusatz", "AddOn"));
           // Keys hold non-ASCII letters such as č. The default comparer matches UTF-16 code
           // units, so a label whose č arrives in decomposed form (c plus a combining caron) is a
           // different string. It misses this entry and comes back untranslated.
           dic.Add("Smerne črtice", new Tuple<string, string, string>("Crtice smjera", "Richtungslinie", "Dir lines"));
           dic.Add("Vidnost", new Tuple<string, string, string>("Vidljivost", "Sichtbarkeit", "Visibility"));
           // The German value "Dachschräge" is also stored for "Mansardni rez" and "Izdelava
           // mansarde" further down, so several Slovenian labels show the same German word.
           dic.Add("Mansarda", new Tuple<string, string, string>("Mansarda", "Dachschräge", "Mansard"));
           // From this entry on, most English values are empty strings, and for English
           // GetTranslation returns the source text in place of those empty strings.
           dic.Add("Tloris", new Tuple<string, string, string>("Tlocrt", "Draufsicht", ""));
           // Croatian and German differ from the short "Tloris" entry: "Tlocrt" there,
           // "Postavljanje tlocrtne radne ravnine" here. Passing this sentence yields the long
           // translation, and passing the short label yields the short one.
           dic.Add("Postavitev tlorisne delovne ravnine", new Tuple<string, string, string>("Postavljanje tlocrtne radne ravnine", "Arbeitsebene als Grundriss definieren", ""));
           dic.Add("Naris", new Tuple<string, string, string>("Nacrt", "Vorderansicht", ""));
           dic.Add("Postavitev narisne delovne ravnine", new Tuple<string, string, string>("Postavljanje nacrtne radne ravnine", "Arbeitsebene als Vorderansicht definieren", ""));
           dic.Add("Stranski ris", new Tuple<string, string, string>("Bokocrt", "Seitenansicht", ""));
           dic.Add("Postavitev delovne ravnine stranskega risa", new Tuple<string, string, string>("Postavljanje bokocrtne radne ravnine", "Arbeitsebene als Seitenansicht definieren", ""));
           dic.Add("Vrtenje pogleda v levo", new Tuple<string, string, string>("Zakretanje pogleda u lijevo", "Ansicht links rotieren", ""));
           dic.Add("Vrtenje pogleda v desno", new Tuple<string, string, string>("Zakretanje pogleda u desno", "Ansicht rechts rotieren", ""));

           dic.Add("Izometrija", new Tuple<string, string, string>("Izometrija", "Isometrie", ""));
           // This long key and the short "Izometrija" both give German "Isometrie", while Croatian
           // keeps them apart. German output cannot tell these two labels apart.
           dic.Add("Pogled izometrije + nastavitev delovne ravnine tloris", new Tuple<string, string, string>("Pogled izometrije + radna ravnina tlocrt", "Isometrie", ""));
           dic.Add("Dimetrija", new Tuple<string, string, string>("Dimetrija", "Dimetrie", ""));
           // The isometric long key above reads "+ nastavitev delovne ravnine tloris", while this
           // one reads "+ delovna ravnina tloris". Sibling labels do not follow one template, so
           // each key must be copied character for character rather than built from a pattern.
           dic.Add("Pogled dimetrije + delovna ravnina tloris", new Tuple<string, string, string>("Pogled dimetrije + radna ravnina tlocrt", "Dimetrie", ""));
           // The plus sign and the spaces around it are part of the key. The German text
           // "Draufsicht" is also the German for "Tloris", so this view command and the short plan
           // label look identical in German.
           dic.Add("Pogled tlorisa + delovna ravnina tloris", new Tuple<string, string, string>("Pogled tlocrta + radna ravnina tlocrt", "Draufsicht", ""));
           dic.Add("Pogled narisa + delovna ravnina naris", new Tuple<string, string, string>("Pogled nacrta + radna ravnina nacrt", "Vorderansicht", ""));
           dic.Add("Naris od zadaj", new Tuple<string, string, string>("Nacrt straga", "Hinteransicht", ""));
           dic.Add("Pogled narisa od zadaj + delovna ravnina naris", new Tuple<string, string, string>("Pogled nacrta straga + radna ravnina nacrt", "Hinteransicht", ""));
           // Adding words after an existing key gives a separate entry. "Stranski ris" gives
           // "Seitenansicht", while this key gives "Seitenansicht links". Neither entry is reached
           // through the other.
           dic.Add("Stranski ris levi", new Tuple<string, string, string>("Bokocrt lijevi", "Seitenansicht links", ""));
           dic.Add("Pogled levega stranskega risa + delovna ravnina stranski ris", new Tuple<string, string, string>("Pogled lijevog bokocrta + radna ravnina bokocrt", "Seitenansicht links", ""));
           dic.Add("Stranski ris desni", new Tuple<string, string, string>("Bokocrt desni", "Seitenansicht rechts", ""));
           dic.Add("Pogled desnega stranskega risa + delovna ravnina stranski ris", new Tuple<string, string, string>("Pogled desnog bokocrta + radna ravnina bokocrt", "Seitenansicht rechts", ""));
           dic.Add("Delov. ravnina na pogled", new Tuple<string, string, string>("Rad. ravnina na pogled", "Arbeitsebene=Projektions", ""));
           dic.Add("Postavitev delovne ravnine na trenutni pogled", new Tuple<string, string, string>("Postavljanje radne ravnine na trenutni pogled", "Arbeitsebene auf aktueller Projektionsebene bestimmen", ""));
           dic.Add("Razmik med dvema točkama", new Tuple<string, string, string>("Razmak između dvije točke", "Abst. 2 Punkte", ""));
           dic.Add("Razmik med dvema točkama, dX, dY, dZ in razdalja", new Tuple<string, string, string>("Razmak između dvije točke, dX, dY, dZ i udaljenost", "Abst. 2 Punkte", ""));
           dic.Add("Cnc postprocesor", new Tuple<string, string, string>("Cnc postprocesor", "Cnc-Postprozesor", ""));
           dic.Add("Pretvorba elipse v loke", new Tuple<string, string, string>("Pretvaranje elipse u lukove", "Ellipse zu Bögen", ""));
           dic.Add("Pretvorba elipse v loke ali kroga v 2 loka", new Tuple<string, string, string>("Pretvaranje elipse u lukove i kružnice u 2 luka", "Ellipse zu Bögen konvertieren", ""));

           dic.Add("2D skice", new Tuple<string, string, string>("2D pogledi", "2D Ansichten", ""));
           // This long form stores exactly the same Croatian and German values as "2D skice", so
           // the short and long labels look identical in those languages. Only Slovenian, and
           // English (which falls back to the key), keep them apart.
           dic.Add("Izdelava 2D delovnih pogledov", new Tuple<string, string, string>("2D pogledi", "2D Ansichten", ""));
           dic.Add("2D skice stare", new Tuple<string, string, string>("2D pogledi stari", "2D Ansichten alt", ""));
           dic.Add("Izdelava 2D delovnih pogledov po staro", new Tuple<string, string, string>("2D pogledi po starome", "2D Ansichten alt", ""));

           // When a translation equals its key, the result is the same as having no entry at all,
           // because a missing key also returns the key text.
           dic.Add("MegaTISCHLERpro", new Tuple<string, string, string>("MegaTISCHLERpro", "MegaTISCHLERpro", ""));
           // The German value differs from the key only by an upper-case M. Because the lookup is
           // case-sensitive, feeding that German result back in as a key misses, and the text
           // comes back unchanged through the catch block.
           dic.Add("MegaTISCHLERpro menu", new Tuple<string, string, string>("MegaTISCHLERpro menu", "MegaTISCHLERpro Menu", ""));
           dic.Add("Dodaj pozicijo", new Tuple<string, string, string>("Dodaj poziciju", "Position einfügen", ""));
           dic.Add("Čarovnik za elemente", new Tuple<string, string, string>("Urednik za elemente", "Elementassistent", ""));
           dic.Add("Dodaj element", new Tuple<string, string, string>("Dodaj element", "Element einfügen", ""));
           dic.Add("Izdelaj blok", new Tuple<string, string, string>("Izradi blok", "Block erzeugen", ""));
           dic.Add("Posebne oblike", new Tuple<string, string, string>("Posebni oblici", "Sonderformen", ""));
           dic.Add("Kotiranje pozicije", new Tuple<string, string, string>("Kotiranje pozicije", "Position bemaßen", ""));
           dic.Add("Parametrično kotiranje", new Tuple<string, string, string>("Parametarsko kotiranje", "Parametrisch bemaßen", ""));
           dic.Add("Premikanje kot", new Tuple<string, string, string>("Pomicanje kotiranja", "Bemaßung verschieben", ""));
           dic.Add("Spremenljivke pozicije", new Tuple<string, string, string>("Parametri pozicije", "Positionvariablen editieren", ""));
           dic.Add("Uredi makro", new Tuple<string, string, string>("Uredi makro", "Macro editieren", ""));
           dic.Add("Spremenljivke elementa", new Tuple<string, string, string>("Parametri elementa", "Elementenvariablen", ""));
           
           // This abbreviated key, with a dot after "Uporab", and the full form below are separate
           // keys with different Croatian and German values. The caller's exact spelling decides
           // which text is shown.
           dic.Add("Uporab. spremenljivke", new Tuple<string, string, string>("Koris. parametri", "Benutzer Variablen edit", ""));

           dic.Add("Uporabniške spremenljivke", new Tuple<string, string, string>("Korisnički parametri-varijable", "Benutzer Variablen editieren", ""));

           dic.Add("MTpro nastavitve", new Tuple<string, string, string>("MTpro postavke", "Einstellungen", ""));
           dic.Add("Položaj pregrade", new Tuple<string, string, string>("Položaj pregrade", "Lage von Mittelseiten", ""));
           dic.Add("Rez elementov", new Tuple<string, string, string>("Rez elementa", "Schnitt erzeugen", ""));
           dic.Add("Uredi rez", new Tuple<string, string, string>("Uredi rez", "Schnitt editieren", ""));
           dic.Add("Razlika elementov", new Tuple<string, string, string>("Razlika elemenata", "Differenz Körper", ""));
           dic.Add("Vsota elementov", new Tuple<string, string, string>("Suma elemenata", "Summe Körper", ""));
           dic.Add("Presek dveh elementov", new Tuple<string, string, string>("Presjek dva elementa", "Durchschnitt Körper", ""));
           dic.Add("Dodaj utor/brazdo", new Tuple<string, string, string>("Dodaj utor/poluutor", "Falz / Nut", ""));
           dic.Add("Popravi obliko", new Tuple<string, string, string>("Popravi oblik", "Kontur korrigieren", ""));
           // The colon, the slash and the whole tooltip sentence are part of the key. The lookup
           // succeeds only when this full text is passed exactly as stored.
           dic.Add("Popravi obliko: nariši 2D konturo in jo prištej/odštej k 3D telesu", new Tuple<string, string, string>("Popravi oblik: nacrtaj 2D konturu i dodaj/oduzmi ju elementu", "Kontur korrigieren", ""));
           dic.Add("Izrez", new Tuple<string, string, string>("Izrez", "Ausschnitt", ""));
           dic.Add("Urejanje izreza", new Tuple<string, string, string>("Uređivanje izreza", "Ausschnitt editieren", ""));
           dic.Add("Osveži vse makre", new Tuple<string, string, string>("Osvježi sve makroe", "Alle macros regenerieren", ""));
           // German gives only "Regenerieren" here, which is also the German for "Osveževanje".
           // German output does not separate this selective refresh label from that one.
           dic.Add("Osveži makro - izbor", new Tuple<string, string, string>("Osvježi makro - izbor", "Regenerieren", ""));
           // The "<->" characters, with a space on each side, belong to the key. Any other arrow
           // form is a different string and comes back untranslated.
           dic.Add("Vrata levo <-> desno", new Tuple<string, string, string>("Vrata lijevo <-> desno", "Tür Bandung L <-> R", ""));
           dic.Add("Vrata dvižna <-> spustna", new Tuple<string, string, string>("Vrata podizna <-> otklopna", "Tür nach oben <-> unten", ""));
           dic.Add("Spremeni tip", new Tuple<string, string, string>("Promijeni tip", "Typ ändern", ""));
           dic.Add("Spremeni tip enostavnega elementa", new Tuple<string, string, string>("Promijeni tip jednostavnog elementa", "Typ ändern", ""));
           dic.Add("Manjše vodilo predala", new Tuple<string, string, string>("Manja vodilica ladice", "Auszug kleiner", ""));
           dic.Add("Večje vodilo predala", new Tuple<string, string, string>("Veća vodilica ladice", "Auszug größer", ""));
           dic.Add("Kopiraj predal", new Tuple<string, string, string>("Kopiraj ladicu", "Schublade kopieren", ""));
           dic.Add("Enakomerne pregrade", new Tuple<string, string, string>("Jednaki razmak pregrada", "gleiche Abstände", ""));
           dic.Add("Uredi element", new Tuple<string, string, string>("Uredi element", "Element editieren", ""));
           dic.Add("Uredi element (razlika)", new Tuple<string, string, string>("Uredi element (razlika)", "Element editieren", ""));
           dic.Add("Spremeni dimen. elementa", new Tuple<string, string, string>("Promijeni dimen. elementa", "Elementmaße ändern I", ""));
           dic.Add("Interaktivno spreminjanje dimenzij elementa", new Tuple<string, string, string>("Interaktivna promjena dimenzija elementa", "Interaktiv Elementmaße ändern", ""));

           dic.Add("Spremeni dimen. pozicije", new Tuple<string, string, string>("Promijeni dimen. pozicije", "Positionsmaße äandern", ""));
           dic.Add("Interaktivno spreminjanje dimenzij pozicije", new Tuple<string, string, string>("Interaktivna promjena dimenzija pozicije", "Interaktiv Positionsmaße äandern", ""));

           dic.Add("Vrtenje", new Tuple<string, string, string>("Zakretanje", "Rotieren", ""));
           dic.Add("Vrtenje elementa", new Tuple<string, string, string>("Zakretanje elementa", "Rotieren", ""));

           // The element-placement family uses " - " with a space on each side. Each letter form
           // (Ks, L, W, T, X, Y, Z) and each word form (dolžina, širina, debelina) is its own key.
           // German keeps them apart as well, for example "Parametrisieren - L" against
           // "Parametrisieren - Länge".
           dic.Add("Postavitev elementa - Ks", new Tuple<string, string, string>("Postavljanje elementa - Ks", "Parametrisieren - Ks", ""));
           dic.Add("Postavitev elementa - L", new Tuple<string, string, string>("Postavljanje elementa - L", "Parametrisieren - L", ""));
           dic.Add("Postavitev elementa - dolžina", new Tuple<string, string, string>("Postavljanje elementa - duljina", "Parametrisieren - Länge", ""));
           dic.Add("Postavitev elementa - W", new Tuple<string, string, string>("Postavljanje elementa - W", "Parametrisieren - W", ""));
           dic.Add("Postavitev elementa - širina", new Tuple<string, string, string>("Postavljanje elementa - širina", "Parametrisieren - Breite", ""));
           dic.Add("Postavitev elementa - T", new Tuple<string, string, string>("Postavljanje elementa - T", "Parametrisieren - T", ""));
           dic.Add("Postavitev elementa - debelina", new Tuple<string, string, string>("Postavljanje elementa - debljina", "Parametrisieren - Dicke", ""));
           dic.Add("Parametrizacija elementa", new Tuple<string, string, string>("Parametrizacija elementa", "Element parametrisieren", ""));
           dic.Add("Postavitev elementa - X", new Tuple<string, string, string>("Postavljanje elementa - X", "Parametrisieren - X", ""));
           dic.Add("Postavitev elementa - Y", new Tuple<string, string, string>("Postavljanje elementa - Y", "Parametrisieren - Y", ""));
           dic.Add("Postavitev elementa - Z", new Tuple<string, string, string>("Postavljanje elementa - Z", "Parametrisieren - Z", ""));

           dic.Add("Premikanje/Kopiranje", new Tuple<string, string, string>("Pomicanje/Kopiranje", "Verschieben/Kopieren", ""));
           // This key has spaces around the slashes, unlike "Premikanje/Kopiranje" above, so the
           // two are different strings. German gives "Verschieben/Kopieren" for both.
           dic.Add("Premikanje / Kopiranje / Razmnoževanje", new Tuple<string, string, string>("Premicanje / Kopiranje / Višestruko kopiranje", "Verschieben/Kopieren", ""));
           dic.Add("Izbriši", new Tuple<string, string, string>("Izbriši", "Löschen", ""));
           dic.Add("Deaktiviraj element", new Tuple<string, string, string>("Deaktiviraj element", "Element deaktivieren", ""));

           // This is a different key from "Spremeni dimen. elementa" above ("dim." against
           // "dimen."). Both exist and their German values differ: "Elementmaße ändern" here,
           // "Elementmaße ändern I" there. The exact abbreviation passed in decides which text
           // appears.
           dic.Add("Spremeni dim. elementa", new Tuple<string, string, string>("Promijeni dim. elementa", "Elementmaße ändern", ""));
           dic.Add("Spremeni dimenzije elementa", new Tuple<string, string, string>("Promijeni dimenzije elementa", "Elementmaße ändern", ""));
           dic.Add("Zaokrožitev 3D", new Tuple<string, string, string>("Zaobljenje 3D", "Runden 3D", ""));
           dic.Add("Odrez 3D", new Tuple<string, string, string>("Odrez 3D", "Fasen 3D", ""));

           dic.Add("Delitev omare", new Tuple<string, string, string>("Dijeljenje omara", "Schrank teilen", ""));
           dic.Add("Delitev omare na vertikalni pregradi", new Tuple<string, string, string>("Deljenje omara po vertikalnoj pregradi", "Schrank auf Mittelseite Teilen", ""));
           dic.Add("Čarovnik za izvrtine", new Tuple<string, string, string>("Urednik za rupe", "Bohrungsassistent", ""));
           dic.Add("Ročaj letev", new Tuple<string, string, string>("Ručkice letve", "Griffleiste", ""));
           dic.Add("Premik/brisanje lukenj", new Tuple<string, string, string>("Pomicanje/brisanje rupa", "Bohrungen versch/löschen", ""));
           dic.Add("Premikanje/brisanje lukenj moznikov, veznikov, kotnih spon", new Tuple<string, string, string>("Pomicanje/brisanje rupa tipli, spajača, panti", "Bohrungen verschieben/löschen", ""));
           dic.Add("Zamenjava makra", new Tuple<string, string, string>("Zamjena makroa", "Macro austauschen", ""));
           // The German value here repeats the Slovenian key, so German output for this label
           // equals the untranslated fallback.
           dic.Add("Enostavni->sestavljeni", new Tuple<string, string, string>("Jednostavni->složeni", "Enostavni->sestavljeni", ""));
           // Croatian is the only language in which this long label changes. German returns the
           // key text, and English, being empty, also falls back to the key.
           dic.Add("Zamenjava enostavnega za sestavljeni element", new Tuple<string, string, string>("Zamjena jednostavnog sa složenim elementom", "Zamenjava enostavnega za sestavljeni element", ""));
           dic.Add("Zamenjava ročajev", new Tuple<string, string, string>("Zamjena ručkica", "Griffe ändern", ""));
           dic.Add("Zamenjava vodil predalov", new Tuple<string, string, string>("Zamjena vodilica ladica", "Auszüge ändern", ""));
          dic.Add("Zamenjava nogic", new Tuple<string, string, string>("Zamjena nogica", "Füße ändern", ""));
           dic.Add("Zamenjava kotnih spon", new Tuple<string, string, string>("Zamjena panti", "Topfband ändern", ""));
           // The short key ends in "mozni" exactly as written. Passing "Zamenjava
           // veznikov/moznikov" would not match it. This key and the long form on the next line
           // both give German "Verbinder ändern".
           dic.Add("Zamenjava veznikov/mozni", new Tuple<string, string, string>("Zamjena spajača/tipli", "Verbinder ändern", ""));
           dic.Add("Zamenjava veznikov in moznikov", new Tuple<string, string, string>("Zamjena spajača i tipli", "Verbinder ändern", ""));
           dic.Add("Zamenjava dvižno/spustno", new Tuple<string, string, string>("Zamjena podizno/otklopno", "Klappenbeschlag ändern", ""));
           dic.Add("Zamenjava dvižno/spustnega okovja", new Tuple<string, string, string>("Zamjena podiznog/otklopnog okova", "Klappenbeschlag ändern", ""));
           dic.Add("Shrani v makro", new Tuple<string, string, string>("Spremi u makro", "Speichern in Macro", ""));
           dic.Add("Shrani vse makre", new Tuple<string, string, string>("Spremi sve makroe", "Alle Macros speichern", ""));
           // The Croatian value is the same "Spremi sve makroe" as for "Shrani vse makre", while
           // German differs. Croatian output therefore shows both commands with one label.
           dic.Add("Shrani vse makre v mac datoteke", new Tuple<string, string, string>("Spremi sve makroe", "Alle Macros in Mac Dateien speichern", ""));
           dic.Add("Premikanje makra", new Tuple<string, string, string>("Pomicanje makroa", "Macro verschieben", ""));
           dic.Add("Označevanje elementov", new Tuple<string, string, string>("Označavanje elemenata", "Elemente markieren", ""));
           dic.Add("MegaCAD luknja", new Tuple<string, string, string>("MegaCAD rupa", "MegaCAD Loch", ""));
           dic.Add("Spremeni orientacijo", new Tuple<string, string, string>("Promijeni orijentaciju", "Orientierung ändern", ""));
           dic.Add("Spremeni orientacijo elementa", new Tuple<string, string, string>("Promijeni orijentaciju elementa", "Orientierung ändern", ""));
           dic.Add("Skrij luknje", new Tuple<string, string, string>("Sakrij rupe", "Bohrungen unsichtbar", ""));
           // Three hide keys sit together: the plain form, the "vse" form and the "na vseh
           // pozicijah" form. The last two have different German text: the abbreviated "unsichtb."
           // here and the full "unsichtbar" on the next line.
           dic.Add("Skrij vse luknje", new Tuple<string, string, string>("Sakrij sve rupe", "Alle Bohrungen unsichtb.", ""));
           dic.Add("Skrij luknje na vseh pozicijah", new Tuple<string, string, string>("Sakrij rupe na svim pozicijama", "Alle Bohrungen unsichtbar", ""));
           dic.Add("Prikaži luknje", new Tuple<string, string, string>("Prikaži rupe", "Bohrungen anzeigen", ""));
           dic.Add("Prikaži/Skrij gabarid", new Tuple<string, string, string>("Prikaži/Sakrij gabarit", "Konstruktion EIN/AUS", ""));
           dic.Add("Prikaži vse luknje", new Tuple<string, string, string>("Prikaži sve rupe", "Alle Bohrungen anzeigen", ""));
           dic.Add("Prikaži luknje na vseh pozicijah", new Tuple<string, string, string>("Prikaži rupe na svim pozicijama", "Alle Bohrungen anzeigen", ""));
           dic.Add("Izdelaj luknje", new Tuple<string, string, string>("Izradi rupe", "Bohrungen erzeugen", ""));
           dic.Add("Izdelaj luknje, priprava za CNC programe", new Tuple<string, string, string>("Izradi rupe, priprema za CNC programe", "Bohrungen erzeugen", ""));
           dic.Add("Izdelaj vse luknje", new Tuple<string, string, string>("Izradi sve rupe", "Alle Bohrungen erzeugen", ""));
           dic.Add("Izdelaj luknje na vseh pozicijah", new Tuple<string, string, string>("Izradi rupe na svim pozicijama", "Alle Bohrungen erzeugen", ""));
           // Unlike most entries in this part of the table, this one has a non-empty English slot.
           // GetTranslation("Seznam elementov", Eng) returns "List elements", whereas the next
           // key, "Seznam elementov - izbor", has an empty slot and returns "Seznam elementov -
           // izbor" itself.
           dic.Add("Seznam elementov", new Tuple<string, string, string>("Lista elemenata", "Elementliste", "List elements"));
           dic.Add("Seznam elementov - izbor", new Tuple<string, string, string>("Lista elemenata - izbor", "Elementliste - Auswahl", ""));
           dic.Add("Seznam elementov - poz", new Tuple<string, string, string>("Lista elemenata - poz", "Elementliste - Pos", ""));
           dic.Add("Seznam elementov - izbor pozicije", new Tuple<string, string, string>("Lista elemenata - izbor pozicije", "Elementliste - Auswahl einer Position mit Mausclick", ""));
           dic.Add("Seznam elementov MINI", new Tuple<string, string, string>("Lista elemenata MINI", "Elementenliste MINI", ""));
           dic.Add("Prikaži vse elemente", new Tuple<string, string, string>("Prikaži sve elemente", "Alle anzeigen", ""));
           dic.Add("Naredi elemente nevidne", new Tuple<string, string, string>("Učini elemente nevidljivima", "Elemente unsichtbar", ""));
           dic.Add("Prikaži smerne črtice", new Tuple<string, string, string>("Prikaži crtice smjera", "Richtungslinien EIN", ""));
           dic.Add("Odstrani smerne črtice", new Tuple<string, string, string>("Odstrani crtice smjera", "Richtungslinien AUS", ""));
           dic.Add("Spremeni usmeritev", new Tuple<string, string, string>("Promijeni usmerenje", "Richtung ändern", ""));
           dic.Add("Spremeni usmeritev elementov", new Tuple<string, string, string>("Promijeni usmerenje elementa", "Richtung ändern", ""));
           dic.Add("Spremeni usmeritev elementov OPGL", new Tuple<string, string, string>("Promijeni usmerenje elementa OPGL", "Richtung ändern OPGL", ""));
           dic.Add("Prikaži robove", new Tuple<string, string, string>("Prikaži rubove", "Kanten anzeigen", ""));
           dic.Add("Skrij robove", new Tuple<string, string, string>("Sakrij rubove", "Kanten verstecken", ""));
           dic.Add("Prikaži prazne robove", new Tuple<string, string, string>("Prikaži prazne rubove", "Leere Kanten anzeigen", ""));
           dic.Add("Uredi robni material", new Tuple<string, string, string>("Editiranje rubova", "Kantenmaterial editieren", ""));
           dic.Add("Osnovni podatki", new Tuple<string, string, string>("Osnovni podaci", "Stammdaten", ""));
           // The trailing ", ..." is part of the key. A lookup needs the comma, the space and all
           // three dots.
           dic.Add("Osnovni podatki, kot so Datoteka materialov, Datoteka elementov, ...", new Tuple<string, string, string>("Osnovni podaci, kao što su Datoteka materijala, Datoteka elemenata, ...", "Stammdaten", ""));
           // The key is already an English word, and every slot either repeats it or is empty.
           // Hrv, Deu, Eng and Slo all return "Highlight".
           dic.Add("Highlight", new Tuple<string, string, string>("Highlight", "Highlight", ""));
           dic.Add("Kontrola lukenj", new Tuple<string, string, string>("Kontrola rupa", "Lochkolision prüfen", ""));
           dic.Add("Vnesi MTpro makro", new Tuple<string, string, string>("Unesi MTpro makro", "MTpro Macro einfügen", ""));
           dic.Add("Medsebojna zamenjava mak", new Tuple<string, string, string>("Međusobna zamjena makroa", "Macro wechseln", ""));
           dic.Add("Medsebojna zamenjava makra", new Tuple<string, string, string>("Međusobna zamjena makroa", "Macro wechseln", ""));

           dic.Add("MegaRAY", new Tuple<string, string, string>("MegaRAY", "MegaRAY", ""));
           // For this long form, Croatian shortens the text to the bare program name, while the
           // German slot holds the Slovenian key. Croatian output is shorter than the source, and
           // German output equals it.
           dic.Add("MegaRAY - program za fotorealistično senčenje", new Tuple<string, string, string>("MegaRAY", "MegaRAY - program za fotorealistično senčenje", ""));
           dic.Add("Dodeli info elementu", new Tuple<string, string, string>("Dodijeli info elementu", "Info zuweisen", ""));
           dic.Add("Dodelitev pozicije", new Tuple<string, string, string>("Dodjeljivanje pozicije", "Position zuweisen", ""));
           // This entry has an English value, so English gets "Room" for "Telvoro". Related keys
           // below, such as "Nove telvoro", have empty English slots and come back as their own
           // Slovenian text.
           dic.Add("Telvoro", new Tuple<string, string, string>("Zidovi", "Raum", "Room"));
           dic.Add("Izdelava sten prostora", new Tuple<string, string, string>("Izrada zidova prostora", "Raumerstellung", ""));
           dic.Add("Nove telvoro", new Tuple<string, string, string>("Novi zidovi", "Neues Raum", ""));
           dic.Add("Izdelava novih sten", new Tuple<string, string, string>("Izrada novih zidova", "Neues Raum", ""));
           dic.Add("Dodaj predelno steno", new Tuple<string, string, string>("Dodaj pregradni zid", "Zwischen Wand", ""));
           dic.Add("Izrez za vrata, okno", new Tuple<string, string, string>("Izrez za vrata, prozor", "Ausschnitte", ""));
           dic.Add("Izdelava izreza za vrata in okna", new Tuple<string, string, string>("Izrada izreza za vrata i prozore", "Ausschnitte für Türe, Fenster usw erzeugen", ""));
           dic.Add("Mansardni rez", new Tuple<string, string, string>("Mansardni rez", "Dachschräge", ""));
           dic.Add("Izdelava mansarde", new Tuple<string, string, string>("Izrada mansarde", "Dachschräge", ""));
           dic.Add("Strešna okna", new Tuple<string, string, string>("Krovni prozori", "Dachfenster", ""));
           dic.Add("Izdelava strešnih oken", new Tuple<string, string, string>("Izrada izreza za krovne prozore", "Dachfenster", ""));
           dic.Add("Urejanje strešnega okna", new Tuple<string, string, string>("Uređivanje krovnog prozora", "Dachfenster editieren", ""));
           dic.Add("Urejanje mansarde", new Tuple<string, string, string>("Uređivanje mansarde", "Dachschräge editieren", ""));
           dic.Add("Urejanje mansardnega reza", new Tuple<string, string, string>("Uređivanje mansardnog reza", "Dachschräge editieren", ""));

           dic.Add("Prikaži črtovje", new Tuple<string, string, string>("Prikaži crtovlje", "Polylinie anzeigen", ""));
           dic.Add("Prikaži črtovje zidov", new Tuple<string, string, string>("Prikaži crtovlje zidova", "Wände als Polylinie anzeigen", ""));
           dic.Add("Premakni segment", new Tuple<string, string, string>("Pomakni segment", "Wand verschieben", ""));
           dic.Add("Premikanje segmenta koture", new Tuple<string, string, string>("Pomicanje segmenta koture", "Wand verschieben", ""));
           dic.Add("Premik točke konture", new Tuple<string, string, string>("Pomicanje točke konture", "Punkt verschieben", ""));
           dic.Add("Premikanje izbrane točke v konturi prostora", new Tuple<string, string, string>("Pomicanje izabrane točke u konturi prostora", "Punkt verschieben", ""));
           dic.Add("Dodaj točko v konturo", new Tuple<string, string, string>("Dodaj točku u konturu", "Punkt einfügen", ""));
           dic.Add("Dodaj točko v izbrani segment konture", new Tuple<string, string, string>("Dodaj točku u izbarani segment konture", "Punkt einfügen", ""));
           dic.Add("Konec urejanja črtovja", new Tuple<string, string, string>("Kraj uređivanja crtovlja", "Wand editierung beenden", ""));
           dic.Add("Dodeli MR teksturo", new Tuple<string, string, string>("Dodijeli MR teksturu", "MR Material zuweisen", ""));
           dic.Add("Dodelitev MR teksture na megacad objekt", new Tuple<string, string, string>("Dodjeljivanje MR teksture na megacad objekt", "MegaRay Material zuweisen", ""));

           // "telvoro" appears in lower case inside several keys, such as this one and "Debelina
           // predelne telvoro". Each is a whole key of its own, and none of them carries the
           // English "Room" that "Telvoro" has.
           dic.Add("Uredi telvoro", new Tuple<string, string, string>("Uredi zidove", "Wände editieren", ""));
           dic.Add("Urejanje višine in debeline sten", new Tuple<string, string, string>("Uređivanje visine i debljine zidova", "Wände editieren", ""));
           dic.Add("Debelina predelne telvoro", new Tuple<string, string, string>("Debljina pregradnog zida", "Zwischenwand Dicke", ""));
           dic.Add("Urejanje debeline predelne telvoro", new Tuple<string, string, string>("Uređivanje debljine pregradnog zida", "Zwischenwand Dicke editieren", ""));
           dic.Add("Skrij", new Tuple<string, string, string>("Sakrij", "Verstecken", ""));
           dic.Add("Prikaži vse", new Tuple<string, string, string>("Prikaži sve", "Alles anzeigen", ""));
           dic.Add("Convert Mts file", new Tuple<string, string, string>("Convert Mts file", "Convert Mts file", ""));
           dic.Add("Convert MTS Folder", new Tuple<string, string, string>("Convert MTS Folder", "Convert MTS Folder", ""));
           // This key differs from "Convert MTS Folder" both in the lower-case f and the plural s.
           // The two are separate keys, and each must be passed exactly.
           dic.Add("Convert MTS folders", new Tuple<string, string, string>("Convert MTS folders", "Convert MTS folders", ""));
           dic.Add("Convert MTpro Prt/Mac", new Tuple<string, string, string>("Convert MTpro Prt/Mac", "Convert MTpro Prt/Mac", ""));
           dic.Add("Posodobitev programa", new Tuple<string, string, string>("Aktualiziranje programa", "OnlineUpdate", ""));
           dic.Add("Odpri novo podlogo", new Tuple<string, string, string>("Otvori novu podlogu", "Neues Layout", ""));
           dic.Add("Odpre novo podlogo za tiskanje, z vnosom makra glave", new Tuple<string, string, string>("Otvaranje nove podloge za ispis, s unosom makro glave", "Neues Layout", ""));
           dic.Add("Središče delnega pogleda", new Tuple<string, string, string>("Središte radnog pogleda", "Teilansicht Zentrum", ""));
           dic.Add("Uredi središče delnega pogleda", new Tuple<string, string, string>("Odredi središte radnog pogleda", "Teilansicht Zentrum definieren", ""));
           dic.Add("Kopiranje predloge", new Tuple<string, string, string>("Kopiranje podloge", "Layout kopieren", ""));
           // There is no space after "Avtom." in this key. "Avtom. zoom v delnem" with a space is
           // a different string and would come back untranslated.
           dic.Add("Avtom.zoom v delnem", new Tuple<string, string, string>("Autom.zoom u radnom", "Teilansicht autozoom", ""));
           dic.Add("Avtomatski zoom v delnem pogledu", new Tuple<string, string, string>("Automatski zoom u radnom pogledu", "Teilansicht autozoom", ""));
           dic.Add("Natisni vse podloge", new Tuple<string, string, string>("Ispiši sve podloge", "Alle layout drucken", ""));
           dic.Add("Dodaj tekst v seznam", new Tuple<string, string, string>("Dodaj tekst u listu", "Variabler Text", ""));
           dic.Add("Dodajanje teksta v tekstovni seznam", new Tuple<string, string, string>("Dodavanje teksta u tekstovnu listu", "Variablen Text in Textliste einfügen", ""));
           dic.Add("Izpolni tekstovni seznam", new Tuple<string, string, string>("Ispuni tekstovnu listu", "Textliste ausfüllen", ""));
           dic.Add("Izpolnitev tekstovnega seznama", new Tuple<string, string, string>("Ispunjavanje tekstovne liste", "Eine Textliste ausfüllen", ""));
           dic.Add("Kvader - tipkovnica", new Tuple<string, string, string>("Kvadar - tipkovnica", "Kvader - tipkovnica", ""));
           dic.Add("Izdelava kvadra z vnosom vrednosti s tipkovnico", new Tuple<string, string, string>("Izrada kvadra s unosom vrijednosti tipkovnicom", "Izdelava kvadra z vnosom vrednosti s tipkovnico", ""));
           dic.Add("Spremeni material", new Tuple<string, string, string>("Promijeni materijal", "Material ändern", ""));
           dic.Add("Označevanje", new Tuple<string, string, string>("Markiranje", "Markierung", ""));
           dic.Add("BlackWhite", new Tuple<string, string, string>("BlackWhite", "BlackWhite", ""));
           // Croatian and German both repeat the key and English is empty, so every language
           // returns "Seznam elementov ADMIN" as passed.
           dic.Add("Seznam elementov ADMIN", new Tuple<string, string, string>("Seznam elementov ADMIN", "Seznam elementov ADMIN", ""));
           dic.Add("Explode", new Tuple<string, string, string>("Explode", "Explode", ""));
           dic.Add("Oval3D za cnc", new Tuple<string, string, string>("Oval3D za cnc", "Oval3D cnc", ""));
           // The short key packs abbreviations around slashes, and its long form on the next line
           // is a separate key. German keeps that split: "Verkn./Tren. Band/Lochr." for the short
           // form and a full sentence for the long one.
           dic.Add("Poveži/Prekini ksp/vrstn", new Tuple<string, string, string>("Poveži/Prekini pant/niz", "Verkn./Tren. Band/Lochr.", ""));
           dic.Add("Poveži/Prekini kotne spone/vrstne luknje", new Tuple<string, string, string>("Poveži/Prekini panti/niz rupa", "Topfband mit Lochreihe verknüpfen/trennen", ""));
           dic.Add("Izdelaj kanal", new Tuple<string, string, string>("Izradi kanal", "Griffmulde erzeugen", ""));
           dic.Add("Izdelaj kanal za fronte brez ročajev", new Tuple<string, string, string>("Izradi kanal za fronte bez ručkica", "Griffmulde erzeugen", ""));
           dic.Add("Zamenjava profilnih roč.", new Tuple<string, string, string>("Zamjena prof.ručkica", "Griffleiste austauschen", ""));
           dic.Add("Zamenjava profilnih ročajev", new Tuple<string, string, string>("Zamjena profilnih ručkica", "Griffleiste austauschen", ""));
           dic.Add("Izrez za sifon", new Tuple<string, string, string>("Izrez za sifon", "Sifon Ausschnitt", ""));
           // Croatian is translated, but the German slot holds the Slovenian key, so German output
           // shows this command in Slovenian.
           dic.Add("Izvozi v STL", new Tuple<string, string, string>("Izvezi u STL", "Izvozi v STL", ""));
           dic.Add("Premik teksta", new Tuple<string, string, string>("Pomicanje teksta", "Text verschieben", ""));
           // This key and "Premik teksta" above store identical Croatian and German text. The two
           // labels are only distinguishable in Slovenian and English, where each falls back to
           // its own key.
           dic.Add("Premikanje teksta", new Tuple<string, string, string>("Pomicanje teksta", "Text verschieben", ""));
           dic.Add("Spoji", new Tuple<string, string, string>("Spojevi", "Verbindungen", ""));
           dic.Add("Oštevilčenje", new Tuple<string, string, string>("Obrojčavanje", "Nummerieren", ""));
           dic.Add("Preštevilčenje pozicij", new Tuple<string, string, string>("Obrojčanje pozicija", "Positionen renumerieren", ""));
           dic.Add("Dodeli prostor in vrsto", new Tuple<string, string, string>("Dodijeli vrstu i prostor", "Pos.art Zimmer zuweisen", ""));
           dic.Add("Dodeli prostor in vrsto pozicije", new Tuple<string, string, string>("Dodijeli vrstu pozicije i pripadnost prostoru", "Positionsart und Zimmer zuweisen", ""));
           dic.Add("Upravljanje licence", new Tuple<string, string, string>("Upravljanje licence", "Online Lizenzverwaltung", ""));
           dic.Add("Upravljanje online licence", new Tuple<string, string, string>("Upravljanje online licence", "Online Lizenzverwaltung aufrufen", ""));
           dic.Add("Uporabniško ime/Geslo", new Tuple<string, string, string>("Korisničko ime/Lozinka", "Benutzername/Passwort", ""));
           dic.Add("Izposoja/vračilo licence", new Tuple<string, string, string>("Posudba/vraćanje licence", "Lizenz ausleihen/zurückgeben", ""));
           dic.Add("Menu za tekst", new Tuple<string, string, string>("Menu za tekst", "Textmenü", ""));
           dic.Add("Menu prikaza", new Tuple<string, string, string>("Menu prikaza", "Menü Betrachter", ""));
           dic.Add("Razveljavi MTpro funkc.", new Tuple<string, string, string>("Poništi MTpro funkc.", "Undo MTpro Funktion", ""));
           dic.Add("Razveljavi posebne oblike ali kanalski ročaj", new Tuple<string, string, string>("Poništi posebne oblike ili kanalsku ručkicu", "Sonderforme oder Grifmulde löschen", ""));
        }

        /// <summary>
        /// Returns the text for a Slovenian label in the given language. The lookup uses the
        /// default ordinal, case-sensitive string comparer, so spacing, punctuation and capitals
        /// must match the key exactly. "Convert Mts file" and "Convert MTS Folder" are separate
        /// keys, and an abbreviated label such as "Delov. ravnina na pogled" only matches in that
        /// exact form. Every exception from the lookup is caught, so this method never throws.
        /// </summary>
        public string GetTranslation(string text,SystemLanguages lang)
           {
           // The variable is declared without a value. Each switch branch and the catch assign it
           // before the single return, which satisfies C#'s definite-assignment rule.
           string ret;
           // Only the dictionary lookups inside the switch can throw. The catch below turns every
           // such failure into the untranslated text.
           try
              {
              // Slovenian, and any value not listed, never touch the dictionary. They return the
              // text as given, even when it is not a key and even when it is null.
              switch(lang)
                 {
                 // Croatian reads Item1 with no empty check, unlike English, so an empty or null
                 // Croatian slot would be returned as stored rather than replaced by the key.
                 // Example: "Vidnost" gives "Vidljivost".
                 case SystemLanguages.Hrv:
                    ret = dic[text].Item1;
                    break;
                 // German reads Item2 the same way as Croatian, also without an empty check.
                 // Example: "Izbriši" gives "Löschen", and "Risanje" gives "Konstruktion".
                 case SystemLanguages.Deu:
                    ret = dic[text].Item2;
                    break;
                 case SystemLanguages.Eng:
                    // The stored English value is returned unless it is empty. The fallback to the
                    // source text applies when the lookup throws and when the stored value is empty.
                    ret = dic[text].Item3;
                    // IsNullOrEmpty also covers a null Item3, so a null English slot falls back
                    // too. Traces: "Razno" has Item3 "Misc", which is not empty, so "Misc" is
                    // returned. "Tloris" has Item3 "", so ret becomes "Tloris".
                    if (string.IsNullOrEmpty(ret))
                       ret = text;
                    break;
                 case SystemLanguages.Slo:
                    ret = text;
                    break;
                 default:
                    ret = text;
                    break;
                 }
              }
           catch(Exception)
              {
              // Reached when dic[text] throws. That is KeyNotFoundException for a label that is
              // not in the table, or ArgumentNullException for a null text. A null tuple stored
              // through the public field would also land here. In every case the input comes back
              // unchanged, so an unknown label is shown untranslated and a null text returns null.
              ret = text;
              }
           // At this point ret holds one of three things: the stored slot text, the key text from
           // the English fallback, or the input text from Slovenian, an unlisted language or the
           // catch block.
           return ret;
           }
        /// <summary>
        /// Derives the language-specific file name by inserting "_hr", "_en" or "_sl" before the
        /// extension. German and unlisted values get no suffix. Unlike GetTranslation, nothing here
        /// catches exceptions, so an invalid name reaches the caller.
        /// </summary>
        public string GetFile(string file,SystemLanguages lang)
           {
           // Each case returns directly, and only the two arguments are read. The translation
           // table plays no part, so a file name is built the same way however the table is
           // filled.
           switch (lang)
              {
              // Only the count of four characters sets the position, not where the dot is.
              // "menu.json" has length 9, so the insert index is 5 and the result is
              // "menu._hrjson". Names with a three-letter extension, such as "menu.xml", are the
              // ones that come out as name, then suffix, then extension.
              case SystemLanguages.Hrv:
                 // The suffix goes in front of the last four characters, which assumes the name
                 // ends in a dot and a three-letter extension. For example "menu.xml" has length
                 // 8, so the insert index is 4 and the result is "menu_hr.xml". A name of exactly
                 // four characters gets the suffix at the very front (".xml" becomes "_hr.xml"). A
                 // name shorter than four gives a negative index, so String.Insert throws
                 // ArgumentOutOfRangeException. A null name throws NullReferenceException. Neither
                 // is caught here.
                 return file.Insert(file.Length - 4, "_hr");
              // German and the default branch are the only paths that return the argument itself.
              // The name without a suffix therefore serves both German and any language that has
              // no case of its own.
              case SystemLanguages.Deu:
                 // German file names carry no suffix, so for German the file name comes back
                 // exactly as passed in, including null.
                 return file;
              case SystemLanguages.Eng:
                 // For English, "menu.xml" becomes "menu_en.xml". The same four-character rule as
                 // the Croatian case applies.
                 return file.Insert(file.Length - 4, "_en");
              case SystemLanguages.Slo:
                 // Unlike GetTranslation, Slovenian is not the untouched case here: it gets "_sl",
                 // so "menu.xml" becomes "menu_sl.xml".
                 return file.Insert(file.Length - 4, "_sl");
              default:
                 // Any SystemLanguages value not listed above gets the bare file name, the same as
                 // German.
                 return file;
              }
           }
          


        }
   }
