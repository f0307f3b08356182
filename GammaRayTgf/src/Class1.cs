/*
 * Exposes a scene-building API as nested static classes. Every public method passes its arguments
 * unchanged to a matching Module1 member and returns whatever that member returns. No class here
 * keeps a field, so all state lives behind Module1. None of the wrappers checks arguments or call
 * order, so any sequencing rule, and any failure on bad input, comes from Module1. The struct
 * overloads only split a struct into its scalar fields. The pointer members need an unsafe context
 * in the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace GammaRayTgf
{
    /// <summary>
    /// Value types shared with callers. The Position and SurfaceColor overloads take TGF_VECTOR and
    /// TGF_COLOR and hand their fields on one by one, so those calls never pass a struct layout to
    /// Module1.
    /// </summary>
    public class Definitions
    {
        /// <summary>
        /// SurfaceColor forwards the channels without clamping or scaling, so they reach Module1
        /// exactly as given.
        /// </summary>
        public struct TGF_COLOR
        {
            public double red;
            public double green;
            public double blue;
        }

        /// <summary>
        /// The fields are paired by axis (min_x, max_x, min_y, max_y) rather than min corner then
        /// max corner. C# structs default to sequential layout, so anything that reads this struct
        /// by position depends on that order.
        /// </summary>
        public struct TGF_EXTENT_2D
        {
            public double min_x;
            public double max_x;
            public double min_y;
            public double max_y;
        }

        public struct TGF_VECTOR
        {
            public double x;
            public double y;
            public double z;
        }

        public struct TGF_VECTOR_2D
        {
            public double u;
            public double v;
        }

        /// <summary>
        /// Holds position, normal and texture coordinate in the same order as the eight-argument
        /// VertexAdd overload takes them.
        /// </summary>
        public struct TGF_VERTEX
        {
            public double x;
            public double y;
            public double z;
            public double nx;
            public double ny;
            public double nz;
            public double u;
            public double v;

        }

    }

    /// <summary>
    /// The four VertexAdd overloads differ only in which of normal and texture coordinate they
    /// carry. Each passes exactly the values it receives, and no defaults are filled in here for
    /// the parts it omits.
    /// </summary>
    public class Geometry
    {
        public static void Initialize()
        {
            Module1.GeometryInitialize();
        }

        /// <summary>
        /// Position plus texture coordinate, with no normal.
        /// </summary>
        public static void VertexAdd(double vertexX, double vertexY, double vertexZ, double vertexU, double vertexV)
        {
            Module1.GeometryVertexAdd(vertexX, vertexY, vertexZ, vertexU, vertexV);
        }

        public static void VertexAdd(double vertexX, double vertexY, double vertexZ, double vertexNx, double vertexNy, double vertexNz, double vertexU, double vertexV)
        {
            Module1.GeometryVertexAdd(vertexX, vertexY, vertexZ, vertexNx, vertexNy, vertexNz, vertexU, vertexV);
        }

        /// <summary>
        /// Position plus normal, with no texture coordinate.
        /// </summary>
        public static void VertexAdd(double vertexX, double vertexY, double vertexZ, double vertexNx, double vertexNy, double vertexNz)
        {
            Module1.GeometryVertexAdd(vertexX, vertexY, vertexZ, vertexNx, vertexNy, vertexNz);
        }

        public static void VertexAdd(double vertexX, double vertexY, double vertexZ)
        {
            Module1.GeometryVertexAdd(vertexX, vertexY, vertexZ);
        }

        public static void MoveDrawAddMove()
        {
            Module1.GeometryMoveDrawAddMove();
        }

        public static void MoveDrawAddDraw()
        {
            Module1.GeometryMoveDrawAddDraw();
        }

        /// <summary>
        /// FacetStart and FacetEnd bracket one facet, made of the vertices added between them;
        /// FacetSetIndex gives it its material index.
        /// </summary>
        public static void FacetStart()
        {
            Module1.GeometryFacetStart();
        }

        /// <summary>
        /// The index goes on unchecked. A value taken from Material.GetIndex needs testing first,
        /// because the -1 it gives for an unknown name would be forwarded here as is.
        /// </summary>
        public static void FacetSetIndex(int index)
        {
            Module1.GeometryFacetSetIndex(index);
        }

        public static void FacetEnd()
        {
            Module1.GeometryFacetEnd();
        }

        public static void DefinitionStart()
        {
            Module1.GeometryDefinitionStart();
        }

        public static void DefinitionEnd()
        {
            Module1.GeometryDefinitionEnd();
        }

        /// <summary>
        /// Returns Module1's int unchanged; this class adds no offset or range check.
        /// </summary>
        public static int GetCurrentDefinitionIndex()
        {
            return Module1.GeometryGetCurrentDefinitionIndex();
        }

        /// <summary>
        /// The caller must be in an unsafe context and point at storage for a whole TGF_EXTENT,
        /// such as the address of a local. The pointer is handed on as is and is not checked for
        /// null here.
        /// </summary>
        unsafe public static void GetExtent(TGF_EXTENT* geometryExtent)
        {
            Module1.GeometryGetExtent(geometryExtent);
        }

        public static void CalculatePointNormals(int definitionIndex)
        {
            Module1.GeometryCalculatePointNormals(definitionIndex);
        }

        public static void SetUnitFactor(double mFactor)
        {
            Module1.GeometrySetUnitFactor(mFactor);
        }

        /// <summary>
        /// Reads the factor from Module1, since this class keeps no copy of what SetUnitFactor
        /// passed.
        /// </summary>
        public static double GetUnitFactor()
        {
            return Module1.GeometryGetUnitFactor();
        }

        /// <summary>
        /// The factor is forwarded unchecked, so zero or negative values reach Module1 unchanged.
        /// </summary>
        public static void VerticesScale(double scaleFactor)
        {
            Module1.GeometryVerticesScale(scaleFactor);
        }
    }

    /// <summary>
    /// The nested Properties setters take no camera argument. Which camera they affect is therefore
    /// decided by state inside Module1, not by anything passed here.
    /// </summary>
    public class Cameras
    {
        public static void Initialize()
        {
            Module1.CamerasInitialize();
        }

        public static void Add()
        {
            Module1.CameraAdd();
        }

        public class Properties
        {
            public static void Initialize()
            {
                Module1.CameraPropertiesInitialize();
            }

            public static void Name(string name)
            {
                Module1.CameraPropertiesName(name);
            }

            /// <summary>
            /// Splits the vector into x, y, z, so it behaves the same as the three-double overload
            /// below.
            /// </summary>
            public static void Position(Definitions.TGF_VECTOR position)
            {
                Module1.CameraPropertiesPosition(position.x, position.y, position.z);
            }

            public static void Position(double x, double y, double z)
            {
                Module1.CameraPropertiesPosition(x, y, z);
            }

            public static void Viewpoint(double x, double y, double z)
            {
                Module1.CameraPropertiesViewpoint(x, y, z);
            }

            public static void FocalLength(double focalLength)
            {
                Module1.CameraPropertiesFocalLength(focalLength);
            }

            public static void UpVector(double x, double y, double z)
            {
                Module1.CameraPropertiesUpVector(x, y, z);
            }

            public static void TypeParallel()
            {
                Module1.CameraPropertiesTypeParallel();
            }

            public static void TypePerspective()
            {
                Module1.CameraPropertiesTypePerspective();
            }
        }
    }

    /// <summary>
    /// Kept apart from Cameras: its Initialize, Add and Properties call different Module1 members.
    /// It has Angle where Cameras has FocalLength, and it has no name, up vector or projection
    /// type.
    /// </summary>
    public class OpenGLCamera
    {
        public static void Initialize()
        {
            Module1.OpenGLCamerasInitialize();
        }
        public static void Add()
        {
            Module1.OpenGLCameraAdd();
        }

        public class Properties
        {
            public static void Initialize()
            {
                Module1.OpenGLCameraPropertiesInitialize();
            }

            public static void Position(double x, double y, double z)
            {
                Module1.OpenGLCameraPropertiesPosition(x, y, z);
            }

            public static void Viewpoint(double x, double y, double z)
            {
                Module1.OpenGLCameraPropertiesViewpoint(x, y, z);
            }

            public static void Angle(double angle)
            {
                Module1.OpenGLCameraPropertiesAngle(angle);
            }
        }
    }

    /// <summary>
    /// As with cameras, the Properties setters carry no light identifier, so the light they
    /// describe is chosen inside Module1.
    /// </summary>
    public class Light
    {
        public static void Initialize()
        {
            Module1.LightsInitialize();
        }
        public static void Add()
        {
            Module1.LightAdd();
        }

        public class Properties
        {
            public static void Initialize()
            {
                Module1.LightPropertiesInitialize();
            }

            public static void Name(string name)
            {
                Module1.LightPropertiesName(name);
            }

            public static void Position(Definitions.TGF_VECTOR position)
            {
                Module1.LightPropertiesPosition(position.x, position.y, position.z);
            }

            public static void Color(double red, double green, double blue)
            {
                Module1.LightPropertiesColor(red, green, blue);
            }

            public static void Position(double x, double y, double z)
            {
                Module1.LightPropertiesPosition(x, y, z);
            }

            public static void Direction(double x, double y, double z)
            {
                Module1.LightPropertiesDirection(x, y, z);
            }

            /// <summary>
            /// A light type is picked by which of the four Type methods is called, not by an
            /// argument. What happens if several are called for one light depends on Module1.
            /// </summary>
            public static void TypeAmbient()
            {
                Module1.LightPropertiesTypeAmbient();
            }

            public static void TypePoint()
            {
                Module1.LightPropertiesTypePoint();
            }

            public static void TypeSun()
            {
                Module1.LightPropertiesTypeSun();
            }

            public static void TypeSpot()
            {
                Module1.LightPropertiesTypeSpot();
            }

            public static void Cone(double cone)
            {
                Module1.LightPropertiesCone(cone);
            }

            public static void Attenuation(double attenuation)
            {
                Module1.LightPropertiesAttenuation(attenuation);
            }

            public static void Spot(double spot)
            {
                Module1.LightPropertiesSpot(spot);
            }

            /// <summary>
            /// Takes no argument, so this class offers no call that turns shadows back on.
            /// </summary>
            public static void ShadowOff()
            {
                Module1.LightPropertiesShadowOff();
            }

            public static void IsLightFromCamera()
            {
                Module1.LightPropertiesIsLightFromCamera();
            }
        }
    }

    public class Material
    {
        public static void Initialize()
        {
            Module1.MaterialInitialize();
        }
        public static void Add()
        {
            Module1.MaterialAdd();
        }

        /// <summary>
        /// Whether a material of that name has been added since Initialize.
        /// </summary>
        public static bool AlreadyExists(string name)
        {
            return Module1.MaterialAlreadyExists(name);
        }

        /// <summary>
        /// The index given to the added material of that name, -1 when there is none.
        /// </summary>
        public static int GetIndex(string name)
        {
            return Module1.MaterialGetIndex(name);
        }

        public class Properties
        {
            public static void Initialize()
            {
                Module1.MaterialPropertiesInitialize();
            }

            public static void InitializeCatalogMaterial()
            {
                Module1.MaterialPropertiesInitializeCatalogMaterial();
            }

            public static void Name(string name)
            {
                Module1.MaterialPropertiesName(name);
            }

            /// <summary>
            /// Module1 returns a char pointer. String(char*) copies the UTF-16 characters up to the
            /// first null into a new managed string, so the result stays valid whatever later
            /// becomes of that buffer.
            /// </summary>
            unsafe public static string GetName()
            {
                return new String(Module1.MaterialPropertiesGetName());
            }

            public static void EmissionColor(double red, double green, double blue)
            {
                Module1.MaterialPropertiesEmissionColor(red, green, blue);
            }

            public static void SurfaceColor(double red, double green, double blue)
            {
                Module1.MaterialPropertiesSurfaceColor(red, green, blue);
            }

            public static void SurfaceColor(Definitions.TGF_COLOR color)
            {
                Module1.MaterialPropertiesSurfaceColor(color.red, color.green, color.blue);
            }

            public static void SpecularColor(double red, double green, double blue)
            {
                Module1.MaterialPropertiesSpecularColor(red, green, blue);
            }

            public static void SpecularIntensity(double intensity)
            {
                Module1.MaterialPropertiesSpecularIntensity(intensity);
            }

            public static void ReflectionColor(double red, double green, double blue)
            {
                Module1.MaterialPropertiesReflectionColor(red, green, blue);
            }

            public static void ReflectionIntensity(double intensity)
            {
                Module1.MaterialPropertiesReflectionIntensity(intensity);
            }

            public static void TransparencyColor(double red, double green, double blue)
            {
                Module1.MaterialPropertiesTransparencyColor(red, green, blue);
            }

            public static void TransparencyIntensity(double intensity)
            {
                Module1.MaterialPropertiesTransparencyIntensity(intensity);
            }

            /// <summary>
            /// Copies the returned characters the same way GetName does, ending at the first null.
            /// </summary>
            unsafe public static string GetTextureFilename()
            {
                return new String(Module1.MaterialPropertiesGetTextureFilename());
            }

            public static void Index(int index)
            {
                Module1.MaterialPropertiesIndex(index);
            }

            /// <summary>
            /// Texture size and the offsets below are forwarded as given; a zero or negative value
            /// is not rejected here.
            /// </summary>
            public static void USize(double size)
            {
                Module1.MaterialPropertiesUSize(size);
            }

            public static void VSize(double size)
            {
                Module1.MaterialPropertiesVSize(size);
            }

            public static void UOffset(double offset)
            {
                Module1.MaterialPropertiesUOffset(offset);
            }

            public static void VOffset(double offset)
            {
                Module1.MaterialPropertiesVOffset(offset);
            }
        }
    }

    /// <summary>
    /// Each of the four SetVertexType methods selects one vertex format with no argument.
    /// GetVertexType reports the current choice as an int whose values belong to Module1, not to
    /// this class.
    /// </summary>
    public class FileOperations
    {
        public static void SetVertexTypeVertexOnly()
        {
            Module1.FileOperationsSetVertexTypeVertexOnly();
        }

        public static void SetVertexTypeVertexWithNormal()
        {
            Module1.FileOperationsSetVertexTypeVertexWithNormal();
        }

        public static void SetVertexTypeVertexWithNormalAndTexture()
        {
            Module1.FileOperationsSetVertexTypeVertexWithNormalAndTexture();
        }

        public static void SetVertexTypeVertexWithoutNormalWithTexture()
        {
            Module1.FileOperationsSetVertexTypeVertexWithoutNormalWithTexture();
        }

        public static int GetVertexType()
        {
            return Module1.FileOperationsGetVertexType();
        }

        /// <summary>
        /// The text written at the head of the scene files, naming the program that made them.
        /// </summary>
        public static void SetOriginTag(string tag)
        {
            Module1.FileOperationsSetOriginTag(tag);
        }

        /// <summary>
        /// Writes the whole scene (materials, cameras, lights, geometry) to the named file.
        /// </summary>
        public static void WriteTgfFile(string path)
        {
            Module1.FileOperationsWriteTgfFile(path);
        }

        /// <summary>
        /// Writes the project settings (materials, cameras, lights) without the geometry.
        /// </summary>
        public static void WriteParFile(string path)
        {
            Module1.FileOperationsWriteParFile(path);
        }
    }

    /// <summary>
    /// ProcessMessages and TimerStart pass nothing and get nothing back. TimerEnd returns Module1's
    /// double; this class fixes no time unit for it.
    /// </summary>
    public class Utilities
    {
        public static void ProcessMessages()
        {
            Module1.UtilitiesProcessMessages();
        }

        public static void TimerStart()
        {
            Module1.UtilitiesTimerStart();
        }

        public static double TimerEnd()
        {
            return Module1.UtilitiesTimerEnd();
        }
    }
}

/// <summary>
/// Sized to 48 bytes, room for six doubles, though only one field is declared. A TGF_EXTENT local
/// therefore gives GetExtent 48 bytes of storage behind its pointer. Being outside the namespace,
/// it is named without the GammaRayTgf prefix.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
public struct TGF_EXTENT
{
    /// <summary>
    /// The only declared field, and it is private. Managed code can reach the rest of the 48 bytes
    /// only through a pointer.
    /// </summary>
    private double data;
}
