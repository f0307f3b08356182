/*
 * Describes a point on a wall of a room by an offset, the wall end it is measured from and a mode
 * flag. It can turn that point into 3D coordinates, a red marker line, or a comma-separated text
 * record. Wall and Side are hidden from the property grid, while Odmik and Type are edited there,
 * with Type shown through a converter with two localized labels. GetFromString reads back the
 * record written by ToString and resolves the wall by name in the given room.
 */
using System;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using VelraLin.LanguageSupport;


using VelraLin;

namespace Telvoro
{
    public class MansardaRezPoint
    {
        [System.ComponentModel.Browsable(false)]
        public Wall Wall {get;set;}

        [System.ComponentModel.Browsable(false)]
        public bool Side { get; set; }

        [DescriptionEx("Odmik")]
        [DisplayNameEx("Odmik")]
        public double Odmik { get; set; }

        [DisplayNameEx("Vrsta odmika")]
        [DescriptionEx("Vrsta odmika")]
        [System.ComponentModel.TypeConverter(typeof(MansardaRezPointTypeConverter))]
        public bool Type { get; set; }

        public MansardaRezPoint()
        {
        }

        /// <summary>
        /// Copies the offset and mode from a template point and binds the copy to the given wall,
        /// taking the side from the wall's ClickedSide.
        /// </summary>
        public MansardaRezPoint(MansardaRezPoint pnt,Wall wall)
        {
            Type = pnt.Type;
            Odmik = pnt.Odmik;
            Side = wall.ClickedSide;
            Wall = wall;
        }

        /// <summary>
        /// Builds the point relative to the room's Mac3D position, after looking the wall up again
        /// by name in MainWalls. With Side true the first item's coordinate system is moved to the
        /// wall's PptEnd point; otherwise it is moved to its own origin. With Type true the offset
        /// becomes the height at that corner. With Type false the corner is moved by the offset
        /// through MoveRel, negated when Side is true, and the height is the room's Visina.
        /// </summary>
        public CPoint3D ToPoint3D()
        {
            Wall wall = Wall.Room.MainWalls.FindWall(Wall.name);
            CMat44 mat = wall.Items[0].ecs.Clone();

            double odmik;
            if (Side)
            {
                mat.Origin = wall.Minfo.ReadPoint2D("PptEnd").ToPoint3D();
                odmik = -Odmik;
            }
            else
            {
                mat.Translation = wall.Items[0].ecs.Origin - Wall.Room.Mac3D.Position;
                odmik = Odmik;

            }

            CPoint3D pnt;
            if (Type)
            {
                pnt = mat.Origin;
                pnt.z = Odmik;
            }
            else
            {
                mat.MoveRel(odmik, 0, 0);
                pnt = mat.Origin;
                pnt.z = Wall.Room.Visina;
            }

            return pnt;
        }

        /// <summary>
        /// Draws a red line from the point to the wall corner on its side, with Mac3D's position
        /// added back to get absolute coordinates, and passes Mac3D's id to CreateAsEntity. When
        /// Type is false the corner end is lifted to the start's height, so the line is level.
        /// </summary>
        public CMegaLine DrawLine3D()
        {
            CLin3D lin = new CLin3D();
            lin.pntStart = ToPoint3D()+Wall.Room.Mac3D.Position;
            if (Side)
                lin.pntEnd = Wall.Minfo.ReadPoint2D("PptEnd").ToPoint3D() + Wall.Room.Mac3D.Position;
            else
                lin.pntEnd = Wall.Items[0].ecs.Origin ;

            if (!Type)
                lin.pntEnd = new CPoint3D(lin.pntEnd.x, lin.pntEnd.y, lin.pntStart.z); 

            CMegaAttributes attr = new CMegaAttributes(MegaType.Line);
            attr.lay = 0xffff;
            attr.rgb = System.Drawing.Color.Red;
            attr.wid = 5;
            var line = lin.CreateAsEntity(attr, null, Wall.Room.Mac3D.id);
            Megacad.Redraw();

            return line;

        }

        /// <summary>
        /// Writes wall name, offset, side and type, in that order and separated by commas, as
        /// GetFromString expects.
        /// </summary>
        public override string ToString()
        {

            string data = "";
            data += Wall.name + ",";
            data += MtConvert.FormatUni(Odmik) + ",";
            data += MtConvert.FormatUni(Side) + ",";
            data += MtConvert.FormatUni(Type);

            return data;
        }

        /// <summary>
        /// Splits the record on commas and reads the four fields by position.
        /// </summary>
        public static MansardaRezPoint GetFromString(string data, Room room)
        {
            var p = new MansardaRezPoint();
            var parts = data.Split(',');
            p.Wall = room.MainWalls.FindWall(parts[0]);
            p.Odmik = MtConvert.StrToFloat(parts[1]);
            p.Side = MtConvert.StrToBool(parts[2]);
            p.Type = MtConvert.StrToBool(parts[3]);

            return p;
        }

    }

    /// <summary>
    /// Shows the Type flag in the property grid with localized labels for false and true.
    /// </summary>
    public class MansardaRezPointTypeConverter : MyBooleanConverter
    {
        public MansardaRezPointTypeConverter()
        {
            falseStr = LangSupp.MTpro.LoadString("PoDolzini");
            trueStr = LangSupp.MTpro.LoadString("Kolencni");
        }
    }


}
