using System.Windows.Forms;
namespace MTpro
{
    /// <summary>
    /// Class for settings pf special commands
    /// </summary>
    public class SettingsSpecialForms
    {
        public MTVar1 Var1 { get; set; }
        public MTVar2 Var2 { get; set; }
        public MTVar3 Var3 { get; set; }
        public MTVar4a Var4a { get; set; }
        public MTVar4b Var4b { get; set; }
        public MTVar4c Var4c { get; set; }
        public MTVar4d Var4d { get; set; }
        public MTVar5 Var5 { get; set; }
        public MTVar6 Var6 { get; set; }
        public MTVar7 Var7 { get; set; }
        public MTVar8a Var8a { get; set; }
        public MTVar8b Var8b { get; set; }
        public MTVar9a Var9a { get; set; }
        public MTVar9b Var9b { get; set; }
        public MTVar10 Var10 { get; set; }
        public MTVar11 Var11 { get; set; }
        public MTVarZ1a VarZ1a { get; set; }
        public MTVarZ1b VarZ1b { get; set; }
        public MTvarZ2 VarZ2 { get; set; }
        public MTvarZ3 VarZ3 { get; set; }
        public MTvarI1 VarI1 { get; set; }
        public MTvarI2 VarI2 { get; set; }
        /// <summary>
        /// Builds every form's settings with its preset defaults, so no property of this container
        /// is null after construction. Replacing one of them through its setter discards that
        /// form's defaults.
        /// </summary>
        public SettingsSpecialForms()
        {
            this.Var1 = new MTVar1();
            this.Var2 = new MTVar2();
            this.Var3 = new MTVar3();
            this.Var4a = new MTVar4a();
            this.Var4b = new MTVar4b();
            this.Var4c = new MTVar4c();
            this.Var4d = new MTVar4d();
            this.Var5= new MTVar5();
            this.Var6 = new MTVar6();
            this.Var7 = new MTVar7();
            this.Var8a = new MTVar8a();
            this.Var8b = new MTVar8b();
            this.Var9a = new MTVar9a();
            this.Var9b = new MTVar9b();
            this.Var10 = new MTVar10();
            this.Var11 = new MTVar11();
            this.VarZ1a = new MTVarZ1a();
            this.VarZ1b = new MTVarZ1b();
            this.VarZ2 = new MTvarZ2();
            this.VarZ3 = new MTvarZ3();
            this.VarI1 = new MTvarI1();
            this.VarI2 = new MTvarI2();
        }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables Form1 (<see cref="Sign01Form1"/>)
    /// </summary>
    public class MTVar1
    {
        /// <summary>
        /// Constructor Var1
        /// </summary>
        public MTVar1()
        {
            // rb1 and rb2 act as a pair where exactly one is expected to be true. rb1 starts true
            // and rb2 starts at the bool default of false, so line 1 is selected. Orient1 and
            // Orient2 follow the same rule, with the original position selected.
            this.rb1 = true;
            this.Orient1 = true;
            // Defaults are 15 cm above ground for the first text and 200 cm height for the second
            // text "D2".
            this.Number1 = 15;
            this.Str1 = "KOT";
            this.Number2 = 200;
            this.Str2 = "D2";
        }
        /// <summary>
        /// Height above ground (cm) or height of barrier to beam (cm)
        /// </summary>
        public double Number1 { get; set; }
        /// <summary>
        /// Height (cm)
        /// </summary>
        public double Number2 { get; set; }
        /// <summary>
        /// First line of text Var1
        /// </summary>
        public string Str1 { get; set; }
        /// <summary>
        /// Second line of text Var1
        /// </summary>
        public string Str2 { get; set; }
        /// <summary>
        /// Line 1
        /// </summary>
        public bool rb1 { get; set; }
        /// <summary>
        /// Line 2
        /// </summary>
        public bool rb2 { get; set; }
        /// <summary>
        /// Woriginal position
        /// </summary>
        public bool Orient1 { get; set; }
        /// <summary>
        /// Mirrored position
        /// </summary>
        public bool Orient2 { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables Form1 (<see cref="Sign02Form1"/>)
    /// </summary>
    public class MTVar2
    {
        /// <summary>
        /// Constructor Var2
        /// </summary>
        public MTVar2()
        {
            // Same defaults as MTVar1 except a 600 cm height with text "H2". Slant starts true and
            // Mitter false, so slanted is the preset choice of that pair.
            this.rb1 = true;
            this.Orient1 = true;
            this.Number1 = 15;
            this.Str1 = "KOT";
            this.Number2 = 600;
            this.Str2 = "H2";
            this.Slant = true;
        }
        /// <summary>
        /// Height above ground
        /// </summary>
        public double Number1 { get; set; }
        /// <summary>
        /// Height (cm)
        /// </summary>
        public double Number2 { get; set; }
        /// <summary>
        /// First line of text Var2
        /// </summary>
        public string Str1 { get; set; }
        /// <summary>
        /// Second line of text Var2
        /// </summary>
        public string Str2 { get; set; }
        /// <summary>
        /// Line 1
        /// </summary>
        public bool rb1 { get; set; }
        /// <summary>
        /// Line 2
        /// </summary>
        public bool rb2 { get; set; }
        /// <summary>
        /// Woriginal position
        /// </summary>
        public bool Orient1 { get; set; }
        /// <summary>
        /// Mirrored position
        /// </summary>
        public bool Orient2 { get; set; }
        /// <summary>
        /// Slant and Mitter form a pair where one of the two is expected to be true.
        /// </summary>
        public bool Slant { get; set; }
        public bool Mitter { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables Form1 (<see cref="Sign03Form1"/>)
    /// </summary>
    public class MTVar3
    {
        /// <summary>
        /// Constructor Var3
        /// </summary>
        public MTVar3()
        {
            // Same presets as MTVar2 but without the Slant/Mitter pair.
            this.rb1 = true;
            this.Orient1 = true;
            this.Number1 = 15;
            this.Str1 = "KOT";
            this.Number2 = 600;
            this.Str2 = "H2";
        }
        /// <summary>
        /// Height above ground
        /// </summary>
        public double Number1 { get; set; }
        /// <summary>
        /// Height (cm)
        /// </summary>
        public double Number2 { get; set; }
        /// <summary>
        /// First line of text Var3
        /// </summary>
        public string Str1 { get; set; }
        /// <summary>
        /// Second line of text Var3
        /// </summary>
        public string Str2 { get; set; }
        /// <summary>
        /// Line 1
        /// </summary>
        public bool rb1 { get; set; }
        /// <summary>
        /// Line 2
        /// </summary>
        public bool rb2 { get; set; }
        /// <summary>
        /// Woriginal position
        /// </summary>
        public bool Orient1 { get; set; }
        /// <summary>
        /// Mirrored position
        /// </summary>
        public bool Orient2 { get; set; }
    }
    
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables Form1 (<see cref="Sign05Form1"/>)
    /// </summary>
    public class MTVar5
    {
        /// <summary>
        /// Constructor Var5
        /// </summary>
        public MTVar5()
        {
            // rb1 to rb3 and Orient1 to Orient3 form groups of three. Only the first of each group
            // starts true; the others keep false.
            this.rb1 = true;
            this.Orient1 = true;
            // Both arms default to 250 and the total width to 600. Left and Right are not set here
            // and start as null.
            this.Number1 = 250;
            this.Str1 = "ODVI";
            this.Number2 = 250;
            this.Str2 = "ODSI";
            this.Number3 = 600;
            this.Str3 = "H2";
            // Here Mitter is the preset choice, the opposite of MTVar2 where Slant starts true.
            this.Mitter = true;
        }
        /// <summary>
        /// Length of the right arm
        /// </summary>
        public double Number1 { get; set; }
        /// <summary>
        /// Length of the left arm
        /// </summary>
        public double Number2 { get; set; }
        /// <summary>
        /// Total width
        /// </summary>
        public double Number3 { get; set; }
        /// <summary>
        /// Right text of the right arm
        /// </summary>
        public string Str1 { get; set; }
        /// <summary>
        /// left text of the left arm
        /// </summary>
        public string Str2 { get; set; }
        /// <summary>
        /// Total text
        /// </summary>
        public string Str3 { get; set; }
        /// <summary>
        /// Selection for which of the three text lines is active; only rb1 is true by default.
        /// </summary>
        public bool rb1 { get; set; }
        public bool rb2 { get; set; }
        public bool rb3 { get; set; }
        /// <summary>
        /// Woriginal position
        /// </summary>
        public bool Orient1 { get; set; }
        /// <summary>
        /// Mirrored position
        /// </summary>
        public bool Orient2 { get; set; }
        /// <summary>
        /// Third orientation choice alongside original and mirrored.
        /// </summary>
        public bool Orient3 { get; set; }
        /// <summary>
        /// Side labels with no default; they are null until a form assigns them.
        /// </summary>
        public string Left { get; set; }
        public string Right { get; set; }
        public bool Slant { get; set; }
        public bool Mitter { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables Form1 (<see cref="Sign09aForm1"/>)
    /// </summary>
    public class MTVar9a
    {
        /// <summary>
        /// constructor Var9a
        /// </summary>
        public MTVar9a()
        {
            // Same presets as MTVar1: 15 cm with "KOT", 200 cm with "D2".
            this.rb1 = true;
            this.Orient1 = true;
            this.Number1 = 15;
            this.Str1 = "KOT";
            this.Number2 = 200;
            this.Str2 = "D2";
        }
        /// <summary>
        /// Height above ground
        /// </summary>
        public double Number1 { get; set; }
        /// <summary>
        /// Height (cm)
        /// </summary>
        public double Number2 { get; set; }
        /// <summary>
        /// First line of text Var9a
        /// </summary>
        public string Str1 { get; set; }
        /// <summary>
        /// Second line of text Var9a
        /// </summary>
        public string Str2 { get; set; }
        /// <summary>
        /// Line 1
        /// </summary>
        public bool rb1 { get; set; }
        /// <summary>
        /// Line 2
        /// </summary>
        public bool rb2 { get; set; }
        /// <summary>
        /// Woriginal position
        /// </summary>
        public bool Orient1 { get; set; }
        /// <summary>
        /// Mirrored position
        /// </summary>
        public bool Orient2 { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables Form1 (<see cref="Sign09aForm1"/>)
    /// </summary>
    public class MTVar9b
    {
        /// <summary>
        /// Constructor Var9b
        /// </summary>
        public MTVar9b()
        {
            // Same presets as MTVar9a. The two instances are separate objects, so editing one
            // leaves the other unchanged.
            this.rb1 = true;
            this.Orient1 = true;
            this.Number1 = 15;
            this.Str1 = "KOT";
            this.Number2 = 200;
            this.Str2 = "D2";
        }
        /// <summary>
        /// Height above ground
        /// </summary>
        public double Number1 { get; set; }
        /// <summary>
        /// Height (cm)
        /// </summary>
        public double Number2 { get; set; }
        /// <summary>
        /// First line of text Var9b
        /// </summary>
        public string Str1 { get; set; }
        /// <summary>
        /// Second line of text Var9b
        /// </summary>
        public string Str2 { get; set; }
        /// <summary>
        /// Line 1
        /// </summary>
        public bool rb1 { get; set; }
        /// <summary>
        /// Line 2
        /// </summary>
        public bool rb2 { get; set; }
        /// <summary>
        /// Woriginal position
        /// </summary>
        public bool Orient1 { get; set; }
        /// <summary>
        /// Mirrored position
        /// </summary>
        public bool Orient2 { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables Form1 (<see cref="Sign11Form1"/>)
    /// </summary>
    public class MTVar11
    {
        /// <summary>
        /// building Var11
        /// </summary>
        public MTVar11()
        {
            // Same presets as MTVar3: 15 cm with "KOT", 600 cm with "H2".
            this.rb1 = true;
            this.Orient1 = true;
            this.Number1 = 15;
            this.Str1 = "KOT";
            this.Number2 = 600;
            this.Str2 = "H2";
        }
        /// <summary>
        /// Height above ground
        /// </summary>
        public double Number1 { get; set; }
        /// <summary>
        /// Height (cm)
        /// </summary>
        public double Number2 { get; set; }
        /// <summary>
        /// First line of text Var11
        /// </summary>
        public string Str1 { get; set; }
        /// <summary>
        /// Second line of text Var11
        /// </summary>
        public string Str2 { get; set; }
        /// <summary>
        /// Line 1
        /// </summary>
        public bool rb1 { get; set; }
        /// <summary>
        /// Line 2
        /// </summary>
        public bool rb2 { get; set; }
        /// <summary>
        /// Woriginal position
        /// </summary>
        public bool Orient1 { get; set; }
        /// <summary>
        /// Mirrored position
        /// </summary>
        public bool Orient2 { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables FormZ1a (<see cref="Sign21Form1"/>)
    /// </summary>
    public class MTVarZ1a
    {
        /// <summary>
        /// Constructor MTVarZ1a
        /// </summary>
        public MTVarZ1a()
        {
            // The local only carries the default height of 15 into Number1.
            double pf = 15;
            this.Orient1 = true;
            this.Number1 = pf;
            this.Str1 = "KOT";

        }
        /// <summary>
        /// Height above ground
        /// </summary>
        public double Number1 { get; set; }
        /// <summary>
        /// First line of text VarZ1a
        /// </summary>
        public string Str1 { get; set; }
        /// <summary>
        /// Originalposition
        /// </summary>
        public bool Orient1 { get; set; }
        /// <summary>
        /// Mirrored position
        /// </summary>
        public bool Orient2 { get; set; }
        /// <summary>
        /// Third orientation choice; starts false, like Orient2.
        /// </summary>
        public bool Orient3 { get; set; }
        /// <summary>
        /// Side labels with no default; they stay null unless a form sets them.
        /// </summary>
        public string Left { get; set; }
        public string Right { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables FormZ1b (<see cref="Sign21Form2"/>)
    /// </summary>
    public class MTVarZ1b
    {
        /// <summary>
        /// Constructor MTVarZ1b
        /// </summary>
        public MTVarZ1b()
        {
            // Same presets as MTVarZ1a. Str2, Str3, Left and Right are not set and start as null.
            double pf = 15;
            this.Orient1 = true;
            this.Number1 = pf;
            this.Str1 = "KOT";

        }
        /// <summary>
        /// Height above ground, default 15.
        /// </summary>
        public double Number1 { get; set; }
        public string Str1 { get; set; }
        public string Str2 { get; set; }
        public string Str3 { get; set; }
        /// <summary>
        /// Orientation choices where only Orient1 starts true.
        /// </summary>
        public bool Orient1 { get; set; }
        public bool Orient2 { get; set; }
        public bool Orient3 { get; set; }
        public string Left { get; set; }
        public string Right { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables FormZ2 (<see cref="Sign21Form3"/>)
    /// </summary>
    public class MTvarZ2
    {
        /// <summary>
        /// Constructor MTvarZ2
        /// </summary>
        public MTvarZ2()
        {
            // Same presets as MTVarZ1a. Left and Right start as null.
            double pf = 15;
            this.Orient1 = true;
            this.Number1 = pf;
            this.Str1 = "KOT";

        }
        public double Number1 { get; set; }
        public string Str1 { get; set; }
        public bool Orient1 { get; set; }
        public bool Orient2 { get; set; }
        public bool Orient3 { get; set; }
        public string Left { get; set; }
        public string Right { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables FormZ3 (<see cref="Sign25Form1"/>)
    /// </summary>
    public class MTvarZ3
    {
        /// <summary>
        /// This class has no constructor, so Number1 starts at 0 and both strings start as null.
        /// Callers reading these values must handle them unset.
        /// </summary>
        public double Number1 { get; set; }
        public string Str1 { get; set; }
        public string Str2 { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables FormI1 (<see cref="Sign26Form1"/>)
    /// </summary>
    public class MTvarI1
    {
        /// <summary>
        /// Orient1 is the preset orientation. The two lengths default to 100 with texts "ODGL" and
        /// "ODSI".
        /// </summary>
        public MTvarI1()
        {
            this.Orient1 = true;
            this.Number1 = 100;
            this.Number2 = 100;
            this.Str1 = "ODGL";
            this.Str2 = "ODSI";
            // The side label is chosen from the language active at the moment this object is
            // built, so the language must be set before the settings container is created. A later
            // language switch does not update Left on an existing instance. If the language is
            // none of the three checked here, Left keeps its default of null.
            if(MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
            {
                this.Left = "RW-V";
            }
            else if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
            {
                this.Left = "LEĐ_P";
            }
            else if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.English)
            {
                this.Left = "1HRB-P";
            }

        }
        /// <summary>
        /// ODLG
        /// </summary>
        public double Number1 { get; set; }
        /// <summary>
        /// ODSI
        /// </summary>
        public double Number2 { get; set; }
        /// <summary>
        /// string for text1 - Aufbruchsignal
        /// </summary>
        public string Str1 { get; set; }
        /// <summary>
        /// string for text2 - ODSI
        /// </summary>
        public string Str2 { get; set; }
        public bool Orient1 { get; set; }
        public bool Orient2 { get; set; }
        public string Left { get; set; }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Additional variables FormI2 (<see cref="Sign27Form1"/>)
    /// </summary>
    public class MTvarI2
    {
        public MTvarI2()
        {
            // Unlike the other forms, the preset choice here is rb2. rb3 and rb4 start false, and
            // there is no rb1 in this class.
            this.rb2 = true;
            // Four lengths, each defaulting to 100, paired with the four texts set below in the
            // same order.
            this.Number1 = 100;
            this.Number2 = 100;
            this.Number3 = 100;
            this.Number4 = 100;
            this.Str1 = "ODGL";
            this.Str2 = "ODSI";
            this.Str3 = "IS";
            this.Str4 = "ODSI";
            // Same language rule as MTvarI1: Left is fixed when the object is built and stays null
            // for any language other than the three checked below.
            if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
            {
                this.Left = "RW-V";
            }
            else if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
            {
                this.Left = "LEĐ_P";
            }
            else if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.English)
            {
                this.Left = "1HRB-P";
            }
            

        }
        public double Number1 { get; set; }
        public double Number2 { get; set; }
        public double Number3 { get; set; }
        public double Number4 { get; set; }
        public string Str1 { get; set; }
        public string Str2 { get; set; }
        public string Str3 { get; set; }
        public string Str4 { get; set; }
        /// <summary>
        /// Selection group of three where only rb2 starts true.
        /// </summary>
        public bool rb2 { get; set; }
        public bool rb3 { get; set; }
        public bool rb4 { get; set; }
        public string Left { get; set; }
    }
}
