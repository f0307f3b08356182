[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class G_SG7 {
    
    private S_CUX s_CUXField;
    
    private S_DTM[] s_DTMField;
    
    /// <remarks/>
    public S_CUX S_CUX {
        get {
            return this.s_CUXField;
        }
        set {
            this.s_CUXField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("S_DTM")]
    public S_DTM[] S_DTM {
        get {
            return this.s_DTMField;
        }
        set {
            this.s_DTMField = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class S_CUX {
    
    private C_C504 c_C504Field;
    
    private C_C504_2 c_C504_2Field;
    
    private string d_5402Field;
    
    private string d_6341Field;
    
    /// <remarks/>
    public C_C504 C_C504 {
        get {
            return this.c_C504Field;
        }
        set {
            this.c_C504Field = value;
        }
    }
    
    /// <remarks/>
    public C_C504_2 C_C504_2 {
        get {
            return this.c_C504_2Field;
        }
        set {
            this.c_C504_2Field = value;
        }
    }
    
    /// <remarks/>
    public string D_5402 {
        get {
            return this.d_5402Field;
        }
        set {
            this.d_5402Field = value;
        }
    }
    
    /// <remarks/>
    public string D_6341 {
        get {
            return this.d_6341Field;
        }
        set {
            this.d_6341Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C504 {
    
    private string d_6347Field;
    
    private string d_6345Field;
    
    private string d_6343Field;
    
    private string d_6348Field;
    
    /// <remarks/>
    public string D_6347 {
        get {
            return this.d_6347Field;
        }
        set {
            this.d_6347Field = value;
        }
    }
    
    /// <remarks/>
    public string D_6345 {
        get {
            return this.d_6345Field;
        }
        set {
            this.d_6345Field = value;
        }
    }
    
    /// <remarks/>
    public string D_6343 {
        get {
            return this.d_6343Field;
        }
        set {
            this.d_6343Field = value;
        }
    }
    
    /// <remarks/>
    public string D_6348 {
        get {
            return this.d_6348Field;
        }
        set {
            this.d_6348Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C504_2 {
    
    private string d_6347Field;
    
    private string d_6345Field;
    
    private string d_6343Field;
    
    private string d_6348Field;
    
    /// <remarks/>
    public string D_6347 {
        get {
            return this.d_6347Field;
        }
        set {
            this.d_6347Field = value;
        }
    }
    
    /// <remarks/>
    public string D_6345 {
        get {
            return this.d_6345Field;
        }
        set {
            this.d_6345Field = value;
        }
    }
    
    /// <remarks/>
    public string D_6343 {
        get {
            return this.d_6343Field;
        }
        set {
            this.d_6343Field = value;
        }
    }
    
    /// <remarks/>
    public string D_6348 {
        get {
            return this.d_6348Field;
        }
        set {
            this.d_6348Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class G_SG8 {
    
    private S_PAT s_PATField;
    
    private S_DTM[] s_DTMField;
    
    private S_PCD s_PCDField;
    
    private S_MOA s_MOAField;
    
    private S_PAI s_PAIField;
    
    private S_FII s_FIIField;
    
    /// <remarks/>
    public S_PAT S_PAT {
        get {
            return this.s_PATField;
        }
        set {
            this.s_PATField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("S_DTM")]
    public S_DTM[] S_DTM {
        get {
            return this.s_DTMField;
        }
        set {
            this.s_DTMField = value;
        }
    }
    
    /// <remarks/>
    public S_PCD S_PCD {
        get {
            return this.s_PCDField;
        }
        set {
            this.s_PCDField = value;
        }
    }
    
    /// <remarks/>
    public S_MOA S_MOA {
        get {
            return this.s_MOAField;
        }
        set {
            this.s_MOAField = value;
        }
    }
    
    /// <remarks/>
    public S_PAI S_PAI {
        get {
            return this.s_PAIField;
        }
        set {
            this.s_PAIField = value;
        }
    }
    
    /// <remarks/>
    public S_FII S_FII {
        get {
            return this.s_FIIField;
        }
        set {
            this.s_FIIField = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C110 {
    
    private string d_4277Field;
    
    private string d_4276Field;
    
    private string d_4276_2Field;
    
    /// <remarks/>
    public string D_4277 {
        get {
            return this.d_4277Field;
        }
        set {
            this.d_4277Field = value;
        }
    }
    
    /// <remarks/>
    public string D_4276 {
        get {
            return this.d_4276Field;
        }
        set {
            this.d_4276Field = value;
        }
    }
    
    /// <remarks/>
    public string D_4276_2 {
        get {
            return this.d_4276_2Field;
        }
        set {
            this.d_4276_2Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C112 {
    
    private string d_2475Field;
    
    private string d_2009Field;
    
    private string d_2151Field;
    
    private string d_2152Field;
    
    /// <remarks/>
    public string D_2475 {
        get {
            return this.d_2475Field;
        }
        set {
            this.d_2475Field = value;
        }
    }
    
    /// <remarks/>
    public string D_2009 {
        get {
            return this.d_2009Field;
        }
        set {
            this.d_2009Field = value;
        }
    }
    
    /// <remarks/>
    public string D_2151 {
        get {
            return this.d_2151Field;
        }
        set {
            this.d_2151Field = value;
        }
    }
    
    /// <remarks/>
    public string D_2152 {
        get {
            return this.d_2152Field;
        }
        set {
            this.d_2152Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class S_PCD {
    
    private C_C501 c_C501Field;
    
    private string d_4405Field;
    
    /// <remarks/>
    public C_C501 C_C501 {
        get {
            return this.c_C501Field;
        }
        set {
            this.c_C501Field = value;
        }
    }
    
    /// <remarks/>
    public string D_4405 {
        get {
            return this.d_4405Field;
        }
        set {
            this.d_4405Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C501 {
    
    private string d_5245Field;
    
    private decimal d_5482Field;
    
    private bool d_5482FieldSpecified;
    
    private string d_5249Field;
    
    /// <remarks/>
    public string D_5245 {
        get {
            return this.d_5245Field;
        }
        set {
            this.d_5245Field = value;
        }
    }
    
    /// <remarks/>
    public decimal D_5482 {
        get {
            return this.d_5482Field;
        }
        set {
            this.d_5482Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool D_5482Specified {
        get {
            return this.d_5482FieldSpecified;
        }
        set {
            this.d_5482FieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public string D_5249 {
        get {
            return this.d_5249Field;
        }
        set {
            this.d_5249Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class G_SG9 {
    
    private S_TDT s_TDTField;
    
    private G_SG10[] g_SG10Field;
    
    private G_SG11[] g_SG11Field;
    
    /// <remarks/>
    public S_TDT S_TDT {
        get {
            return this.s_TDTField;
        }
        set {
            this.s_TDTField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("G_SG10")]
    public G_SG10[] G_SG10 {
        get {
            return this.g_SG10Field;
        }
        set {
            this.g_SG10Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("G_SG11")]
    public G_SG11[] G_SG11 {
        get {
            return this.g_SG11Field;
        }
        set {
            this.g_SG11Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class S_TDT {
    
    private string d_8051Field;
    
    private string d_8028Field;
    
    private C_C220 c_C220Field;
    
    private C_C228 c_C228Field;
    
    private C_C040 c_C040Field;
    
    private string d_8101Field;
    
    private C_C401 c_C401Field;
    
    private C_C222 c_C222Field;
    
    private string d_8281Field;
    
    /// <remarks/>
    public string D_8051 {
        get {
            return this.d_8051Field;
        }
        set {
            this.d_8051Field = value;
        }
    }
    
    /// <remarks/>
    public string D_8028 {
        get {
            return this.d_8028Field;
        }
        set {
            this.d_8028Field = value;
        }
    }
    
    /// <remarks/>
    public C_C220 C_C220 {
        get {
            return this.c_C220Field;
        }
        set {
            this.c_C220Field = value;
        }
    }
    
    /// <remarks/>
    public C_C228 C_C228 {
        get {
            return this.c_C228Field;
        }
        set {
            this.c_C228Field = value;
        }
    }
    
    /// <remarks/>
    public C_C040 C_C040 {
        get {
            return this.c_C040Field;
        }
        set {
            this.c_C040Field = value;
        }
    }
    
    /// <remarks/>
    public string D_8101 {
        get {
            return this.d_8101Field;
        }
        set {
            this.d_8101Field = value;
        }
    }
    
    /// <remarks/>
    public C_C401 C_C401 {
        get {
            return this.c_C401Field;
        }
        set {
            this.c_C401Field = value;
        }
    }
    
    /// <remarks/>
    public C_C222 C_C222 {
        get {
            return this.c_C222Field;
        }
        set {
            this.c_C222Field = value;
        }
    }
    
    /// <remarks/>
    public string D_8281 {
        get {
            return this.d_8281Field;
        }
        set {
            this.d_8281Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C228 {
    
    private string d_8179Field;
    
    private string d_8178Field;
    
    /// <remarks/>
    public string D_8179 {
        get {
            return this.d_8179Field;
        }
        set {
            this.d_8179Field = value;
        }
    }
    
    /// <remarks/>
    public string D_8178 {
        get {
            return this.d_8178Field;
        }
        set {
            this.d_8178Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C401 {
    
    private string d_8457Field;
    
    private string d_8459Field;
    
    private string d_7130Field;
    
    /// <remarks/>
    public string D_8457 {
        get {
            return this.d_8457Field;
        }
        set {
            this.d_8457Field = value;
        }
    }
    
    /// <remarks/>
    public string D_8459 {
        get {
            return this.d_8459Field;
        }
        set {
            this.d_8459Field = value;
        }
    }
    
    /// <remarks/>
    public string D_7130 {
        get {
            return this.d_7130Field;
        }
        set {
            this.d_7130Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C222 {
    
    private string d_8213Field;
    
    private string d_8212Field;
    
    private string d_8453Field;
    
    /// <remarks/>
    public string D_8213 {
        get {
            return this.d_8213Field;
        }
        set {
            this.d_8213Field = value;
        }
    }
    
    /// <remarks/>
    public string D_8212 {
        get {
            return this.d_8212Field;
        }
        set {
            this.d_8212Field = value;
        }
    }
    
    /// <remarks/>
    public string D_8453 {
        get {
            return this.d_8453Field;
        }
        set {
            this.d_8453Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class G_SG10 {
    
    private S_LOC s_LOCField;
    
    private S_DTM[] s_DTMField;
    
    /// <remarks/>
    public S_LOC S_LOC {
        get {
            return this.s_LOCField;
        }
        set {
            this.s_LOCField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("S_DTM")]
    public S_DTM[] S_DTM {
        get {
            return this.s_DTMField;
        }
        set {
            this.s_DTMField = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class S_LOC {
    
    private string d_3227Field;
    
    private C_C517 c_C517Field;
    
    private C_C519 c_C519Field;
    
    private C_C553 c_C553Field;
    
    private string d_5479Field;
    
    /// <remarks/>
    public string D_3227 {
        get {
            return this.d_3227Field;
        }
        set {
            this.d_3227Field = value;
        }
    }
    
    /// <remarks/>
    public C_C517 C_C517 {
        get {
            return this.c_C517Field;
        }
        set {
            this.c_C517Field = value;
        }
    }
    
    /// <remarks/>
    public C_C519 C_C519 {
        get {
            return this.c_C519Field;
        }
        set {
            this.c_C519Field = value;
        }
    }
    
    /// <remarks/>
    public C_C553 C_C553 {
        get {
            return this.c_C553Field;
        }
        set {
            this.c_C553Field = value;
        }
    }
    
    /// <remarks/>
    public string D_5479 {
        get {
            return this.d_5479Field;
        }
        set {
            this.d_5479Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C517 {
    
    private string d_3225Field;
    
    private string d_3224Field;
    
    /// <remarks/>
    public string D_3225 {
        get {
            return this.d_3225Field;
        }
        set {
            this.d_3225Field = value;
        }
    }
    
    /// <remarks/>
    public string D_3224 {
        get {
            return this.d_3224Field;
        }
        set {
            this.d_3224Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C519 {
    
    private string d_3223Field;
    
    private string d_3222Field;
    
    /// <remarks/>
    public string D_3223 {
        get {
            return this.d_3223Field;
        }
        set {
            this.d_3223Field = value;
        }
    }
    
    /// <remarks/>
    public string D_3222 {
        get {
            return this.d_3222Field;
        }
        set {
            this.d_3222Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C553 {
    
    private string d_3233Field;
    
    private string d_3232Field;
    
    /// <remarks/>
    public string D_3233 {
        get {
            return this.d_3233Field;
        }
        set {
            this.d_3233Field = value;
        }
    }
    
    /// <remarks/>
    public string D_3232 {
        get {
            return this.d_3232Field;
        }
        set {
            this.d_3232Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class G_SG11 {
    
    private S_RFF s_RFFField;
    
    /// <remarks/>
    public S_RFF S_RFF {
        get {
            return this.s_RFFField;
        }
        set {
            this.s_RFFField = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class G_SG12 {
    
    private S_TOD s_TODField;
    
    private S_LOC[] s_LOCField;
    
    /// <remarks/>
    public S_TOD S_TOD {
        get {
            return this.s_TODField;
        }
        set {
            this.s_TODField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("S_LOC")]
    public S_LOC[] S_LOC {
        get {
            return this.s_LOCField;
        }
        set {
            this.s_LOCField = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class S_TOD {
    
    private string d_4055Field;
    
    private string d_4215Field;
    
    private C_C100 c_C100Field;
    
    /// <remarks/>
    public string D_4055 {
        get {
            return this.d_4055Field;
        }
        set {
            this.d_4055Field = value;
        }
    }
    
    /// <remarks/>
    public string D_4215 {
        get {
            return this.d_4215Field;
        }
        set {
            this.d_4215Field = value;
        }
    }
    
    /// <remarks/>
    public C_C100 C_C100 {
        get {
            return this.c_C100Field;
        }
        set {
            this.c_C100Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C100 {
    
    private string d_4053Field;
    
    private string d_4052Field;
    
    private string d_4052_2Field;
    
    /// <remarks/>
    public string D_4053 {
        get {
            return this.d_4053Field;
        }
        set {
            this.d_4053Field = value;
        }
    }
    
    /// <remarks/>
    public string D_4052 {
        get {
            return this.d_4052Field;
        }
        set {
            this.d_4052Field = value;
        }
    }
    
    /// <remarks/>
    public string D_4052_2 {
        get {
            return this.d_4052_2Field;
        }
        set {
            this.d_4052_2Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class G_SG14 {
    
    private S_PAC s_PACField;
    
    /// <remarks/>
    public S_PAC S_PAC {
        get {
            return this.s_PACField;
        }
        set {
            this.s_PACField = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class S_PAC {
    
    private string d_7224Field;
    
    private C_C531 c_C531Field;
    
    private C_C202 c_C202Field;
    
    private C_C402 c_C402Field;
    
    private C_C532 c_C532Field;
    
    /// <remarks/>
    public string D_7224 {
        get {
            return this.d_7224Field;
        }
        set {
            this.d_7224Field = value;
        }
    }
    
    /// <remarks/>
    public C_C531 C_C531 {
        get {
            return this.c_C531Field;
        }
        set {
            this.c_C531Field = value;
        }
    }
    
    /// <remarks/>
    public C_C202 C_C202 {
        get {
            return this.c_C202Field;
        }
        set {
            this.c_C202Field = value;
        }
    }
    
    /// <remarks/>
    public C_C402 C_C402 {
        get {
            return this.c_C402Field;
        }
        set {
            this.c_C402Field = value;
        }
    }
    
    /// <remarks/>
    public C_C532 C_C532 {
        get {
            return this.c_C532Field;
        }
        set {
            this.c_C532Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C202 {
    
    private string d_7065Field;
    
    private string d_7064Field;
    
    /// <remarks/>
    public string D_7065 {
        get {
            return this.d_7065Field;
        }
        set {
            this.d_7065Field = value;
        }
    }
    
    /// <remarks/>
    public string D_7064 {
        get {
            return this.d_7064Field;
        }
        set {
            this.d_7064Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C402 {
    
    private string d_7077Field;
    
    private string d_7064Field;
    
    private string d_7143Field;
    
    private string d_7064_2Field;
    
    private string d_7143_2Field;
    
    /// <remarks/>
    public string D_7077 {
        get {
            return this.d_7077Field;
        }
        set {
            this.d_7077Field = value;
        }
    }
    
    /// <remarks/>
    public string D_7064 {
        get {
            return this.d_7064Field;
        }
        set {
            this.d_7064Field = value;
        }
    }
    
    /// <remarks/>
    public string D_7143 {
        get {
            return this.d_7143Field;
        }
        set {
            this.d_7143Field = value;
        }
    }
    
    /// <remarks/>
    public string D_7064_2 {
        get {
            return this.d_7064_2Field;
        }
        set {
            this.d_7064_2Field = value;
        }
    }
    
    /// <remarks/>
    public string D_7143_2 {
        get {
            return this.d_7143_2Field;
        }
        set {
            this.d_7143_2Field = value;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class C_C532 {
    
    private string d_8395Field;
    
    private string d_8393Field;
    
    /// <remarks/>
    public string D_8395 {
        get {
            return this.d_8395Field;
        }
        set {
            this.d_8395Field = value;
        }
    }
    
    /// <remarks/>
    public string D_8393 {
        get {
            return this.d_8393Field;
        }
        set {
            this.d_8393Field = value;
        }
    }
}
