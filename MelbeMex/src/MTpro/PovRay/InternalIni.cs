/*
 * Turns material settings into texture bitmaps and reads INI-style key/value files into named
 * sections. generateTexture either loads an image file or paints a solid colour tile, caches a
 * copy under the path or colour key, and passes a label built from that key and the mapping flags
 * to TextureLoader.buildTexture. generateImage2x builds a 2×2 tiled copy of a texture whose tiles
 * are mirrored according to the same flags. Ini keeps every section in one Groups map;
 * loadFromFile fills it, and getValue or set read and add entries, with "" as the default section.
 */
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace MTpro.PovRay
{
    /// <summary>
    /// Section name to that section's keys and values, as filled by Ini.loadFromFile and Ini.set.
    /// </summary>
    internal class Groups : Dictionary<string, Values>
    {
    }

    internal class Hole : List<int>
    {
    }
    internal class ImageUtils
    {
        private static int GL_CLAMP_TO_BORDER = 0;
        private static int GL_MIRRORED_REPEAT = 1;
        private static int GL_REPEAT = 2;

        private static Dictionary<string, System.Drawing.Bitmap> imageCache = new Dictionary<string, System.Drawing.Bitmap>();
        private static Dictionary<string, System.Drawing.Bitmap> textureImageCache = new Dictionary<string, System.Drawing.Bitmap>();

        /// <summary>
        /// With MapOnly1 set, both axes clamp and the mirror flags are ignored. Otherwise each axis
        /// repeats, mirrored where its flag is set. The bitmap comes back unchanged.
        /// </summary>
        private static System.Drawing.Bitmap detectWrappingFlags(System.Drawing.Bitmap texture, Par matInfo, out int wrapS, out int wrapT)
        {
            if (matInfo.MapOnly1)
            {
                wrapS = wrapT = GL_CLAMP_TO_BORDER;
                return texture;
            }

            wrapS = matInfo.MirrorMappingX ? GL_MIRRORED_REPEAT : GL_REPEAT;
            wrapT = matInfo.MirrorMappingY ? GL_MIRRORED_REPEAT : GL_REPEAT;
            return texture;
        }

        public static int generateTexture(Par matInfo, System.Drawing.Color defaultColor, int textureW, int textureH, out int outW, out int outH, out CVector2D textureAlign)
        {
            System.Drawing.Bitmap texture;
            bool genColor = false;
            string textureFN = matInfo.getTexturePath();
            int r = 0;
            int g = 0;
            int b = 0;
            // A path that is empty or all whitespace means there is no image, so a solid colour
            // tile is made instead. Its cache key is the colour, for example 255,0,0 gives
            // "255_0_0", so materials with the same colour share one entry.
            if (textureFN.Trim().Length == 0)
            {
                genColor = true;
                if (matInfo.hasColor())
                {
                    r = matInfo.ColorR;
                    g = matInfo.ColorG;
                    b = matInfo.ColorB;
                }
                else
                {
                    r = defaultColor.R;
                    g = defaultColor.G;
                    b = defaultColor.B;
                }

                textureFN = r.ToString() + "_" + g + "_" + b;
            }

            // Callers get a new Bitmap copied from the cached one and the cache keeps its own
            // copy, so a caller that changes or disposes its texture leaves the cache entry
            // intact.
            if (imageCache.ContainsKey(textureFN))
            {
                texture = new System.Drawing.Bitmap(imageCache[textureFN]);
            }
            else
            {
                if (genColor)
                {
                    int side = 32;
                    texture = new System.Drawing.Bitmap(side, side);
                    System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(texture);
                    System.Drawing.Color gg = System.Drawing.Color.FromArgb(r, g, b);
                    System.Drawing.SolidBrush s = new System.Drawing.SolidBrush(gg);
                    g2.FillRectangle(s, 0, 0, side, side);
                }
                else
                {
                    texture = new System.Drawing.Bitmap(textureFN);
                }

                imageCache[textureFN] = new System.Drawing.Bitmap(texture);
            }

            outW = texture.Width;
            outH = texture.Height;
            textureAlign = new CVector2D(1, 1);
            // The label adds the mirror and clamp flags and the size to the image key, so one
            // cached image can back several texture labels. For example a file key with
            // MirrorMappingX set and the others clear gives
            // "<key>_True_False_False_<SizeX>_<SizeY>".
            string lTextureLabelTexture = textureFN + "_" + matInfo.MirrorMappingX + "_" + matInfo.MirrorMappingY + "_" + matInfo.MapOnly1 + "_" + matInfo.SizeX + "_" + matInfo.SizeY;
            TextureLoader.buildTexture(lTextureLabelTexture, outW, outH, textureAlign);

            return 1;
        }

        /// <summary>
        /// Takes the same key generateTexture caches under: the file path, or "r_g_b" for a colour
        /// tile. A key that was never generated throws KeyNotFoundException.
        /// </summary>
        internal static System.Drawing.Bitmap getRawImageFromCache(string label)
        {
            return imageCache[label];
        }



        /// <summary>
        /// Tiles are W×H and land at x in {0, W} and y in {0, H}. rotFlip1 resets for each column
        /// and toggles after the top tile, so with MirrorMappingX the lower tile is flipped
        /// horizontally. rotFlip2 toggles after the left column, so with MirrorMappingY the right
        /// tiles get Rotate180FlipX, a vertical flip. With both flags set the bottom-right tile
        /// gets both flips, which amounts to a 180° rotation.
        /// </summary>
        internal static System.Drawing.Bitmap generateImage2x(System.Drawing.Bitmap texture, Par matInfo)
        {
            int w2x = texture.Width * 2;
            int h2x = texture.Height * 2;
            System.Drawing.Bitmap image2x = new System.Drawing.Bitmap(w2x, h2x);

            bool rotFlip1 = false;
            bool rotFlip2 = false;
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image2x);

            for (int x = 0; x < w2x; x += w2x / 2)
            {
                rotFlip1 = false;
                for (int y = 0; y < h2x; y += h2x / 2)
                {
                    System.Drawing.Bitmap part = new System.Drawing.Bitmap(texture);
                    if (rotFlip1)
                    {
                        part.RotateFlip(System.Drawing.RotateFlipType.RotateNoneFlipX);
                    }
                    if (rotFlip2)
                    {
                        part.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
                    }

                    g.DrawImage(part, x, y);

                    if (matInfo.MirrorMappingX)
                    {
                        rotFlip1 = !rotFlip1;
                    }
                }
                if (matInfo.MirrorMappingY)
                {
                    rotFlip2 = !rotFlip2;
                }
            }
            return image2x;
        }
    }

    internal class Ini
    {
        private string fileName;
        private string defaultGroup;
        private bool writable;

        private Groups groups;

        public Ini()
        {
            writable = true;
            defaultGroup = "";
            groups = new Groups();
        }

        public Groups getGroups()
        {
            return groups;
        }

        public bool loadFromFile(string fileName)
        {
            this.fileName = fileName;

            string line;
            Values props = new Values();
            // Key lines before the first [section] header are stored under this initial name
            // "123".
            string group = "123";

            StreamReader file = new StreamReader(fileName);
            while ((line = file.ReadLine()) != null)
            {
                line = line.Trim();
                // Trimmed lines shorter than three characters, and comments starting with '#', are
                // skipped.
                if (line.Length >= 3 && line[0] != '#')
                {
                    if (line[0] == '[')
                    {
                        // On each new header the previous section is stored, as a copy because
                        // props is cleared and reused. A section with no keys is not stored. A
                        // repeated header replaces the earlier section with the same name.
                        if (group.Length != 0)
                        {
                            if (props.Count > 0)
                            {
                                groups[group] = new Values(props);
                            }
                        }

                        string name = line.Trim();
                        name = Utils.substring(name, 1, name.Length - 2);
                        props.Clear();

                        group = name;
                    }
                    else
                    {
                        List<string> keyValue = new List<string>();
                        // Only the first two pieces of the split are used. "a=b=c" stores key "a"
                        // with value "b", and a line with no '=' stores its whole text as a key
                        // with value "".
                        keyValue.AddRange(line.Split(new[] { '=' }));

                        string key = keyValue[0].Trim();
                        string value = "";
                        if (keyValue.Count >= 2)
                        {
                            value = keyValue[1].Trim();
                        }

                        // A repeated key within a section keeps its last value.
                        props[key] = value;
                    }
                }
            }

            // The last section has no header after it, so it is stored here. props is not reused
            // afterwards, so it is stored without a copy.
            if (group.Length != 0)
            {
                if (props.Count() > 0)
                {
                    groups[group] = props;
                }
            }

            file.Close();
            return true;
        }

        public void setWritable(bool writable)
        {
            this.writable = writable;
        }

        /// <summary>
        /// Creates the section if it is missing and overwrites any existing value for the key.
        /// </summary>
        public void set(string group, string groupItem, IniValue propertyValue)
        {
            if (!groups.ContainsKey(group))
            {
                groups[group] = new Values();
            }

            groups[group][groupItem] = propertyValue.asString();
            write();
        }

        public void write()
        {
        }

        public bool containsGroup(string group)
        {
            return groups.ContainsKey(group);
        }

        /// <summary>
        /// Looks in the default section "" set by the constructor.
        /// </summary>
        public bool containsItem(string groupItem)
        {
            return containsItem(defaultGroup, groupItem);
        }

        public bool containsItem(string group, string groupItem)
        {
            if (!containsGroup(group))
            {
                return false;
            }

            Values lValues = getItems(group);
            return lValues.ContainsKey(groupItem);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a section that does not exist. containsItem checks for
        /// the section before calling this.
        /// </summary>
        public Values getItems(string group)
        {
            return groups[group];
        }

        public IniValue getValue(string groupItem, string defaultValue, bool autoSet)
        {
            return getValue(defaultGroup, groupItem, defaultValue, autoSet);
        }

        /// <summary>
        /// For a missing key with autoSet false, the default is returned and nothing is stored.
        /// With autoSet true, the default is stored through set first and then read back like any
        /// stored value.
        /// </summary>
        public IniValue getValue(string group, string groupItem, string defaultValue, bool autoSet)
        {
            if (!containsItem(group, groupItem))
            {
                if (!autoSet)
                {
                    return new IniValue(defaultValue);
                }

                set(group, groupItem, new IniValue(defaultValue));
            }

            return new IniValue(groups[group][groupItem]);
        }
    }

    internal class IniValue
    {
        private string value;
        public IniValue(string value)
        {
            this.value = value;
        }

        public string asString()
        {
            return value;
        }

        public int asInt()
        {
            return VelraLin.MtConvert.StrToInt(value);
        }
    }
}
