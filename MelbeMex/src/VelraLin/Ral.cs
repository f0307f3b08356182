/*
 * Holds a fixed catalogue of RAL colours as ID, name and RGB values, and maps an ID to a
 * System.Drawing.Color. RalColors fills itself in its constructor, so a new instance can be
 * queried at once. A lookup scans the list by ID and returns black when nothing matches. Ral is a
 * plain settable record that the list stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace VelraLin {
    /// <summary>
    /// One catalogue entry. Every property is settable, so changing an entry after Fill changes
    /// what the indexer returns for its ID.
    /// </summary>
    public class Ral {
        public Int16 RalID { get; set; }
        public String Name { get; set; }
        /// <summary>
        /// R, G and B are stored as Int16 but go straight to Color.FromArgb, so each must be in
        /// 0..255 or the lookup throws.
        /// </summary>
        public Int16 R { get; set; }
        public Int16 G { get; set; }
        public Int16 B { get; set; }

        /// <summary>
        /// Stores the arguments as given; nothing checks the colour values' range or whether the ID
        /// is unique.
        /// </summary>
        public Ral(Int16 id, String name, Int16 r, Int16 g, Int16 b) {
            RalID = id; Name = name; R = r; G = g; B = b;
        }
    }

    /// <summary>
    /// Inherits List&lt;Ral&gt;, so callers can also add, remove or enumerate entries with the
    /// ordinary list members. Entries added later are found by the same ID search.
    /// </summary>
    public class RalColors : List<Ral> {
        /// <summary>
        /// Each new instance builds its own copy of the table, so changes to one instance do not
        /// reach another.
        /// </summary>
        public RalColors() {
            Fill();
        }

        private void Fill() {
            // Entries are added in ascending ID order and grouped by the thousands digit. The
            // names in each group share one colour family: yellows and beiges, oranges, reds,
            // violets, blues, greens, greys, browns, then whites and blacks. IDs have gaps, for
            // example no 1008 and no 4000, and asking for such an ID gives black.
            Add(new Ral(1000, "Green beige", 204, 204, 153));
            Add(new Ral(1001, "Beige", 210, 170, 90));
            Add(new Ral(1002, "Sand yellow", 208, 168, 24));
            Add(new Ral(1003, "Signal yellow", 255, 204, 0));
            Add(new Ral(1004, "Golden yellow", 224, 176, 0));
            Add(new Ral(1005, "Honey yellow", 201, 135, 33));
            Add(new Ral(1006, "Maize yellow", 227, 167, 41));
            Add(new Ral(1007, "Daffodil yellow", 221, 159, 35));
            Add(new Ral(1011, "Brown beige", 173, 122, 41));
            Add(new Ral(1012, "Lemon yellow", 227, 184, 56));
            Add(new Ral(1013, "Oyster white", 255, 245, 227));
            Add(new Ral(1014, "Ivory", 240, 214, 171));
            Add(new Ral(1015, "Light ivory", 252, 235, 204));
            Add(new Ral(1016, "Sulfur yellow", 255, 245, 66));
            Add(new Ral(1017, "Saffron yellow", 255, 171, 89));
            Add(new Ral(1018, "Zinc yellow", 255, 214, 77));
            Add(new Ral(1019, "Grey beige", 163, 140, 122));
            Add(new Ral(1020, "Olive yellow", 156, 143, 97));
            Add(new Ral(1021, "Rape yellow", 252, 189, 31));
            // Has the same RGB values as 1021 above, so two IDs can yield the same Color, and this
            // table alone cannot turn a colour back into a single ID.
            Add(new Ral(1023, "Traffic yellow", 252, 189, 31));
            Add(new Ral(1024, "Ochre yellow", 181, 140, 79));
            Add(new Ral(1026, "Luminous yellow", 255, 255, 10));
            Add(new Ral(1027, "Curry", 153, 117, 33));
            Add(new Ral(1028, "Melon yellow", 255, 140, 26));
            Add(new Ral(1032, "Broom yellow", 227, 163, 41));
            Add(new Ral(1033, "Dahlia yellow", 255, 148, 54));
            Add(new Ral(1034, "Pastel yellow", 247, 153, 92));
            // Start of the 2000 block; 2006 is absent, so asking for it gives black.
            Add(new Ral(2000, "Yellow orange", 224, 94, 31));
            Add(new Ral(2001, "Red orange", 186, 46, 33));
            Add(new Ral(2002, "Vermilion", 204, 36, 28));
            Add(new Ral(2003, "Pastel orange", 255, 99, 54));
            Add(new Ral(2004, "Pure orange", 242, 59, 28));
            Add(new Ral(2005, "Luminous orange", 252, 28, 20));
            Add(new Ral(2007, "Luminous bright orange", 255, 117, 33));
            Add(new Ral(2008, "Bright red orange", 250, 79, 41));
            Add(new Ral(2009, "Traffic orange", 235, 59, 28));
            Add(new Ral(2010, "Signal orange", 212, 69, 41));
            Add(new Ral(2011, "Deep orange", 237, 92, 0));
            Add(new Ral(2012, "Salmon orange", 222, 82, 71));
            // Start of the 3000 block; its IDs are not continuous either and jump from 3027 to
            // 3031.
            Add(new Ral(3000, "Flame red", 171, 31, 28));
            Add(new Ral(3001, "Signal red", 163, 23, 26));
            Add(new Ral(3002, "Carmine red", 163, 26, 26));
            Add(new Ral(3003, "Ruby red", 138, 18, 20));
            Add(new Ral(3004, "Purple red", 105, 15, 20));
            Add(new Ral(3005, "Wine red", 79, 18, 26));
            Add(new Ral(3007, "Black red", 46, 18, 26));
            Add(new Ral(3009, "Oxide red", 94, 33, 33));
            Add(new Ral(3011, "Brown red", 120, 20, 23));
            Add(new Ral(3012, "Beige red", 204, 130, 115));
            Add(new Ral(3013, "Tomato red", 150, 31, 28));
            Add(new Ral(3014, "Antique pink", 217, 102, 117));
            Add(new Ral(3015, "Light pink", 232, 156, 181));
            Add(new Ral(3016, "Coral red", 166, 36, 38));
            Add(new Ral(3017, "Rose", 209, 54, 84));
            Add(new Ral(3018, "Strawberry red", 207, 41, 66));
            Add(new Ral(3020, "Traffic red", 199, 23, 18));
            Add(new Ral(3022, "Salmon pink", 217, 89, 79));
            Add(new Ral(3024, "Luminous red", 252, 10, 28));
            Add(new Ral(3026, "Luminous bright red", 252, 20, 20));
            Add(new Ral(3027, "Raspberry red", 181, 18, 51));
            Add(new Ral(3031, "Orient red", 166, 28, 46));
            // The 4000 block runs from 4001 to 4010 with no gaps.
            Add(new Ral(4001, "Red lilac", 130, 64, 48));
            Add(new Ral(4002, "Red violet", 143, 38, 64));
            Add(new Ral(4003, "Heather violet", 201, 56, 140));
            Add(new Ral(4004, "Claret violet", 92, 8, 43));
            Add(new Ral(4005, "Blue lilac", 99, 61, 156));
            Add(new Ral(4006, "Traffic purple", 145, 15, 102));
            Add(new Ral(4007, "Purple violet", 56, 10, 46));
            Add(new Ral(4008, "Signal violet", 125, 31, 122));
            Add(new Ral(4009, "Pastel violet", 158, 115, 148));
            Add(new Ral(4010, "Telemagenta", 191, 23, 115));
            Add(new Ral(5000, "Violet blue", 23, 51, 107));
            Add(new Ral(5001, "Green blue", 10, 51, 84));
            Add(new Ral(5002, "Ultramarine blue", 0, 15, 117));
            Add(new Ral(5003, "Sapphire blue", 0, 23, 69));
            Add(new Ral(5004, "Black blue", 3, 13, 31));
            Add(new Ral(5005, "Signal blue", 0, 46, 122));
            Add(new Ral(5007, "Brillant blue", 38, 79, 135));
            Add(new Ral(5008, "Gray blue", 26, 41, 56));
            Add(new Ral(5009, "Azure blue", 23, 69, 112));
            Add(new Ral(5011, "Steel blue", 0, 43, 112));
            Add(new Ral(5012, "Light blue", 41, 115, 184));
            Add(new Ral(5013, "Cobalt blue", 0, 18, 69));
            Add(new Ral(5014, "Pigeon blue", 77, 105, 153));
            Add(new Ral(5015, "Sky blue", 23, 97, 171));
            Add(new Ral(5017, "Traffic blue", 0, 59, 128));
            Add(new Ral(5018, "Turquoise blue", 56, 148, 130));
            Add(new Ral(5019, "Capri blue", 10, 66, 120));
            // Repeats the name of 5011 with a different colour. Names are not unique, so look
            // entries up by RalID, not by Name.
            Add(new Ral(5020, "Steel blue", 5, 51, 51));
            Add(new Ral(5021, "Water blue", 26, 122, 99));
            Add(new Ral(5022, "Night blue", 0, 8, 79));
            Add(new Ral(5023, "Distant blue", 46, 82, 143));
            Add(new Ral(5024, "Pastel blue", 87, 140, 171));
            // Start of the 6000 block; 6030 and 6031 are absent, so those IDs give black.
            Add(new Ral(6000, "Patina green", 51, 120, 84));
            Add(new Ral(6001, "Emerald green", 38, 102, 81));
            Add(new Ral(6002, "Leaf green", 38, 87, 33));
            Add(new Ral(6003, "Olive green", 61, 69, 46));
            Add(new Ral(6004, "Blue green", 13, 59, 46));
            Add(new Ral(6005, "Moss green", 10, 56, 31));
            Add(new Ral(6006, "Grey olive", 41, 43, 46));
            Add(new Ral(6007, "Bottle green", 28, 38, 23));
            Add(new Ral(6008, "Brown green", 33, 33, 26));
            Add(new Ral(6009, "Fir green", 23, 41, 28));
            Add(new Ral(6010, "Grass green", 54, 105, 38));
            Add(new Ral(6011, "Reseda green", 94, 125, 79));
            Add(new Ral(6012, "Black green", 31, 46, 43));
            Add(new Ral(6013, "Reed green", 117, 115, 79));
            Add(new Ral(6014, "Yellow olive", 51, 48, 38));
            Add(new Ral(6015, "Black olive", 41, 43, 38));
            Add(new Ral(6016, "Turquoise green", 15, 112, 51));
            Add(new Ral(6017, "Yellow green", 64, 130, 54));
            Add(new Ral(6018, "May green", 79, 168, 51));
            Add(new Ral(6019, "Pastel green", 191, 227, 186));
            Add(new Ral(6020, "Chrome green", 38, 56, 41));
            Add(new Ral(6021, "Pale green", 133, 166, 122));
            Add(new Ral(6022, "Olive drab", 43, 38, 28));
            Add(new Ral(6024, "Traffic green", 36, 145, 64));
            Add(new Ral(6025, "Fern green", 74, 110, 51));
            Add(new Ral(6026, "Opal green", 10, 92, 51));
            Add(new Ral(6027, "Light green", 125, 204, 189));
            Add(new Ral(6028, "Pine green", 38, 74, 51));
            Add(new Ral(6029, "Mint green", 18, 120, 38));
            Add(new Ral(6032, "Signal green", 41, 138, 64));
            Add(new Ral(6033, "Mint turquoise", 66, 140, 120));
            Add(new Ral(6034, "Pastel turquoise", 125, 189, 181));
            // The 7000 block is the longest run in the table. Some names are kept in German as
            // written, so any match by name must use them exactly as they appear.
            Add(new Ral(7000, "Squirrel grey", 115, 133, 145));
            Add(new Ral(7001, "Silver grey", 135, 148, 166));
            Add(new Ral(7002, "Olive grey", 122, 117, 97));
            Add(new Ral(7003, "Moss grey", 112, 112, 97));
            Add(new Ral(7004, "Signal grey", 156, 156, 166));
            Add(new Ral(7005, "Mouse grey", 97, 105, 105));
            Add(new Ral(7006, "Beige grey", 107, 97, 87));
            Add(new Ral(7008, "Khaki grey", 105, 84, 56));
            Add(new Ral(7009, "Green grey", 77, 82, 74));
            Add(new Ral(7010, "Tarpaulin grey", 74, 79, 74));
            Add(new Ral(7011, "Iron grey", 64, 74, 84));
            Add(new Ral(7012, "Basalt grey", 74, 84, 89));
            Add(new Ral(7013, "Brown grey", 71, 66, 56));
            Add(new Ral(7015, "Slate grey", 61, 66, 82));
            Add(new Ral(7016, "Anthracite grey", 38, 46, 56));
            Add(new Ral(7021, "Black grey", 26, 33, 41));
            Add(new Ral(7022, "Umbra grey", 61, 61, 59));
            Add(new Ral(7023, "Concrete grey", 122, 125, 117));
            Add(new Ral(7024, "Graphite grey", 48, 56, 69));
            Add(new Ral(7026, "Granite grey", 38, 51, 56));
            Add(new Ral(7030, "Stone grey", 145, 143, 135));
            Add(new Ral(7031, "Blue grey", 77, 92, 107));
            Add(new Ral(7032, "Pebble grey", 189, 186, 171));
            Add(new Ral(7033, "Cement grey", 122, 130, 117));
            Add(new Ral(7034, "Yellow grey", 143, 135, 112));
            Add(new Ral(7035, "Light grey", 212, 217, 219));
            Add(new Ral(7036, "Platinum grey", 158, 150, 156));
            Add(new Ral(7037, "Dusty grey", 122, 125, 128));
            Add(new Ral(7038, "Agate grey", 186, 189, 186));
            Add(new Ral(7039, "Quartz grey", 97, 94, 89));
            Add(new Ral(7040, "Window grey", 158, 163, 176));
            Add(new Ral(7042, "Verkehrsgrau A", 143, 150, 153));
            Add(new Ral(7043, "Verkehrsgrau B", 64, 69, 69));
            Add(new Ral(7044, "Silk grey", 194, 191, 184));
            Add(new Ral(7045, "Telegrau 1", 143, 148, 158));
            Add(new Ral(7046, "Telegrau 2", 120, 130, 140));
            Add(new Ral(7047, "Telegrau 4", 217, 214, 219));
            Add(new Ral(8000, "Green brown", 125, 92, 56));
            Add(new Ral(8001, "Ocher brown", 145, 82, 46));
            Add(new Ral(8002, "Signal brown", 110, 59, 58));
            Add(new Ral(8003, "Clay brown", 115, 59, 36));
            Add(new Ral(8004, "Copper brown", 133, 56, 43));
            Add(new Ral(8007, "Fawn brown", 94, 51, 33));
            Add(new Ral(8008, "Olive brown", 99, 61, 36));
            Add(new Ral(8011, "Nut brown", 71, 38, 28));
            Add(new Ral(8012, "Red brown", 84, 31, 31));
            Add(new Ral(8014, "Sepia brown", 56, 38, 28));
            Add(new Ral(8015, "Chestnut brown", 77, 31, 28));
            Add(new Ral(8016, "Mahogany brown", 61, 31, 28));
            Add(new Ral(8017, "Chocolate brown", 46, 28, 28));
            Add(new Ral(8019, "Grey brown", 43, 38, 41));
            Add(new Ral(8022, "Black brown", 13, 8, 13));
            Add(new Ral(8023, "Orange brown", 156, 69, 41));
            Add(new Ral(8024, "Beige brown", 110, 64, 48));
            Add(new Ral(8025, "Pale brown", 102, 74, 61));
            Add(new Ral(8028, "Terra brown", 64, 46, 33));
            // Start of the 9000 block, at 9001. Only 9003 is (255, 255, 255); 9010 and 9016 differ
            // from it in the red channel.
            Add(new Ral(9001, "Cream", 252, 252, 240));
            Add(new Ral(9002, "Grey white", 240, 237, 230));
            Add(new Ral(9003, "Signal white", 255, 255, 255));
            // 9004 and 9005 are the black entries, yet, like every other entry, neither equals the
            // pure black used as the fallback.
            Add(new Ral(9004, "Signal black", 28, 28, 33));
            Add(new Ral(9005, "Jet black", 3, 5, 10));
            Add(new Ral(9006, "White aluminium", 166, 171, 181));
            Add(new Ral(9007, "Grey aluminium", 125, 122, 120));
            Add(new Ral(9010, "Pure white", 250, 255, 255));
            Add(new Ral(9011, "Graphite black", 13, 18, 26));
            Add(new Ral(9016, "Traffic white", 252, 255, 255));
            Add(new Ral(9017, "Traffic black", 20, 23, 28));
            Add(new Ral(9018, "Papyrus white", 219, 227, 222));
        }

        /// <summary>
        /// Takes an Int16 RAL ID, not a list position. A constant such as 1000 converts implicitly
        /// and reaches this indexer. An int variable does not convert to Int16, so it selects
        /// List&lt;Ral&gt;'s positional indexer instead, which returns a Ral and throws for
        /// positions past the end.
        /// </summary>
        public Color this[Int16 id] {
            get {
                // Scans the list in insertion order, so if a caller adds a second entry with an
                // existing ID, the earlier entry is the one returned.
                var res = this.FirstOrDefault(ral => ral.RalID == id);
                if (res == null) {
                    // No entry in the table is (0, 0, 0). While only Fill's entries are present, a
                    // black result means the ID was not found; for example, 1008 gives black.
                    return Color.Black;
                } else {
                    // This FromArgb overload sets alpha to 255, and the Int16 values widen to int.
                    return Color.FromArgb(res.R, res.G, res.B);
                }
            }
        }
    }
}
