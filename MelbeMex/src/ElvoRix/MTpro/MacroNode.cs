/*
 * Represents one placed macro. Parameters created in Init hold an activity flag, a position, a
 * rotation in degrees, Ks, a mirror flag, the macro path relative to Global.Params.MacPath, a
 * material name and BPath. GetOrigin and GetRotation return the position and rotation as vectors.
 * GetPlaceMac combines these with an MTproMacro's position and Phi angle and with an offset to
 * build a CPlaceMac. GenerateBPath fills BPath from the macro file that the material refers to.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class MacroNode : NodeObject, IEid
    {
        public uint Eid { get; set; }
        /// <summary>
        /// Follows the XmlSerializer ShouldSerialize pattern, so Eid is written only when
        /// Root.IsMtsx is false.
        /// </summary>
        public bool ShouldSerializeEid()
        {
            return !Root.IsMtsx;
        }

        public override int ImageIndex
        {
            get
            {
                return (int) Icons.Macro;    
            }
        }

        [XmlIgnore]
        public ParFloat Act
        {
            get
            {
                return Parameters.Get<ParFloat>("Act");
            }
        }

        [XmlIgnore]
        public ParFloat X
        {
            get
            {
                return Parameters.Get<ParFloat>("X");
            }
        }

        [XmlIgnore]
        public ParFloat Y
        {
            get
            {
                return Parameters.Get<ParFloat>("Y");
            }
        }

        [XmlIgnore]
        public ParFloat Z
        {
            get
            {
                return Parameters.Get<ParFloat>("Z");
            }
        }

        [XmlIgnore]
        public ParFloat Rx
        {
            get
            {
                return Parameters.Get<ParFloat>("Rx");
            }
        }

        [XmlIgnore]
        public ParFloat Ry
        {
            get
            {
                return Parameters.Get<ParFloat>("Ry");
            }
        }

        [XmlIgnore]
        public ParFloat Rz
        {
            get
            {
                return Parameters.Get<ParFloat>("Rz");
            }
        }

        [XmlIgnore]
        public ParFloat Ks
        {
            get
            {
                return Parameters.Get<ParFloat>("Ks");
            }
        }

        [XmlIgnore]
        public ParFloat MirXY
        {
            get
            {
                return Parameters.Get<ParFloat>("MirXY");
            }
        }

        [XmlIgnore]
        public ParString MPath
        {
            get
            {
                return Parameters.Get<ParString>("MPath");
            }
        }

        [XmlIgnore]
        public ParString Mat
        {
            get
            {
                return Parameters.Get<ParString>("Mat");
            }
        }

        [XmlIgnore]
        public ParString BPath
        {
            get
            {
                return Parameters.Get<ParString>("BPath");
            }
        }

        /// <summary>
        /// Path.Combine returns MPath.Value unchanged when it is a rooted path, and MacPath is then
        /// ignored.
        /// </summary>
        [XmlIgnore]
        public string FullPathFileName
        {
            get
            {
                return Path.Combine(Global.Params.MacPath, MPath.Value);
            }
        }

        public MacroNode()
        {
            Init();
        }


        public MacroNode(string name) : base(name)
        {
            Init();
        }

        /// <summary>
        /// Unlike the other constructors, this one does not call Init, so no parameters are added
        /// here.
        /// </summary>
        public MacroNode(NodeObject node) : base(node)
        {

        }


        public override NodeObject Clone()
        {
            return new MacroNode(this);
        }





        /// <summary>
        /// Act defaults to 1, so a new macro starts active, and Ks also defaults to 1. The method
        /// is virtual, so subclasses can extend the parameter set.
        /// </summary>
        protected virtual void Init()
        {
            Parameters.Add(new ParFloat("Act", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Act", "Aktivnost"), 1));
            Parameters.Add(new ParFloat("X", true, LangSupp.MTpro.LoadString("X", "Položaj X"), 0));
            Parameters.Add(new ParFloat("Y", true, LangSupp.MTpro.LoadString("Y", "Položaj Y"), 0));
            Parameters.Add(new ParFloat("Z", true, LangSupp.MTpro.LoadString("Z", "Položaj Z"), 0));
            Parameters.Add(new ParFloat("Rx", true, LangSupp.MTpro.LoadString("Rx", "Rotacija okrog x"), 0));
            Parameters.Add(new ParFloat("Ry", true, LangSupp.MTpro.LoadString("Ry", "Rotacija okrog y"), 0));
            Parameters.Add(new ParFloat("Rz", true, LangSupp.MTpro.LoadString("Rz", "Rotacija okrog z"), 0));
            Parameters.Add(new ParFloat("Ks", false, LangSupp.MTpro.LoadString("Ks", "Koordinatni sistem"), 1));
            Parameters.Add(new ParFloat("MirXY", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("MirXY", "Zrcaljenje v XY"), 0));

            Parameters.Add(new ParString("MPath", LangSupp.MTpro.LoadString("MPath", "Pot do makra"), ""));
            Parameters.Add(new ParString("Mat", LangSupp.MTpro.LoadString("Mat", "Material"), ""));

            Parameters.Add(new ParString("BPath", LangSupp.MTpro.LoadString("BPath", "Delna pot do makra"), ""));
        }





        public override CVector3D GetOrigin()
        {
            return new CVector3D(X.Value, Y.Value, Z.Value);
        }

        public override CVector3D GetRotation()
        {
            return new CVector3D(Rx.Value, Ry.Value, Rz.Value);
        }




        /// <summary>
        /// Places the node's point in a matrix, lets rotationHandler transform it, then rotates the
        /// result about Z by mac.Phi. The rotated origin and the Euler angles taken from that
        /// matrix feed the placement.
        /// </summary>
        public CPlaceMac GetPlaceMac(MTproMacro mac, CVector3D multiplyOffset, RotationHandler rotationHandler)
        {
            double trAngleX = 0, trAngleY = 0, trAngleZ = 0;
            CPoint3D point = new CPoint3D(X.Value, Y.Value, Z.Value);
            CMat44 mat = new CMat44();
            mat.Origin = point;
            // rotationHandler is applied before the Phi rotation, so the origin and angles read
            // below include both transforms.
            mat = rotationHandler.ApplyTo(this, mat);
            
            CMat44 mat2 = new CMat44();
            mat2.RotateAxisZ(mac.Phi);

            mat *= mat2;
            point = mat.Origin;
            trAngleX = mat.GetEulerX();
            trAngleY = mat.GetEulerY();
            trAngleZ = mat.GetEulerZ();

            // multiplyOffset is rotated in the XY plane by mac.Phi before it is added, while z is
            // added as is. For example, with Phi = π/2 and an offset of (10, 0, 5), cos is 0 and
            // sin is 1, so the offset adds (0, 10, 5) to mac.Position + point.
            CPlaceMac plMac = new CPlaceMac()
            {
                dpt = new CPoint3D(mac.Position.x + point.x + (multiplyOffset.x * Math.Cos(mac.Phi) - multiplyOffset.y * Math.Sin(mac.Phi)), mac.Position.y + point.y + (multiplyOffset.x * Math.Sin(mac.Phi) + multiplyOffset.y * Math.Cos(mac.Phi)), mac.Position.z + point.z + multiplyOffset.z),
                flags = PlaceMacFlags.DrawMacroContours | PlaceMacFlags.BeamSawViewHWT | PlaceMacFlags.BorderSawViewHWT,
                dcs = Matrix4x4.GetKs(Ks.ValueInt)
            };
            // The rotations start from the matrix chosen by Ks and apply X, then Y, then Z. Each
            // one adds the node's own angle, converted from degrees, to the Euler angle taken from
            // the transformed matrix.
            plMac.dcs.RotateAxisX(MtConvert.DegToRad(Rx.Value) + trAngleX);
            plMac.dcs.RotateAxisY(MtConvert.DegToRad(Ry.Value) + trAngleY);
            plMac.dcs.RotateAxisZ(MtConvert.DegToRad(Rz.Value) + trAngleZ);

            // When mirroring is off, fac keeps whatever default CPlaceMac gives it.
            if (MirXY.ValueBool)
            {
                plMac.fac = -1;
            }

            return plMac;
        }

        /// <summary>
        /// Returns true and leaves BPath unchanged when the material names no macro. It returns
        /// false only when the named macro file is missing.
        /// </summary>
        public bool GenerateBPath()
        {
            Material mat = Material.Create(Mat.Value);
            if (!string.IsNullOrEmpty(mat.Macro))
            {
                string path = Path.Combine(Global.Params.MacPath, mat.Macro);
                if (File.Exists(path))
                {
                    string directory = Path.GetDirectoryName(path);
                    // For example, if MacPath has 6 characters and no trailing separator, a macro
                    // "Sub\a.mac" sits in MacPath + "\Sub", so BPath becomes "\Sub" with its
                    // leading separator. A macro directly in MacPath gives an equal length, so
                    // BPath is set to "".
                    if (directory.Length > Global.Params.MacPath.Length)
                    {
                        BPath.Value = directory.Substring(Global.Params.MacPath.Length);
                    }
                    else
                    {
                        BPath.Value = "";
                    }
                }
                else
                {
                    // A message box is shown and false is returned, and BPath keeps its previous
                    // value.
                    MessageBox.Show("File " + path + " does not exist!");
                    return false;
                }
            }

            return true;
        }

    }

}
