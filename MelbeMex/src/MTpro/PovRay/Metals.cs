/*
 * Holds POV-Ray scene text as one C# constant: three metal finishes of rising brilliance, specular
 * and reflection, and four textures that pair a grey or brass colour with one of them.
 */
namespace MTpro.PovRay
{
    /// <summary>
    /// Text of the metals.inc file written beside each scene: finishes and textures for metal
    /// parts.
    /// </summary>
    internal static class Metals
    {
        /// <summary>
        /// The textures use the finishes by name, so the finish declarations must stay above them;
        /// POV-Ray colours are rgb values from 0 to 1.
        /// </summary>
        public const string data =
@"// Metal finishes and textures
#declare F_MetalA = finish { ambient 0.25 brilliance 2 diffuse 0.6 metallic specular 0.2 roughness 0.05 reflection 0.1 }
#declare F_MetalB = finish { ambient 0.15 brilliance 4 diffuse 0.5 metallic specular 0.6 roughness 0.02 reflection 0.25 }
#declare F_MetalC = finish { ambient 0.1 brilliance 6 diffuse 0.4 metallic specular 0.8 roughness 0.01 reflection 0.4 }
#declare T_Chrome = texture { pigment { color rgb <0.75, 0.75, 0.78> } finish { F_MetalC } }
#declare T_Steel = texture { pigment { color rgb <0.55, 0.56, 0.58> } finish { F_MetalB } }
#declare T_Aluminium = texture { pigment { color rgb <0.77, 0.78, 0.8> } finish { F_MetalA } }
#declare T_Brass = texture { pigment { color rgb <0.71, 0.57, 0.26> } finish { F_MetalB } }
";
    }
}
