[System.Serializable]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlRoot(Namespace = "urn:eslog:2.00", IsNullable = false)]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
public class G_SG16
{
    private S_ALC s_ALCField;

    private G_SG18 g_SG18Field;

    private G_SG19 g_SG19Field;

    private G_SG20[] g_SG20Field;

    private G_SG21 g_SG21Field;

    private G_SG22[] g_SG22Field;

    public S_ALC S_ALC
    {
        get
        {
            return this.s_ALCField;
        }
        set
        {
            this.s_ALCField = value;
        }
    }

    public G_SG18 G_SG18
    {
        get
        {
            return this.g_SG18Field;
        }
        set
        {
            this.g_SG18Field = value;
        }
    }

    public G_SG19 G_SG19
    {
        get
        {
            return this.g_SG19Field;
        }
        set
        {
            this.g_SG19Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG20")]
    public G_SG20[] G_SG20
    {
        get
        {
            return this.g_SG20Field;
        }
        set
        {
            this.g_SG20Field = value;
        }
    }

    public G_SG21 G_SG21
    {
        get
        {
            return this.g_SG21Field;
        }
        set
        {
            this.g_SG21Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG22")]
    public G_SG22[] G_SG22
    {
        get
        {
            return this.g_SG22Field;
        }
        set
        {
            this.g_SG22Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class S_ALC
{

    private string d_5463Field;

    private C_C552 c_C552Field;

    private string d_4471Field;

    private string d_1227Field;

    private C_C214 c_C214Field;

    public string D_5463
    {
        get
        {
            return this.d_5463Field;
        }
        set
        {
            this.d_5463Field = value;
        }
    }

    public C_C552 C_C552
    {
        get
        {
            return this.c_C552Field;
        }
        set
        {
            this.c_C552Field = value;
        }
    }

    public string D_4471
    {
        get
        {
            return this.d_4471Field;
        }
        set
        {
            this.d_4471Field = value;
        }
    }

    public string D_1227
    {
        get
        {
            return this.d_1227Field;
        }
        set
        {
            this.d_1227Field = value;
        }
    }

    public C_C214 C_C214
    {
        get
        {
            return this.c_C214Field;
        }
        set
        {
            this.c_C214Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class C_C552
{

    private string d_1230Field;

    private string d_5189Field;

    public string D_1230
    {
        get
        {
            return this.d_1230Field;
        }
        set
        {
            this.d_1230Field = value;
        }
    }

    public string D_5189
    {
        get
        {
            return this.d_5189Field;
        }
        set
        {
            this.d_5189Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class C_C214
{

    private string d_7161Field;

    private string d_7160Field;

    private string d_7160_2Field;

    public string D_7161
    {
        get
        {
            return this.d_7161Field;
        }
        set
        {
            this.d_7161Field = value;
        }
    }

    public string D_7160
    {
        get
        {
            return this.d_7160Field;
        }
        set
        {
            this.d_7160Field = value;
        }
    }

    public string D_7160_2
    {
        get
        {
            return this.d_7160_2Field;
        }
        set
        {
            this.d_7160_2Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class G_SG18
{

    private S_QTY s_QTYField;

    public S_QTY S_QTY
    {
        get
        {
            return this.s_QTYField;
        }
        set
        {
            this.s_QTYField = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class S_QTY
{

    private C_C186 c_C186Field;

    public C_C186 C_C186
    {
        get
        {
            return this.c_C186Field;
        }
        set
        {
            this.c_C186Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class C_C186
{

    private string d_6063Field;

    private decimal d_6060Field;

    private string d_6411Field;

    public string D_6063
    {
        get
        {
            return this.d_6063Field;
        }
        set
        {
            this.d_6063Field = value;
        }
    }

    public decimal D_6060
    {
        get
        {
            return this.d_6060Field;
        }
        set
        {
            this.d_6060Field = value;
        }
    }

    public string D_6411
    {
        get
        {
            return this.d_6411Field;
        }
        set
        {
            this.d_6411Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class G_SG19
{

    private S_PCD s_PCDField;

    public S_PCD S_PCD
    {
        get
        {
            return this.s_PCDField;
        }
        set
        {
            this.s_PCDField = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class G_SG20
{

    private S_MOA s_MOAField;

    public S_MOA S_MOA
    {
        get
        {
            return this.s_MOAField;
        }
        set
        {
            this.s_MOAField = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class G_SG21
{

    private S_RTE s_RTEField;

    public S_RTE S_RTE
    {
        get
        {
            return this.s_RTEField;
        }
        set
        {
            this.s_RTEField = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class S_RTE
{

    private C_C128 c_C128Field;

    private string d_4405Field;

    public C_C128 C_C128
    {
        get
        {
            return this.c_C128Field;
        }
        set
        {
            this.c_C128Field = value;
        }
    }

    public string D_4405
    {
        get
        {
            return this.d_4405Field;
        }
        set
        {
            this.d_4405Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class C_C128
{

    private string d_5419Field;

    private string d_5420Field;

    private decimal d_5284Field;

    private bool d_5284FieldSpecified;

    private string d_6411Field;

    public string D_5419
    {
        get
        {
            return this.d_5419Field;
        }
        set
        {
            this.d_5419Field = value;
        }
    }

    public string D_5420
    {
        get
        {
            return this.d_5420Field;
        }
        set
        {
            this.d_5420Field = value;
        }
    }

    public decimal D_5284
    {
        get
        {
            return this.d_5284Field;
        }
        set
        {
            this.d_5284Field = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool D_5284Specified
    {
        get
        {
            return this.d_5284FieldSpecified;
        }
        set
        {
            this.d_5284FieldSpecified = value;
        }
    }

    public string D_6411
    {
        get
        {
            return this.d_6411Field;
        }
        set
        {
            this.d_6411Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class G_SG22
{

    private S_TAX s_TAXField;

    private S_MOA s_MOAField;

    public S_TAX S_TAX
    {
        get
        {
            return this.s_TAXField;
        }
        set
        {
            this.s_TAXField = value;
        }
    }

    public S_MOA S_MOA
    {
        get
        {
            return this.s_MOAField;
        }
        set
        {
            this.s_MOAField = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class G_SG24
{

    private S_AJT s_AJTField;

    public S_AJT S_AJT
    {
        get
        {
            return this.s_AJTField;
        }
        set
        {
            this.s_AJTField = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class S_AJT
{

    private string d_4465Field;

    private string d_1082Field;

    public string D_4465
    {
        get
        {
            return this.d_4465Field;
        }
        set
        {
            this.d_4465Field = value;
        }
    }

    public string D_1082
    {
        get
        {
            return this.d_1082Field;
        }
        set
        {
            this.d_1082Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class G_SG26
{

    private S_LIN s_LINField;

    private S_PIA[] s_PIAField;

    private S_IMD[] s_IMDField;

    private S_MEA[] s_MEAField;

    private S_QTY[] s_QTYField;

    private S_ALI[] s_ALIField;

    private S_DTM[] s_DTMField;

    private S_GIN[] s_GINField;

    private S_QVR s_QVRField;

    private S_FTX[] s_FTXField;

    private G_SG27[] g_SG27Field;

    private G_SG28[] g_SG28Field;

    private G_SG29[] g_SG29Field;

    private G_SG30[] g_SG30Field;

    private G_SG31[] g_SG31Field;

    private G_SG33[] g_SG33Field;

    private G_SG34[] g_SG34Field;

    private G_SG35[] g_SG35Field;

    private G_SG39[] g_SG39Field;

    private G_SG45[] g_SG45Field;

    private G_SG47[] g_SG47Field;

    public S_LIN S_LIN
    {
        get
        {
            return this.s_LINField;
        }
        set
        {
            this.s_LINField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("S_PIA")]
    public S_PIA[] S_PIA
    {
        get
        {
            return this.s_PIAField;
        }
        set
        {
            this.s_PIAField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("S_IMD")]
    public S_IMD[] S_IMD
    {
        get
        {
            return this.s_IMDField;
        }
        set
        {
            this.s_IMDField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("S_MEA")]
    public S_MEA[] S_MEA
    {
        get
        {
            return this.s_MEAField;
        }
        set
        {
            this.s_MEAField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("S_QTY")]
    public S_QTY[] S_QTY
    {
        get
        {
            return this.s_QTYField;
        }
        set
        {
            this.s_QTYField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("S_ALI")]
    public S_ALI[] S_ALI
    {
        get
        {
            return this.s_ALIField;
        }
        set
        {
            this.s_ALIField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("S_DTM")]
    public S_DTM[] S_DTM
    {
        get
        {
            return this.s_DTMField;
        }
        set
        {
            this.s_DTMField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("S_GIN")]
    public S_GIN[] S_GIN
    {
        get
        {
            return this.s_GINField;
        }
        set
        {
            this.s_GINField = value;
        }
    }

    public S_QVR S_QVR
    {
        get
        {
            return this.s_QVRField;
        }
        set
        {
            this.s_QVRField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("S_FTX")]
    public S_FTX[] S_FTX
    {
        get
        {
            return this.s_FTXField;
        }
        set
        {
            this.s_FTXField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG27")]
    public G_SG27[] G_SG27
    {
        get
        {
            return this.g_SG27Field;
        }
        set
        {
            this.g_SG27Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG28")]
    public G_SG28[] G_SG28
    {
        get
        {
            return this.g_SG28Field;
        }
        set
        {
            this.g_SG28Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG29")]
    public G_SG29[] G_SG29
    {
        get
        {
            return this.g_SG29Field;
        }
        set
        {
            this.g_SG29Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG30")]
    public G_SG30[] G_SG30
    {
        get
        {
            return this.g_SG30Field;
        }
        set
        {
            this.g_SG30Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG31")]
    public G_SG31[] G_SG31
    {
        get
        {
            return this.g_SG31Field;
        }
        set
        {
            this.g_SG31Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG33")]
    public G_SG33[] G_SG33
    {
        get
        {
            return this.g_SG33Field;
        }
        set
        {
            this.g_SG33Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG34")]
    public G_SG34[] G_SG34
    {
        get
        {
            return this.g_SG34Field;
        }
        set
        {
            this.g_SG34Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG35")]
    public G_SG35[] G_SG35
    {
        get
        {
            return this.g_SG35Field;
        }
        set
        {
            this.g_SG35Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG39")]
    public G_SG39[] G_SG39
    {
        get
        {
            return this.g_SG39Field;
        }
        set
        {
            this.g_SG39Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG45")]
    public G_SG45[] G_SG45
    {
        get
        {
            return this.g_SG45Field;
        }
        set
        {
            this.g_SG45Field = value;
        }
    }

    [System.Xml.Serialization.XmlElement("G_SG47")]
    public G_SG47[] G_SG47
    {
        get
        {
            return this.g_SG47Field;
        }
        set
        {
            this.g_SG47Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class S_LIN
{

    private string d_1082Field;

    private string d_1229Field;

    private C_C212 c_C212Field;

    private C_C829 c_C829Field;

    private string d_1222Field;

    private string d_7083Field;

    public string D_1082
    {
        get
        {
            return this.d_1082Field;
        }
        set
        {
            this.d_1082Field = value;
        }
    }

    public string D_1229
    {
        get
        {
            return this.d_1229Field;
        }
        set
        {
            this.d_1229Field = value;
        }
    }

    public C_C212 C_C212
    {
        get
        {
            return this.c_C212Field;
        }
        set
        {
            this.c_C212Field = value;
        }
    }

    public C_C829 C_C829
    {
        get
        {
            return this.c_C829Field;
        }
        set
        {
            this.c_C829Field = value;
        }
    }

    public string D_1222
    {
        get
        {
            return this.d_1222Field;
        }
        set
        {
            this.d_1222Field = value;
        }
    }

    public string D_7083
    {
        get
        {
            return this.d_7083Field;
        }
        set
        {
            this.d_7083Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class C_C212
{

    private string d_7140Field;

    private string d_7143Field;

    public string D_7140
    {
        get
        {
            return this.d_7140Field;
        }
        set
        {
            this.d_7140Field = value;
        }
    }

    public string D_7143
    {
        get
        {
            return this.d_7143Field;
        }
        set
        {
            this.d_7143Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class S_PIA
{

    private string d_4347Field;

    private C_C212 c_C212Field;

    private C_C212_2 c_C212_2Field;

    private C_C212_3 c_C212_3Field;

    private C_C212_4 c_C212_4Field;

    private C_C212_5 c_C212_5Field;

    public string D_4347
    {
        get
        {
            return this.d_4347Field;
        }
        set
        {
            this.d_4347Field = value;
        }
    }

    public C_C212 C_C212
    {
        get
        {
            return this.c_C212Field;
        }
        set
        {
            this.c_C212Field = value;
        }
    }

    public C_C212_2 C_C212_2
    {
        get
        {
            return this.c_C212_2Field;
        }
        set
        {
            this.c_C212_2Field = value;
        }
    }

    public C_C212_3 C_C212_3
    {
        get
        {
            return this.c_C212_3Field;
        }
        set
        {
            this.c_C212_3Field = value;
        }
    }

    public C_C212_4 C_C212_4
    {
        get
        {
            return this.c_C212_4Field;
        }
        set
        {
            this.c_C212_4Field = value;
        }
    }

    public C_C212_5 C_C212_5
    {
        get
        {
            return this.c_C212_5Field;
        }
        set
        {
            this.c_C212_5Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class C_C212_3
{

    private string d_7140Field;

    private string d_7143Field;

    public string D_7140
    {
        get
        {
            return this.d_7140Field;
        }
        set
        {
            this.d_7140Field = value;
        }
    }

    public string D_7143
    {
        get
        {
            return this.d_7143Field;
        }
        set
        {
            this.d_7143Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class C_C212_4
{

    private string d_7140Field;

    private string d_7143Field;

    public string D_7140
    {
        get
        {
            return this.d_7140Field;
        }
        set
        {
            this.d_7140Field = value;
        }
    }

    public string D_7143
    {
        get
        {
            return this.d_7143Field;
        }
        set
        {
            this.d_7143Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class S_IMD
{

    private string d_7077Field;

    private C_C272 c_C272Field;

    private C_C273 c_C273Field;

    private string d_7383Field;

    public string D_7077
    {
        get
        {
            return this.d_7077Field;
        }
        set
        {
            this.d_7077Field = value;
        }
    }

    public C_C272 C_C272
    {
        get
        {
            return this.c_C272Field;
        }
        set
        {
            this.c_C272Field = value;
        }
    }

    public C_C273 C_C273
    {
        get
        {
            return this.c_C273Field;
        }
        set
        {
            this.c_C273Field = value;
        }
    }

    public string D_7383
    {
        get
        {
            return this.d_7383Field;
        }
        set
        {
            this.d_7383Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class C_C273
{

    private string d_7009Field;

    private string d_7008Field;

    private string d_7008_2Field;

    private string d_3453Field;

    public string D_7009
    {
        get
        {
            return this.d_7009Field;
        }
        set
        {
            this.d_7009Field = value;
        }
    }

    public string D_7008
    {
        get
        {
            return this.d_7008Field;
        }
        set
        {
            this.d_7008Field = value;
        }
    }

    public string D_7008_2
    {
        get
        {
            return this.d_7008_2Field;
        }
        set
        {
            this.d_7008_2Field = value;
        }
    }

    public string D_3453
    {
        get
        {
            return this.d_3453Field;
        }
        set
        {
            this.d_3453Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class S_MEA
{

    private string d_6311Field;

    private C_C502 c_C502Field;

    private C_C174 c_C174Field;

    private string d_7383Field;

    public string D_6311
    {
        get
        {
            return this.d_6311Field;
        }
        set
        {
            this.d_6311Field = value;
        }
    }

    public C_C502 C_C502
    {
        get
        {
            return this.c_C502Field;
        }
        set
        {
            this.c_C502Field = value;
        }
    }

    public C_C174 C_C174
    {
        get
        {
            return this.c_C174Field;
        }
        set
        {
            this.c_C174Field = value;
        }
    }

    public string D_7383
    {
        get
        {
            return this.d_7383Field;
        }
        set
        {
            this.d_7383Field = value;
        }
    }
}

[System.Xml.Serialization.XmlRoot(Namespace="urn:eslog:2.00", IsNullable=false)]
[System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="urn:eslog:2.00")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.33440")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class C_C502
{

    private string d_6313Field;

    private string d_6321Field;

    private string d_6155Field;

    private string d_6154Field;

    public string D_6313
    {
        get
        {
            return this.d_6313Field;
        }
        set
        {
            this.d_6313Field = value;
        }
    }

    public string D_6321
    {
        get
        {
            return this.d_6321Field;
        }
        set
        {
            this.d_6321Field = value;
        }
    }

    public string D_6155
    {
        get
        {
            return this.d_6155Field;
        }
        set
        {
            this.d_6155Field = value;
        }
    }

    public string D_6154
    {
        get
        {
            return this.d_6154Field;
        }
        set
        {
            this.d_6154Field = value;
        }
    }
}
