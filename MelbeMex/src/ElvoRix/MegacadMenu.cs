using VelraLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ElvoRix
{
  /// <summary>
  /// Object that represents MegaMenu.ini and Extra.def files and API for reading/modifying the files
  /// </summary>
  public class MegacadMenu
  {
    private class IniConst
    {
      public const string MegaMenu_MENU = "MegaMenu MENU";
      public const string BEGIN = "BEGIN";
      public const string END = "END";
      public const string LOCALS = "LOCALS";
      public const string POPUP = "POPUP";
      public const string MENUITEM = "MENUITEM";
      public const string SEPARATOR = "SEPARATOR";
      public const string FNTEXT = "FNTEXT";
      public const string LARGE = "LARGE";
      public const string CMD = "CMD";
      public const string NAM = "NAM";
      public const string DEF = "DEF";
      public const string HLP = "HLP";
      public const string FLG = "FLG";
      public const string T16 = "T16";
      public const string T24 = "T24";
      public const string T32 = "T32";
    }

    private class IniUtils
    {
      public static string Strip(string v)
      {
        if (v.StartsWith("\""))
          v = v.Substring(1);
        if (v.EndsWith("\""))
          v = v.Substring(0, v.Length - 1);
        return v;
      }

      /// <summary>
      /// Splits a MENUITEM or POPUP line into words. A ':' or ',' outside quotes becomes its own
      /// word, followed by the trimmed remainder. Example: "MENUITEM \"Draw\" LARGE: foo" gives
      /// ["MENUITEM", "\"Draw\"", "LARGE", ":", "foo"]. The remainder is split no further, so a
      /// function such as "Call C:\x.dll" keeps its own ':'.
      /// </summary>
      public static string[] SplitMenuOrPopup(string input)
      {
        // The colon is tried first, so a line holding both ':' and ',' is treated as a function
        // line.
        string[] parts = Split(input, ':', '"');
        if (parts.Length >= 2)
        {
          string[] pp = Split(parts[0], ' ', '"');
          List<string> ll = new List<string>();
          ll.AddRange(pp.Select(p => p.Trim()).ToList());
          ll.Add(":");
          ll.Add(input.Substring(parts[0].Length + 1).Trim());
          return ll.ToArray();
        }
        else if (parts.Length == 1)
        {
          parts = Split(input, ',', '"');
          if (parts.Length >= 2)
          {
            string[] pp = Split(parts[0], ' ', '"');
            List<string> ll = new List<string>();
            ll.AddRange(pp.Select(p => p.Trim()).ToList());
            ll.Add(",");
            ll.Add(input.Substring(parts[0].Length + 1).Trim());
            return ll.ToArray();
          }
          else if (parts.Length == 1)
          {
            return Split(input, ' ', '"');
          }
          return null;
        }
        return null;
      }

      /// <summary>
      /// Returns the text after the first occurrence of start, or the whole string if it does not
      /// occur. Example: Sub("NAM:foo", ':') gives "foo".
      /// </summary>
      public static string Sub(string s, char start)
      {
        int i = s.IndexOf(start);
        if (i < 0)
          return s;
        return s.Substring(i + 1);
      }

      /// <summary>
      /// Splits on the separator except inside runs opened and closed by the escape character. The
      /// escape characters stay in the words and empty words are dropped. Example: Split("a  \"b
      /// c\" d", ' ', '"') gives ["a", "\"b c\"", "d"].
      /// </summary>
      public static string[] Split(string input, char separator, char escape)
      {
        List<string> words = new List<string>();
        string w = "";
        bool inside = false;
        foreach (char c in input)
        {
          if (c == escape)
            inside = !inside;
          if (c == separator)
          {
            if (!inside)
            {
              if (w.Length > 0)
              {
                words.Add(w);
                w = "";
              }
            }
            else
            {
              w += c;
            }
          }
          else
          {
            w += c;
          }
        }
        if (w.Length > 0)
          words.Add(w);
        return words.ToArray();
      }

      public static string Wrap(string desc)
      {
        return "\"" + desc + "\"";
      }
    }

    /// <summary>
    /// Class that represents raw ini file
    /// </summary>
    public class IniRawData
    {
      private Stack<string> lines;

      /// <summary>
      /// Load the ini file into this object
      /// </summary>
      /// <param name="iniFile">path to ini file</param>
      /// <returns>true if file is successfully loaded, otherwise false</returns>
      public bool Load(string iniFile)
      {
        // The lines are reversed before pushing, so Pop returns them in file order. The file is
        // read as UTF-16 (Encoding.Unicode), the same encoding both Serialize methods write.
        lines = new Stack<string>(Enumerable.Reverse(File.ReadAllLines(iniFile, Encoding.Unicode)));
        SkipEmpty();
        return true;
      }

      /// <summary>
      /// Skip empty lines on top of the stack
      /// </summary>
      public void SkipEmpty()
      {
        while (lines.Count > 0)
        {
          if (!string.IsNullOrEmpty(Peek()))
            break;
          Pop();
        }
      }

      /// <summary>
      /// Read next line in ini file but don't remove it
      /// </summary>
      /// <param name="trim">trim spaces or not</param>
      /// <returns>string</returns>
      public string Peek(bool trim = true)
      {
        // An exhausted stack reads as "". Parsers that compare with END or check StartsWith
        // therefore fail instead of throwing.
        string v = lines.Count == 0 ? "" : lines.Peek();
        return trim ? v.Trim() : v;
      }

      /// <summary>
      /// Read next line in ini file and remove it from the stack
      /// </summary>
      /// <param name="trim">trim spaces or not</param>
      /// <returns>string</returns>
      public string Pop(bool trim = true)
      {
        string v = lines.Count == 0 ? "" : lines.Pop();
        v = trim ? v.Trim() : v;
        // Blank lines after the popped line are skipped here. This means Peek never sees a blank
        // line between two entries, and IsEmpty becomes true as soon as only blank lines remain.
        SkipEmpty();
        return v;
      }

      /// <summary>
      /// true if there are more not read lines in ini file
      /// </summary>
      /// <returns></returns>
      public bool IsEmpty()
      {
        return lines.Count == 0;
      }
    }

    public class ExtraDefItem : IniSegment
    {
      public string Definition { get; set; }
      public string HelpShort { get; set; }
      public string HelpLong { get; set; }
      public string Name { get; set; }
      public string Flag { get; set; }
      string[] T16 = null;
      string[] T24 = null;
      string[] T32 = null;

      public ExtraDefItem()
      {
        Name = Definition = HelpShort = HelpLong = "";
        Flag = null;
        T16 = T24 = T32 = null;
      }

      public ExtraDefItem(string name, string definition)
      {
        Name = name;
        Definition = definition;
        HelpShort = HelpLong = "";
        Flag = null;
        T16 = T24 = T32 = null;
      }

      public ExtraDefItem(string name, string definition, string helpShort, string helpLong, string flag)
      {
        Name = name;
        Definition = definition;
        HelpShort = helpShort;
        HelpLong = helpLong;
        Flag = flag;
        T16 = T24 = T32 = null;
      }

      /// <summary>
      /// The T16, T24 and T32 arrays are shared with item, not copied. Filling slots on one object
      /// also changes the other.
      /// </summary>
      public ExtraDefItem(ExtraDefItem item)
      {
        Name = item.Name;
        Definition = item.Definition;
        HelpShort = item.HelpShort;
        HelpLong = item.HelpLong;
        Flag = item.Flag;
        T16 = item.T16;
        T24 = item.T24;
        T32 = item.T32;
      }

      /// <summary>
      /// Reads one entry in fixed order: NAM, DEF, HLP, an optional FLG, then optional runs of up
      /// to 4 T16, 8 T24 and 16 T32 lines. It returns false on the first missing required tag.
      /// Lines already popped stay consumed.
      /// </summary>
      public bool Parse(IniRawData ini)
      {
        if (!ini.Peek().StartsWith("NAM"))
          return false;
        Name = IniUtils.Sub(ini.Pop(), ':');
        if (!ini.Peek().StartsWith("DEF"))
          return false;
        Definition = IniUtils.Sub(ini.Pop(), ':');
        if (!ini.Peek().StartsWith("HLP"))
          return false;
        string aux = IniUtils.Sub(ini.Pop(), ':');
        HelpShort = HelpLong = "";
        if (!ini.Peek().StartsWith("FLG"))
        {
          Flag = null;
        }
        else
        {
          Flag = IniUtils.Sub(ini.Pop(), ':');
        }
        // The HLP value is "short|long". With no '|' the whole value is the short help. With more
        // than two parts, both help fields stay "".
        if (!aux.Contains('|'))
        {
          HelpShort = aux;
        }
        else
        {
          string[] parts = IniUtils.Split(aux, '|', '\"');
          if (parts.Length == 1)
            HelpShort = parts[0];
          else if (parts.Length == 2)
          {
            HelpShort = parts[0];
            HelpLong = parts[1];
          }

        }
        T16 = ReadT(4, "T16", ini);
        T24 = ReadT(8, "T24", ini);
        T32 = ReadT(16, "T32", ini);
        return true;
      }

      /// <summary>
      /// Reads up to n lines that start with label into n slots; a shorter run (as Serialize
      /// writes for slots left empty) keeps its lines and leaves the other slots empty. It returns
      /// null when no line matches.
      /// </summary>
      private string[] ReadT(int n, string label, IniRawData ini)
      {
        List<string> ll = new List<string>();
        for (int i = 0; i < n; i++)
        {
          if (!ini.Peek().StartsWith(label))
            break;
          // T lines are kept whole, including their tag, so Serialize writes them back unchanged.
          ll.Add(ini.Pop());
        }
        return ll.Count == 0 ? null : ll.Concat(new string[n - ll.Count]).ToArray();
      }

      public void Serialize(List<string> lines)
      {
        lines.Add("NAM:" + Name);
        lines.Add("DEF:" + Definition);
        // HLP is always written with '|', even when HelpLong is "". Example: "HLP:Line|".
        lines.Add("HLP:" + HelpShort + "|" + HelpLong);
        if (Flag != null)
          lines.Add("FLG:" + Flag);
        Serialize(lines, T16);
        Serialize(lines, T24);
        Serialize(lines, T32);
      }

      private void Serialize(List<string> lines, string[] T)
      {
        if (T != null && T.Length > 0)
        {
          foreach (string s in T)
            lines.Add(s);
        }
      }

      /// <summary>
      /// Puts t16 into the first null slot of the 4. When all slots are taken the value is dropped.
      /// Serialize writes every slot, including null ones.
      /// </summary>
      public void SetT16(string t16)
      {
        if (T16 == null)
          T16 = new string[4];
        for (int i = 0; i < 4; i++)
        {
          if (T16[i] == null)
          {
            T16[i] = t16;
            return;
          }
        }
      }

      public void SetT24(string t24)
      {
        if (T24 == null)
          T24 = new string[8];
        for (int i = 0; i < 8; i++)
        {
          if (T24[i] == null)
          {
            T24[i] = t24;
            return;
          }
        }
      }

      public void SetT32(string t32)
      {
        if (T32 == null)
          T32 = new string[16];
        for (int i = 0; i < 16; i++)
        {
          if (T32[i] == null)
          {
            T32[i] = t32;
            return;
          }
        }
      }

      public void SetHelp(string help)
      {
        // The first 4 characters are dropped before splitting, so help is expected to begin with a
        // 4-character tag such as "HLP:".
        help = help.Substring(4);
        HelpShort = help.Parse('|', 0);
        HelpLong = help.Parse('|', 1);
      }

    }

    public class ExtraDef : IniSegment
    {
      public List<ExtraDefItem> Items;
      /// <summary>
      /// On failure a message box is shown and an empty ExtraDef is returned. Its Items is null and
      /// it has no file name, so Save does nothing.
      /// </summary>
      public static ExtraDef Create(string extraDefFile)
      {
        ExtraDef ed = new ExtraDef();
        if (ed.Parse(extraDefFile))
          return ed;
        MessageBox.Show("Error reading file: " + extraDefFile);
        return new ExtraDef();
      }

      private string fileName;

      public bool Parse(string extraDefFile)
      {
        fileName = extraDefFile;
        IniRawData ini = new IniRawData();
        if (!ini.Load(extraDefFile))
          return false;

        if (ini.IsEmpty())
          return false;
        return Parse(ini, true);
      }

      public bool Parse(IniRawData ini)
      {
        return Parse(ini, false);
      }

      /// <summary>
      /// standalone means the whole file is item entries, with no LOCALS/BEGIN/END wrapper. The
      /// loop then ends at end of file. Embedded mode needs LOCALS, BEGIN, the entries and END.
      /// </summary>
      private bool Parse(IniRawData ini, bool standalone)
      {
        if (!standalone)
        {
          if (ini.Pop() != IniConst.LOCALS || ini.Pop() != IniConst.BEGIN)
            return false;
        }
        Items = new List<ExtraDefItem>();
        while (ini.Peek() != IniConst.END)
        {
          ExtraDefItem item = new ExtraDefItem();
          if (!item.Parse(ini))
            return false;
          Items.Add(item);
          // A standalone file has no END line. Stopping here avoids Peek returning "" and the next
          // item failing to parse.
          if (standalone && ini.IsEmpty())
            return true;
        }
        return ini.Pop() == IniConst.END;
      }

      public void Serialize(List<string> lines)
      {
        Serialize(lines, false);
      }

      private void Serialize(List<string> lines, bool standalone)
      {
        if (!standalone)
        {
          lines.Add(IniConst.LOCALS);
          lines.Add(IniConst.BEGIN);
        }
        foreach (ExtraDefItem item in Items)
          item.Serialize(lines);
        if (!standalone)
          lines.Add(IniConst.END);
      }

      /// <summary>
      /// Always writes the standalone form, without LOCALS/BEGIN/END, to match Parse(string).
      /// </summary>
      public void Serialize(string iniFile)
      {
        List<string> lines = new List<string>();
        Serialize(lines, true);
        File.WriteAllLines(iniFile, lines.ToArray(), Encoding.Unicode);
      }

      public void Save()
      {
        if (string.IsNullOrEmpty(fileName))
          return;
        string bakName = Path.ChangeExtension(fileName, ".bak");
        // The .bak copy is made once: later saves leave it alone, so it keeps the file as it was
        // before the first save.
        if (!File.Exists(bakName))
          File.Copy(fileName, bakName, true);
        Serialize(fileName);
      }

      public ExtraDefItem Get(string name)
      {
        foreach (ExtraDefItem item in Items)
        {
          if (item.Name == name)
            return item;
        }
        return null;
      }

      public int Find(string name)
      {
        int i = 0;
        foreach (ExtraDefItem item in Items)
        {
          if (item.Name == name)
            return i;
          ++i;
        }
        return -1;
      }

      /// <summary>
      /// Names are unique: if an item with this name exists, that item is returned and nothing is
      /// added.
      /// </summary>
      public ExtraDefItem Add(ExtraDefItem item)
      {
        ExtraDefItem f = Get(item.Name);
        if (f != null)
          return f;
        Items.Add(item);
        return item;
      }

      /// <summary>
      /// index follows List.Insert rules: it must be between 0 and Items.Count.
      /// </summary>
      public ExtraDefItem Insert(ExtraDefItem item, int index)
      {
        ExtraDefItem f = Get(item.Name);
        if (f != null)
          return f;
        Items.Insert(index, item);
        return item;
      }

      public bool Remove(string name)
      {
        int i = Find(name);
        if (i >= 0)
          Items.RemoveAt(i);
        return i >= 0;
      }

    }

    public abstract class CommonMenuStruct : IniSegment
    {
      protected string desc = "";
      protected CommonMenuStruct parent;
      protected bool fntext;
      protected bool large;
      protected bool cmd;
      protected string label;
      protected string func;
      public abstract bool Parse(IniRawData ini);
      public abstract void Serialize(List<string> lines);
      public CommonMenuStruct(CommonMenuStruct parent)
      {
        this.parent = parent;
      }

      /// <summary>
      /// fntext with a non-empty desc is rejected by an exception; these two are exclusive.
      /// </summary>
      public CommonMenuStruct(bool large, bool fntext, string desc)
      {
        if (fntext && desc != null && desc.Length > 0)
          throw new Exception("FNTEXT in DESC se izključujeta!");
        this.large = large;
        this.fntext = fntext;
        this.desc = desc;
      }

      public void SetParent(CommonMenuStruct parent)
      {
        this.parent = parent;
      }

      public string GetDesc()
      {
        return desc;
      }

      public void SetDesc(string desc)
      {
        this.desc = desc;
      }

      public string GetFunc()
      {
        return func;
      }

      /// <summary>
      /// par is the output of SplitMenuOrPopup. Element 1 is the quoted description, and flags are
      /// matched as whole words. After ':' comes the function; after ',' comes the label.
      /// </summary>
      protected bool Parse(string[] par)
      {
        desc = par.Length > 1 ? IniUtils.Strip(par[1]) : "";
        fntext = par.Contains(IniConst.FNTEXT);
        large = par.Contains(IniConst.LARGE);
        cmd = par.Contains(IniConst.CMD);
        if (par.Contains(":"))
        {
          func = par[Array.IndexOf(par, ":") + 1];
        }
        else if (par.Contains(","))
        {
          label = par[Array.IndexOf(par, ",") + 1];
        }
        else if (par.Length < 2)
        {
          return false;
        }
        return true;
      }

      protected string GetSpaces()
      {
        string s = "";
        int n = GetLevel();
        for (int i = 0; i < n * 4; i++)
          s += " ";
        return s;
      }

      /// <summary>
      /// Top-level sections are level 1, and each ancestor adds one. GetSpaces indents by 4 per
      /// level: a top section gets 4 spaces and its items 8.
      /// </summary>
      private int GetLevel()
      {
        CommonMenuStruct p = parent;
        int level = 1;
        while (p != null)
        {
          p = p.parent;
          ++level;
        }
        return level;
      }

      /// <summary>
      /// Width of the longest sibling definition without label or function (at least the length of
      /// "MENUITEM"), plus 1. Without a Section parent it is 1.
      /// </summary>
      private int GetMaxDefLen()
      {
        int ret = 0;
        if (parent is Section)
        {
          int len = IniConst.MENUITEM.Length;
          Section p = parent as Section;
          foreach (CommonMenuStruct ms in p.GetItems())
            len = Math.Max(len, ms.GetDef(IniConst.MENUITEM, true).Length);
          ret = len;
        }
        return ret + 1;
      }

      public string GetDef(string root, bool noLabelOrFunc = false)
      {
        string s = root;
        s += " " + IniUtils.Wrap(desc);
        if (fntext)
          s += " FNTEXT";
        if (large)
          s += " LARGE";
        if (cmd)
          s += " CMD";
        if (noLabelOrFunc)
          return s;
        // Pads so that the ':' or ',' parts of siblings line up. Example: longest sibling
        // definition 20, so l = 21. A definition of 15 characters gets 6 spaces, and at least one
        // space is always added.
        int l = GetMaxDefLen();
        if (l > 0)
        {
          int n = Math.Max(1, l - s.Length);
          for (int i = 0; i < n; i++)
            s += " ";
        }
        // An empty function is written as ", 9999", which is how empty icons and other items
        // without a function are stored.
        if (func == "")
          s += ", 9999";
        else
        {
          // A label and a function can both be written, but Parse reads back only one of them,
          // chosen by whether a ':' is present.
          if (label != null)
            s += ", " + label;
          if (func != null)
            s += ": " + func;
        }
        return s;
      }
    }

    public class Section : CommonMenuStruct
    {
      protected List<CommonMenuStruct> items = new List<CommonMenuStruct>();
      public Section(CommonMenuStruct parent) : base(parent)
      {
      }

      public List<CommonMenuStruct> GetItems()
      {
        return items;
      }

      /// <summary>
      /// Expects a POPUP line, BEGIN, then nested MENUITEM or POPUP entries up to END. Any other
      /// leading word fails the whole parse.
      /// </summary>
      public override bool Parse(IniRawData ini)
      {
        if (!ini.Peek().StartsWith(IniConst.POPUP))
          return false;
        if (!Parse(IniUtils.SplitMenuOrPopup(ini.Pop())))
          return false;

        if (ini.Pop() != IniConst.BEGIN)
          return false;

        while (ini.Peek() != IniConst.END)
        {
          // The first word of the line picks the item type. A nested POPUP becomes a SubSection
          // whose parent is this section.
          string root = ini.Peek().Split(' ')[0];
          CommonMenuStruct item = null;
          switch (root)
          {
            case IniConst.MENUITEM: item = new MenuItem(this); break;
            case IniConst.POPUP: item = new SubSection(this); break;
            default: return false;
          }
          if (!item.Parse(ini))
            return false;
          items.Add(item);
        }
        return ini.Pop() == IniConst.END;
      }

      public override void Serialize(List<string> lines)
      {
        lines.Add(GetSpaces() + GetDef(IniConst.POPUP, false));
        lines.Add(GetSpaces() + IniConst.BEGIN);
        foreach (CommonMenuStruct item in items)
          item.Serialize(lines);
        lines.Add(GetSpaces() + IniConst.END);
      }

      public SubSection GetSubSection(string subSectionName)
      {
        foreach (CommonMenuStruct item in items)
        {
          if (item is SubSection && item.GetDesc() == subSectionName)
          {
            return item as SubSection;
          }
        }
        return null;
      }

      public MenuItem GetMenuItem(string subSectionName, string funcName)
      {
        SubSection s = GetSubSection(subSectionName);
        if (s != null)
          return s.GetMenuItem(funcName);
        return null;
      }

      /// <summary>
      /// Separators and empty icons are skipped. This lets several of them sit in one section
      /// without being treated as duplicates by AddMenuItem.
      /// </summary>
      public MenuItem GetMenuItem(string funcName)
      {
        foreach (CommonMenuStruct item in items)
        {
          if (item is MenuItem)
          {
            MenuItem mi = item as MenuItem;
            if (!mi.IsSeparator() && !mi.IsEmpty() && mi.GetFunc() == funcName)
              return mi;
          }
        }
        return null;
      }

      public int FindSubSection(string subSectionName)
      {
        int c = 0;
        foreach (CommonMenuStruct item in items)
        {
          if (item is SubSection)
          {
            if (item.GetDesc() == subSectionName)
            {
              return c;
            }
          }
          ++c;
        }
        return -1;
      }

      /// <summary>
      /// The returned index counts every entry, including subsections, separators and empty icons.
      /// This makes it valid for items.RemoveAt and Insert.
      /// </summary>
      public int FindMenuItem(string funcName)
      {
        int c = 0;
        foreach (CommonMenuStruct item in items)
        {
          if (!(item is MenuItem))
          {
            ++c;
            continue;
          }
          MenuItem mi = item as MenuItem;
          if (mi.IsSeparator() || mi.IsEmpty())
          {
            ++c;
            continue;
          }
          if (mi.GetFunc() == funcName)
          {
            return c;
          }
          ++c;
        }
        return -1;
      }

      /// <summary>
      /// -3 means the subsection was not found, so it stays distinct from -1 (item missing) and -2
      /// (section missing, returned by MegacadMenu).
      /// </summary>
      public int FindMenuItem(string subSectionName, string funcName)
      {
        SubSection ss = GetSubSection(subSectionName);
        if (ss != null)
          return ss.FindMenuItem(funcName);
        return -3;
      }

      /// <summary>
      /// Returns the position of the first empty icon among all entries, or -1 if there is none.
      /// </summary>
      public int FindEmptyIcon()
      {
        int j = 0;
        foreach (CommonMenuStruct item in items)
        {
          if (!(item is MenuItem))
          {
            ++j;
            continue;
          }
          MenuItem mi = item as MenuItem;
          if (mi.IsEmpty())
          {
            return j;
          }
          ++j;
        }
        return -1;
      }

      public int SeparatorCount()
      {
        return items.Where(item => item is MenuItem && (item as MenuItem).IsSeparator()).Count();
      }

      public SubSection AddSubSection(string subSectionName)
      {
        SubSection ss = GetSubSection(subSectionName);
        if (ss != null)
          return ss;
        ss = new SubSection(this);
        ss.SetDesc(subSectionName);
        items.Add(ss);
        return ss;
      }

      /// <summary>
      /// When another item already calls the same function, that item is returned and the new one
      /// is neither added nor re-parented.
      /// </summary>
      public MenuItem AddMenuItem(MenuItem item)
      {
        // Separators and empty icons never match in GetMenuItem, so they are always added.
        MenuItem mi = GetMenuItem(item.GetFunc());
        if (mi != null)
          return mi;
        item.SetParent(this);
        items.Add(item);
        return item;
      }

      public SubSection InsertSubSection(string subSectionName, int index)
      {
        SubSection ss = GetSubSection(subSectionName);
        if (ss != null)
          return ss;
        ss = new SubSection(this);
        ss.SetDesc(subSectionName);
        items.Insert(index, ss);
        return ss;
      }

      public MenuItem InsertMenuItem(MenuItem item, int index)
      {
        MenuItem mi = GetMenuItem(item.GetFunc());
        if (mi != null)
          return mi;
        item.SetParent(this);
        items.Insert(index, item);
        return item;
      }

      public bool RemoveSubSection(string subSectionName)
      {
        int i = FindSubSection(subSectionName);
        if (i < 0)
          return false;
        items.RemoveAt(i);
        return true;
      }

      /// <summary>
      /// Removal is by function name, not by reference. The first item with that function goes,
      /// even if it is a different object.
      /// </summary>
      public bool RemoveMenuItem(MenuItem item)
      {
        int i = FindMenuItem(item.GetFunc());
        if (i < 0)
          return false;
        items.RemoveAt(i);
        return true;
      }

      public bool RemoveMenuItem(string menuItemName)
      {
        int i = FindMenuItem(menuItemName);
        if (i < 0)
          return false;
        items.RemoveAt(i);
        return true;
      }

    }

    public class SubSection : Section
    {
      public SubSection(CommonMenuStruct parent) : base(parent)
      {
      }

      /// <summary>
      /// Separators are always appended, because the duplicate check ignores them.
      /// </summary>
      public void AddSeparator()
      {
        MenuItem mi = MenuItem.GetSeparator();
        AddMenuItem(mi);
      }

      public void AddEmptyIcon()
      {
        MenuItem mi = MenuItem.GetEmptyIcon();
        AddMenuItem(mi);
      }

    }

    public class MenuItem : CommonMenuStruct
    {
      public MenuItem(CommonMenuStruct parent) : base(parent)
      {
      }

      /// <summary>
      /// The empty-icon form: FNTEXT with no description and function "". It serializes as MENUITEM
      /// "" FNTEXT followed by ", 9999".
      /// </summary>
      public MenuItem() : base(false, true, "")
      {
        this.func = "";
        this.empty = true;
      }

      public MenuItem(string func, bool large, bool fntext, string desc = "") : base(large, fntext, desc)
      {
        this.func = func;
      }

      public MenuItem(string func) : base(false, false, "")
      {
        this.func = func;
      }

      private bool separator;
      private bool empty;

      public bool IsSeparator()
      {
        return separator;
      }

      public bool IsEmpty()
      {
        return empty;
      }

      /// <summary>
      /// A separator has function "" but is written as "MENUITEM SEPARATOR", not through GetDef.
      /// </summary>
      public static MenuItem GetSeparator()
      {
        return new MenuItem("") { separator = true };
      }

      public static MenuItem GetEmptyIcon()
      {
        return new MenuItem();
      }

      public override bool Parse(IniRawData ini)
      {
        string line = ini.Pop();
        if (!line.StartsWith(IniConst.MENUITEM))
          return false;
        string[] par = IniUtils.SplitMenuOrPopup(line);
        // A separator line carries nothing else, so the rest of the line is not parsed.
        separator = par.Contains(IniConst.SEPARATOR);
        if (separator)
          return true;
        if (Parse(par))
        {
          // A line with only a ", label" part leaves func null, so it also counts as empty.
          empty = string.IsNullOrEmpty(this.func);
          return true;
        }
        return false;
      }

      public override void Serialize(List<string> lines)
      {
        if (separator)
        {
          lines.Add(GetSpaces() + "MENUITEM SEPARATOR");
          return;
        }
        lines.Add(GetSpaces() + GetDef(IniConst.MENUITEM, false));
      }

    }

    private class Menu : IniSegment
    {
      private List<Section> sections = new List<Section>();

      /// <summary>
      /// Expects BEGIN, then any number of top-level POPUP sections, then END. Top-level sections
      /// have no parent.
      /// </summary>
      public bool Parse(IniRawData ini)
      {
        if (ini.Pop() != IniConst.BEGIN)
          return false;
        while (ini.Peek().StartsWith(IniConst.POPUP))
        {
          Section section = new Section(null);
          if (!section.Parse(ini))
            return false;
          sections.Add(section);
        }
        return ini.Pop() == IniConst.END;
      }

      public void Serialize(List<string> lines)
      {
        lines.Add(IniConst.BEGIN);
        foreach (Section section in sections)
          section.Serialize(lines);
        lines.Add(IniConst.END);
      }

      public Section GetSection(string sectionName)
      {
        foreach (Section section in sections)
        {
          if (section.GetDesc() == sectionName)
          {
            return section;
          }
        }
        return null;
      }

      public int FindSection(string sectionName)
      {
        int i = 0;
        foreach (Section section in sections)
        {
          if (section.GetDesc() == sectionName)
          {
            return i;
          }
          ++i;
        }
        return -1;
      }

      public Section AddSection(string sectionName)
      {
        Section s = GetSection(sectionName);
        if (s != null)
          return s;
        s = new Section(null);
        s.SetDesc(sectionName);
        sections.Add(s);
        return s;
      }

      public Section InsertSection(string sectionName, int index)
      {
        Section s = GetSection(sectionName);
        if (s != null)
          return s;
        s = new Section(null);
        s.SetDesc(sectionName);
        sections.Insert(index, s);
        return s;
      }

      public bool RemoveSection(string sectionName)
      {
        int i = FindSection(sectionName);
        if (i < 0)
          return false;
        sections.RemoveAt(i);
        return true;
      }

    }

    private ExtraDef locals;
    private Menu menu;

    private string fileName;
    public MegacadMenu()
    {
    }

    /// <summary>
    /// Create object bound to the given ini file
    /// </summary>
    /// <param name="iniFile">path to ini file</param>
    public MegacadMenu(string iniFile)
    {
      this.fileName = iniFile;
    }

    /// <summary>
    /// A missing file gives an empty menu to be filled and saved. A file that exists but fails to
    /// parse shows a message box and returns an object with no menu and no file name.
    /// </summary>
    public static MegacadMenu Create(string iniFile)
    {
      MegacadMenu c = new MegacadMenu(iniFile);
      if (File.Exists(iniFile))
      {
        if (c.Parse(iniFile))
          return c;
        MessageBox.Show("Error reading file: " + iniFile);
      }
      else
      {
        c.menu = new Menu();
        return c;
      }
      return new MegacadMenu();
    }

    /// <summary>
    /// The file must start with the MegaMenu MENU header, followed by LOCALS and BEGIN blocks in
    /// any order. A repeated block replaces the earlier one, and any other line fails the parse.
    /// </summary>
    public bool Parse(string iniFile)
    {
      IniRawData data = new IniRawData();
      if (!data.Load(iniFile))
        return false;

      if (data.IsEmpty())
        return false;

      if (data.Pop() != IniConst.MegaMenu_MENU)
        return false;

      if (data.IsEmpty())
        return false;

      while (!data.IsEmpty())
      {
        switch (data.Peek())
        {
          case IniConst.LOCALS:
            locals = new ExtraDef();
            if (!locals.Parse(data))
              return false;
            break;
          case IniConst.BEGIN:
            menu = new Menu();
            if (!menu.Parse(data))
              return false;
            break;
          default: return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Serialize modified object to ini file
    /// </summary>
    /// <param name="iniFile">path to ini file</param>
    public void Serialize(string iniFile)
    {
      // The header comes first, then LOCALS, then the menu. This is the order the written file
      // always has, whatever order was read.
      List<string> lines = new List<string>();
      lines.Add(IniConst.MegaMenu_MENU);
      if (locals != null)
        locals.Serialize(lines);
      if (menu != null)
        menu.Serialize(lines);
      File.WriteAllLines(iniFile, lines.ToArray(), Encoding.Unicode);
    }

    public void Save(string fileNameOverride = null)
    {
      if (fileNameOverride == null && string.IsNullOrEmpty(fileName))
        return;
      string fn = fileNameOverride != null ? fileNameOverride : fileName;
      if (fileNameOverride == null)
      {
        string bak = Path.ChangeExtension(fn, ".bak");
        if (File.Exists(fn) && !File.Exists(bak))
          File.Copy(fn, bak, true);
      }
      Serialize(fn);
    }

    /// <summary>
    /// Find top level menu (specifed with DESC).
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the menu</param>
    /// <returns>null if no such section was found</returns>
    public Section GetSection(string sectionName)
    {
      if (menu != null)
        return menu.GetSection(sectionName);
      return null;
    }

    /// <summary>
    /// Find second level menu (specified with DESC) within first level menu (again, specified with DESC).
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the first level menu</param>
    /// <param name="subSectionName">Name in MegaUI for the second level menu</param>
    /// <returns>null if there is no such section/subsection</returns>
    public SubSection GetSubSection(string sectionName, string subSectionName)
    {
      Section s = GetSection(sectionName);
      if (s != null)
        return s.GetSubSection(subSectionName);
      return null;
    }

    /// <summary>
    /// Find menu item (specified by function call) within second level menu within first level menu. If there are duplicates only first is returned.
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the first level menu</param>
    /// <param name="subSectionName">Name in MegaUI for the second level menu</param>
    /// <param name="funcName">Function this menu item is calling</param>
    /// <returns>null if there is no such menu item, otherwise the first one</returns>
    public MenuItem GetMenuItem(string sectionName, string subSectionName, string funcName)
    {
      Section s = GetSection(sectionName);
      if (s != null)
        return s.GetMenuItem(subSectionName, funcName);
      return null;
    }

    /// <summary>
    /// Find first level menu (specified with DESC).
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the menu</param>
    /// <returns>-1 if no such section was found</returns>
    public int FindSection(string sectionName)
    {
      if (menu != null)
        return menu.FindSection(sectionName);
      return -1;
    }

    /// <summary>
    /// Find second level menu (specified with DESC) within first level menu (again, specified with DESC).
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the first level menu</param>
    /// <param name="subSectionName">Name in MegaUI for the second level menu</param>
    /// <returns>-2 if there is no such section, -1 if there is no such subsection</returns>
    public int FindSubSection(string sectionName, string subSectionName)
    {
      Section s = GetSection(sectionName);
      if (s != null)
        return s.FindSubSection(subSectionName);
      return -2;
    }

    /// <summary>
    /// Find menu item (specified by function call) within second level menu within first level menu. If there are duplicates only first is returned.
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the first level menu</param>
    /// <param name="subSectionName">Name in MegaUI for the second level menu</param>
    /// <param name="funcName">Function this menu item is calling</param>
    /// <returns>negative value if there is no such menu item, otherwise the position of the first one</returns>
    public int FindMenuItem(string sectionName, string subSectionName, string funcName)
    {
      Section s = GetSection(sectionName);
      if (s != null)
        return s.FindMenuItem(subSectionName, funcName);
      return -2;
    }

    /// <summary>
    /// Add a new first level menu (specified with DESC). If such menu already exists, existing one is returned.
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the menu</param>
    /// <returns>added or existing section</returns>
    public Section AddSection(string sectionName)
    {
      // This needs a loaded or freshly created menu. After a failed Create, menu is null.
      return menu.AddSection(sectionName);
    }

    /// <summary>
    /// Add a new second level menu (specified with DESC) within first level menu (again, specified with DESC). If such menu already exists, existing one is returned.
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the first level menu</param>
    /// <param name="subSectionName">Name in MegaUI for the second level menu</param>
    /// <returns>null if such first level menu was not found</returns>
    public SubSection AddSubSection(string sectionName, string subSectionName)
    {
      // These lookups go through menu directly, so unlike GetSection they require menu to be set.
      Section s = menu.GetSection(sectionName);
      if (s == null)
        return null;
      return s.AddSubSection(subSectionName);
    }

    /// <summary>
    /// Add a new menu item (specified by function call) within second level menu within first level menu. If such menu item already exists, existing one is returned.
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the first level menu</param>
    /// <param name="subSectionName">Name in MegaUI for the second level menu</param>
    /// <param name="item">Menu item to be added</param>
    /// <returns>null if such first level menu was not found, otherwise added item is returned</returns>
    public MenuItem AddMenuItem(string sectionName, string subSectionName, MenuItem item)
    {
      Section s = menu.GetSection(sectionName);
      if (s == null)
        return null;
      SubSection ss = s.GetSubSection(subSectionName);
      // A missing subsection makes the item go straight into the section instead of failing.
      if (ss == null)
        return s.AddMenuItem(item);
      return ss.AddMenuItem(item);
    }

    /// <summary>
    /// Insert a new first level menu (specified with DESC) at certain position. If such menu already exists, existing one is returned.
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the menu</param>
    /// <param name="index">Position where to add the new menu</param>
    /// <returns>inserted or existing section</returns>
    public Section InsertSection(string sectionName, int index)
    {
      return menu.InsertSection(sectionName, index);
    }

    /// <summary>
    /// Insert a new second level menu (specified with DESC) at certain position within first level menu (again, specified with DESC). If such menu already exists, existing one is returned.
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the first level menu</param>
    /// <param name="subSectionName">Name in MegaUI for the second level menu</param>
    /// <param name="index">Position where the subsection is to be added</param>
    /// <returns>null if such first level menu was not found</returns>
    public SubSection InsertSubSection(string sectionName, string subSectionName, int index)
    {
      Section s = menu.GetSection(sectionName);
      if (s == null)
        return null;
      return s.InsertSubSection(subSectionName, index);
    }

    /// <summary>
    /// Insert a new menu item (specified by function call) at certain position within second level menu within first level menu. If such menu item already exists, existing one is returned.
    /// </summary>
    /// <param name="sectionName">Name in MegaUI for the first level menu</param>
    /// <param name="subSectionName">Name in MegaUI for the second level menu</param>
    /// <param name="item">Menu item to be added</param>
    /// <param name="index">Position where the menu item is be added</param>
    /// <returns>null if such first level menu was not found, otherwise added item is returned</returns>
    public MenuItem InsertMenuItem(string sectionName, string subSectionName, MenuItem item, int index)
    {
      Section s = menu.GetSection(sectionName);
      if (s == null)
        return null;
      SubSection ss = s.GetSubSection(subSectionName);
      // A missing subsection makes the item go into the section at index instead of failing.
      if (ss == null)
        return s.InsertMenuItem(item, index);
      return ss.InsertMenuItem(item, index);
    }

    /// <summary>
    /// Remove first level menu
    /// </summary>
    /// <param name="sectionName"></param>
    /// <returns>Return true if actually removed</returns>
    public bool RemoveSection(string sectionName)
    {
      return menu.RemoveSection(sectionName);
    }

    /// <summary>
    /// Remove second level menu item
    /// </summary>
    /// <param name="sectionName"></param>
    /// <param name="subSectionName"></param>
    /// <returns>Return true if actually removed</returns>
    public bool RemoveSubSection(string sectionName, string subSectionName)
    {
      Section s = menu.GetSection(sectionName);
      if (s == null)
        return false;
      return s.RemoveSubSection(subSectionName);
    }

    /// <summary>
    /// Remove menu item
    /// </summary>
    /// <param name="sectionName"></param>
    /// <param name="subSectionName"></param>
    /// <param name="item"></param>
    /// <returns>Return true if actually removed</returns>
    public bool RemoveMenuItem(string sectionName, string subSectionName, MenuItem item)
    {
      Section s = menu.GetSection(sectionName);
      if (s == null)
        return false;
      SubSection ss = s.GetSubSection(subSectionName);
      // A missing subsection makes the removal look in the section itself.
      if (ss == null)
        return s.RemoveMenuItem(item);
      return ss.RemoveMenuItem(item);
    }

    /// <summary>
    /// Every part of either file reads itself from IniRawData and appends its own lines on
    /// Serialize.
    /// </summary>
    public interface IniSegment
    {
      bool Parse(IniRawData ini);
      void Serialize(List<string> lines);
    }
  }
}
