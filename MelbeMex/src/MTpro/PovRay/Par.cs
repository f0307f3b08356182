/*
 * Holds material parameters kept in the "Par" section of an Ini. They are filled either from a
 * .par file through init(folder) or from a named group of values through fromMaterial, which can
 * also pull in a template .par named by RenderMat. After loading, applyDefaults fills in any
 * missing keys and applyVariables copies the strings into the typed public fields. getTexturePath,
 * hash and getLabel then let Object3D.toPov locate the image and reuse one texture declaration per
 * distinct material.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;
using AlsaZo;


namespace MTpro.PovRay
{
class Par
    : Ini
{
    public string TextureImage;
    public bool MirrorMappingX;
    public bool MirrorMappingY;
    public bool MapOnly1;
    public int SizeX;
    public int SizeY;
    public int Rotation;
    /// <summary>
    /// Treated as percentages: Object3D.toPov divides them by 100 for transmit and reflection.
    /// </summary>
    public int Transparency;
    public int Mirroring;
    public int ColorR;
    public int ColorG;
    public int ColorB;
    private String matName;
    private String sourceParFile;
    private String sourceParFilename;
    private String sourceDirectory;
    private bool dir;
    public bool einfo;
    private Par parent;
    /// <summary>
    /// True when the source defined all three of ColorR, ColorG and ColorB. This is checked before
    /// the defaults fill them in, so default white does not count. The constructor sets it true,
    /// and only the private init changes it.
    /// </summary>
    private bool color;
    
    /// <summary>
    /// Fallback values for every key applyVariables reads: no image, mirrored tiling on both axes,
    /// a 300 by 300 tile size, no rotation, transparency or mirroring, and white color.
    /// </summary>
    private static Values _prepareDefaultValues() {
        Values values = new Values();
        values["TextureImage"] = "";
        values["RenderMat"] = "";
        values["MirrorMappingX"] = "true";
        values["MirrorMappingY"] = "true";
        values["MapOnly1"] = "false";
        values["SizeX"] = "300";
        values["SizeY"] = "300";
        values["Rotation"] = "0";
        values["Transparency"] = "0";
        values["Mirroring"] = "0";
        values["ColorR"] = "255";
        values["ColorG"] = "255";
        values["ColorB"] = "255";
        return values;
    }

    private static Values def = _prepareDefaultValues();

    public Par(Par parent, bool dir)
    {
        this.parent = parent;
        this.dir = dir;
        this.color = true;
        this.einfo = false;
    }

    /// <summary>
    /// group.Key becomes matName, the last fallback of getLabel; the group's values are loaded
    /// through the private init.
    /// </summary>
    public static Par fromMaterial(String texturesDir, KeyValuePair<String, Values> group) {
        Par par = new Par(null, false);
        par.matName = group.Key;
        par.setWritable(false);
        par.init(texturesDir, group.Value);
        par.setWritable(true);
        return par;
    }

    /// <summary>
    /// Adds only missing keys and never overwrites: a source with SizeX 500 keeps that value and
    /// gains SizeY 300.
    /// </summary>
    public void applyDefaults() {
        Values values = getItems("Par");
        foreach (KeyValuePair<String, String> defKVP in Par.def)
        {
            if (!values.ContainsKey(defKVP.Key)) {
                values[defKVP.Key] = defKVP.Value;
            }
        }
    }

    /// <summary>
    /// Reads the Par section; callers run applyDefaults first so that every key listed in the
    /// defaults is present.
    /// </summary>
    private String getSafe(String prop) {
        Values values = getItems("Par");
        return values[prop];
    }

    private void applyVariables() {
        TextureImage = getSafe("TextureImage");
        MirrorMappingX = Utils.toBool(getSafe("MirrorMappingX"));
        MirrorMappingY = Utils.toBool(getSafe("MirrorMappingY"));
        MapOnly1 = Utils.toBool(getSafe("MapOnly1"));
        SizeX = Utils.toInt(getSafe("SizeX"));
        SizeY = Utils.toInt(getSafe("SizeY"));
        Rotation = Utils.toInt(getSafe("Rotation"));
        Transparency = Utils.toInt(getSafe("Transparency"));
        Mirroring = Utils.toInt(getSafe("Mirroring"));
        ColorR = Utils.toInt(getSafe("ColorR"));
        ColorG = Utils.toInt(getSafe("ColorG"));
        ColorB = Utils.toInt(getSafe("ColorB"));
    }

    /// <summary>
    /// Copies src into the Par section. When RenderMat names a .par file, it loads that file from
    /// texturesDir, copies its keys over the same keys from src and takes its directory. Without
    /// such a template, sourceDirectory is "textures" and TextureImage comes from RenderMat instead
    /// of the TextureImage key: RenderMat "wood.jpg" gives the path textures\wood.jpg.
    /// </summary>
    private void init(String texturesDir, Values src) {
        foreach (KeyValuePair<String, String> kvp in src){ 
            set("Par", kvp.Key, new IniValue(kvp.Value)); 
        }
        bool parent = false;
        this.color = containsItem("Par", "ColorR") && containsItem("Par", "ColorG") && containsItem("Par", "ColorB");
        if (src.ContainsKey("RenderMat") && src["RenderMat"].EndsWith(".par")) {
            Par templatePar = new Par(null, false);
            templatePar.init(texturesDir + "/" + src["RenderMat"]);
            foreach(KeyValuePair<String, String> kvp in templatePar.getItems("Par")) {
                set("Par", kvp.Key, new IniValue(kvp.Value));
            }
            this.sourceDirectory = templatePar.sourceDirectory;
            parent = true;
        }
        applyDefaults();
        applyVariables();
        if (!parent) {
            this.sourceDirectory = "textures";
            this.TextureImage = getSafe("RenderMat");
        }
    }

    /// <summary>
    /// For a .par path, the part before the last "/" becomes sourceDirectory so texture names
    /// resolve next to the file; any other path leaves the object unchanged and still returns true.
    /// </summary>
    public bool init(String folder)
    {
        if (folder.EndsWith(".par")) {
            sourceParFile = Utils.normalizePath(folder);
            sourceDirectory = Utils.substring(sourceParFile, 0, sourceParFile.LastIndexOf("/"));
            loadFromFile(sourceParFile);
            applyDefaults();
            applyVariables();
            return true;
        }
        else
        {
            return true;
        }
    }

    public bool hasTexture() {
        return TextureImage.Trim().Length > 0;
    }

    public bool hasColor() {
        return this.color;
    }


    /// <summary>
    /// An empty result makes Object3D.toPov treat the material as color-only.
    /// </summary>
    public String getTexturePath() {
        if (hasTexture()) {
            return sourceDirectory + "\\" + TextureImage;
        }
        return "";
    }

    /// <summary>
    /// Prefers sourceParFilename, then the trimmed TextureImage, then matName.
    /// </summary>
    public String getLabel() {
        if (sourceParFilename != null && sourceParFilename.Trim().Length > 0) {
            return sourceParFilename;
        } else if (TextureImage.Trim().Length > 0) {
            return TextureImage.Trim();
        } else {
            return matName;
        }
    }

    /// <summary>
    /// Every typed field is part of the key, so two materials that differ only in, say, Rotation
    /// get separate texture declarations in toPov.
    /// </summary>
    public String hash() {
        return getLabel() + "_" + MirrorMappingX + "_" + MirrorMappingY + "_" + MapOnly1 + "_" + SizeX + "_" + SizeY + "_" + Rotation + "_" + Transparency + "_" + Mirroring + "_" + ColorR + "_" + ColorG + "_" + ColorB;
    }
    }
}
