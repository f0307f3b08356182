namespace Grass {
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class datarootProduktdaten
    {
        private string lANGUAGEField;

        private string lEVEL_1Field;

        private string lEVEL_2Field;

        private string lEVEL_3Field;

        private string lEVEL_4Field;

        private string lEVEL_5Field;

        private string lEVEL_6Field;

        private string artNrField;

        private string wÜRTHField;

        private string zusatzSET_01Field;

        private string zusatzSET_02Field;

        private string zusatzSET_03Field;

        private string zusatzEINZEL_01Field;

        private string zusatzEINZEL_02Field;

        private string zusatzEINZEL_03Field;

        private string zusatzEINZEL_04Field;

        private string zusatzEINZEL_05Field;

        private string zusatzEINZEL_06Field;

        private string zusatzEINZEL_07Field;

        private string zusatzEINZEL_08Field;

        private string zusatzEINZEL_09Field;

        private string zusatzEINZEL_10Field;

        private string zusatzEINZEL_11Field;

        private string zusatzEINZEL_12Field;

        private string zusatzEINZEL_13Field;

        private string zusatzEINZEL_14Field;

        private string pRODUKTIMAGEField;

        private string oRDER_ID_VPEField;

        private string textField;

        private string pPICPHOTOField;

        private ushort nominallengthField;

        private decimal k_POSX_URField;

        private decimal k_POSY_URField;

        private decimal k_POSZ_URUField;

        private ushort k_POSZ_UROField;

        private decimal k_POS_D01Field;

        private decimal k_POS_T01Field;

        private string connectionpointsfortheleftsideField;

        private ushort k_METField;

        private ushort k_MEHField;

        private decimal ebField;

        private decimal aField;

        private ushort blField;

        private decimal bsField;

        private decimal bAK_SoftcloseField;

        private decimal bAK_TIP_SoftField;

        private decimal hRWSField;

        private decimal rWHField;

        private decimal rW_POSX_01Field;

        private decimal rW_POSZ_01Field;

        private decimal rW_POS_D01Field;

        private decimal rW_POS_T01Field;

        private decimal rW_POSX_02Field;

        private decimal rW_POSZ_02Field;

        private decimal rW_POS_D02Field;

        private decimal rW_POS_T02Field;

        private decimal rW_POSX_03Field;

        private decimal rW_POSZ_03Field;

        private decimal rW_POS_D03Field;

        private decimal rW_POS_T03Field;

        private decimal rW_POSX_04Field;

        private decimal rW_POSZ_04Field;

        private decimal rW_POS_D04Field;

        private decimal rW_POS_T04Field;

        private decimal rW_POSX_05Field;

        private decimal rW_POSZ_05Field;

        private decimal rW_POS_D05Field;

        private decimal rW_POS_T05Field;

        private decimal rW_POSX_06Field;

        private decimal rW_POSZ_06Field;

        private decimal rW_POS_D06Field;

        private decimal rW_POS_T06Field;

        private decimal fR_POSX_01Field;

        private decimal fR_POSZ_01Field;

        private decimal fR_POS_D01Field;

        private decimal fR_POS_T01Field;

        private decimal fR_POS_D_D01Field;

        private decimal fR_POS_D_T01Field;

        private decimal fR_POSX_02Field;

        private decimal fR_POSZ_02Field;

        private decimal fR_POS_D02Field;

        private decimal fR_POS_T02Field;

        private decimal fR_POS_D_D02Field;

        private decimal fR_POS_D_T02Field;

        private decimal fR_POSX_03Field;

        private decimal fR_POSZ_03Field;

        private decimal fR_POS_D03Field;

        private decimal fR_POS_T03Field;

        private decimal fR_POS_D_D03Field;

        private decimal fR_POS_D_T03Field;

        private decimal fR_POSX_04Field;

        private decimal fR_POSZ_04Field;

        private decimal fR_POS_D04Field;

        private decimal fR_POS_T04Field;

        private decimal fR_POS_D_D04Field;

        private decimal fR_POS_D_T04Field;

        private decimal fR_POSX_05Field;

        private decimal fR_POSZ_05Field;

        private decimal fR_POS_D05Field;

        private decimal fR_POS_T05Field;

        private decimal fR_POS_D_D05Field;

        private decimal fR_POS_D_T05Field;

        private decimal fR_POSX_06Field;

        private decimal fR_POSZ_06Field;

        private decimal fR_POS_D06Field;

        private decimal fR_POS_T06Field;

        private decimal fR_POS_D_D06Field;

        private decimal fR_POS_D_T06Field;

        private decimal k_POSY_01Field;

        private decimal k_POS_D011Field;

        private decimal k_POS_T011Field;

        private short k_POSY_02Field;

        private decimal k_POS_D02Field;

        private decimal k_POS_T02Field;

        private short k_POSY_03Field;

        private decimal k_POS_D03Field;

        private decimal k_POS_T03Field;

        private short k_POSY_04Field;

        private short k_POSY_05Field;

        private short k_POSY_06Field;

        private short k_POSY_07Field;

        private short k_POSY_08Field;

        private decimal k_POS_D04Field;

        private decimal k_POS_T04Field;

        private string featuresField;

        private string adjustmentField;

        private ushort cabinetwidthField;

        private string heightField;

        private string colourField;

        private string loadcapacityField;

        private string comfortsystemField;

        private string cabinetsidewallField;

        private string mountingmethodField;

        private string materialField;

        public string Luknje { get; set; }

        public string Luknje2 { get; set; }

        public string LANGUAGE {
            get {
                return this.lANGUAGEField;
            }
            set {
                this.lANGUAGEField = value;
            }
        }

        public string LEVEL_1 {
            get {
                return this.lEVEL_1Field;
            }
            set {
                this.lEVEL_1Field = value;
            }
        }

        public string LEVEL_2 {
            get {
                return this.lEVEL_2Field;
            }
            set {
                this.lEVEL_2Field = value;
            }
        }

        public string LEVEL_3 {
            get {
                return this.lEVEL_3Field;
            }
            set {
                this.lEVEL_3Field = value;
            }
        }

        public string LEVEL_4 {
            get {
                return this.lEVEL_4Field;
            }
            set {
                this.lEVEL_4Field = value;
            }
        }

        public string LEVEL_5 {
            get {
                return this.lEVEL_5Field;
            }
            set {
                this.lEVEL_5Field = value;
            }
        }

        public string LEVEL_6 {
            get {
                return this.lEVEL_6Field;
            }
            set {
                this.lEVEL_6Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Art-Nr#")]
        public string ArtNr {
            get {
                return this.artNrField;
            }
            set {
                this.artNrField = value;
            }
        }

        public string WÜRTH {
            get {
                return this.wÜRTHField;
            }
            set {
                this.wÜRTHField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz SET_01")]
        public string ZusatzSET_01 {
            get {
                return this.zusatzSET_01Field;
            }
            set {
                this.zusatzSET_01Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz SET_02")]
        public string ZusatzSET_02 {
            get {
                return this.zusatzSET_02Field;
            }
            set {
                this.zusatzSET_02Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz SET_03")]
        public string ZusatzSET_03 {
            get {
                return this.zusatzSET_03Field;
            }
            set {
                this.zusatzSET_03Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_01")]
        public string ZusatzEINZEL_01 {
            get {
                return this.zusatzEINZEL_01Field;
            }
            set {
                this.zusatzEINZEL_01Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_02")]
        public string ZusatzEINZEL_02 {
            get {
                return this.zusatzEINZEL_02Field;
            }
            set {
                this.zusatzEINZEL_02Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_03")]
        public string ZusatzEINZEL_03 {
            get {
                return this.zusatzEINZEL_03Field;
            }
            set {
                this.zusatzEINZEL_03Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_04")]
        public string ZusatzEINZEL_04 {
            get {
                return this.zusatzEINZEL_04Field;
            }
            set {
                this.zusatzEINZEL_04Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_05")]
        public string ZusatzEINZEL_05 {
            get {
                return this.zusatzEINZEL_05Field;
            }
            set {
                this.zusatzEINZEL_05Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_06")]
        public string ZusatzEINZEL_06 {
            get {
                return this.zusatzEINZEL_06Field;
            }
            set {
                this.zusatzEINZEL_06Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_07")]
        public string ZusatzEINZEL_07 {
            get {
                return this.zusatzEINZEL_07Field;
            }
            set {
                this.zusatzEINZEL_07Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_08")]
        public string ZusatzEINZEL_08 {
            get {
                return this.zusatzEINZEL_08Field;
            }
            set {
                this.zusatzEINZEL_08Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_09")]
        public string ZusatzEINZEL_09 {
            get {
                return this.zusatzEINZEL_09Field;
            }
            set {
                this.zusatzEINZEL_09Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_10")]
        public string ZusatzEINZEL_10 {
            get {
                return this.zusatzEINZEL_10Field;
            }
            set {
                this.zusatzEINZEL_10Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_11")]
        public string ZusatzEINZEL_11 {
            get {
                return this.zusatzEINZEL_11Field;
            }
            set {
                this.zusatzEINZEL_11Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_12")]
        public string ZusatzEINZEL_12 {
            get {
                return this.zusatzEINZEL_12Field;
            }
            set {
                this.zusatzEINZEL_12Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_13")]
        public string ZusatzEINZEL_13 {
            get {
                return this.zusatzEINZEL_13Field;
            }
            set {
                this.zusatzEINZEL_13Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Zusatz EINZEL_14")]
        public string ZusatzEINZEL_14 {
            get {
                return this.zusatzEINZEL_14Field;
            }
            set {
                this.zusatzEINZEL_14Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("PRODUKT IMAGE")]
        public string PRODUKTIMAGE {
            get {
                return this.pRODUKTIMAGEField;
            }
            set {
                this.pRODUKTIMAGEField = value;
            }
        }

        public string ORDER_ID_VPE {
            get {
                return this.oRDER_ID_VPEField;
            }
            set {
                this.oRDER_ID_VPEField = value;
            }
        }

        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("PPIC-PHOTO")]
        public string PPICPHOTO {
            get {
                return this.pPICPHOTOField;
            }
            set {
                this.pPICPHOTOField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Nominal length")]
        public ushort Nominallength {
            get {
                return this.nominallengthField;
            }
            set {
                this.nominallengthField = value;
            }
        }

        public decimal K_POSX_UR {
            get {
                return this.k_POSX_URField;
            }
            set {
                this.k_POSX_URField = value;
            }
        }

        public decimal K_POSY_UR {
            get {
                return this.k_POSY_URField;
            }
            set {
                this.k_POSY_URField = value;
            }
        }

        public decimal K_POSZ_URU {
            get {
                return this.k_POSZ_URUField;
            }
            set {
                this.k_POSZ_URUField = value;
            }
        }

        public ushort K_POSZ_URO {
            get {
                return this.k_POSZ_UROField;
            }
            set {
                this.k_POSZ_UROField = value;
            }
        }

        public decimal K_POS_D01 {
            get {
                return this.k_POS_D01Field;
            }
            set {
                this.k_POS_D01Field = value;
            }
        }

        public decimal K_POS_T01 {
            get {
                return this.k_POS_T01Field;
            }
            set {
                this.k_POS_T01Field = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Connection points for the left side")]
        public string Connectionpointsfortheleftside {
            get {
                return this.connectionpointsfortheleftsideField;
            }
            set {
                this.connectionpointsfortheleftsideField = value;
            }
        }

        public ushort K_MET {
            get {
                return this.k_METField;
            }
            set {
                this.k_METField = value;
            }
        }

        public ushort K_MEH {
            get {
                return this.k_MEHField;
            }
            set {
                this.k_MEHField = value;
            }
        }

        public decimal EB {
            get {
                return this.ebField;
            }
            set {
                this.ebField = value;
            }
        }

        public decimal A {
            get {
                return this.aField;
            }
            set {
                this.aField = value;
            }
        }

        public ushort BL {
            get {
                return this.blField;
            }
            set {
                this.blField = value;
            }
        }

        public decimal BS {
            get {
                return this.bsField;
            }
            set {
                this.bsField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("BAK_Soft-close")]
        public decimal BAK_Softclose {
            get {
                return this.bAK_SoftcloseField;
            }
            set {
                this.bAK_SoftcloseField = value;
            }
        }

        public decimal BAK_TIP_Soft {
            get {
                return this.bAK_TIP_SoftField;
            }
            set {
                this.bAK_TIP_SoftField = value;
            }
        }

        public decimal HRWS {
            get {
                return this.hRWSField;
            }
            set {
                this.hRWSField = value;
            }
        }

        public decimal RWH {
            get {
                return this.rWHField;
            }
            set {
                this.rWHField = value;
            }
        }

        public decimal RW_POSX_01 {
            get {
                return this.rW_POSX_01Field;
            }
            set {
                this.rW_POSX_01Field = value;
            }
        }

        public decimal RW_POSZ_01 {
            get {
                return this.rW_POSZ_01Field;
            }
            set {
                this.rW_POSZ_01Field = value;
            }
        }

        public decimal RW_POS_D01 {
            get {
                return this.rW_POS_D01Field;
            }
            set {
                this.rW_POS_D01Field = value;
            }
        }

        public decimal RW_POS_T01 {
            get {
                return this.rW_POS_T01Field;
            }
            set {
                this.rW_POS_T01Field = value;
            }
        }

        public decimal RW_POSX_02 {
            get {
                return this.rW_POSX_02Field;
            }
            set {
                this.rW_POSX_02Field = value;
            }
        }

        public decimal RW_POSZ_02 {
            get {
                return this.rW_POSZ_02Field;
            }
            set {
                this.rW_POSZ_02Field = value;
            }
        }

        public decimal RW_POS_D02 {
            get {
                return this.rW_POS_D02Field;
            }
            set {
                this.rW_POS_D02Field = value;
            }
        }

        public decimal RW_POS_T02 {
            get {
                return this.rW_POS_T02Field;
            }
            set {
                this.rW_POS_T02Field = value;
            }
        }

        public decimal RW_POSX_03 {
            get {
                return this.rW_POSX_03Field;
            }
            set {
                this.rW_POSX_03Field = value;
            }
        }

        public decimal RW_POSZ_03 {
            get {
                return this.rW_POSZ_03Field;
            }
            set {
                this.rW_POSZ_03Field = value;
            }
        }

        public decimal RW_POS_D03 {
            get {
                return this.rW_POS_D03Field;
            }
            set {
                this.rW_POS_D03Field = value;
            }
        }

        public decimal RW_POS_T03 {
            get {
                return this.rW_POS_T03Field;
            }
            set {
                this.rW_POS_T03Field = value;
            }
        }

        public decimal RW_POSX_04 {
            get {
                return this.rW_POSX_04Field;
            }
            set {
                this.rW_POSX_04Field = value;
            }
        }

        public decimal RW_POSZ_04 {
            get {
                return this.rW_POSZ_04Field;
            }
            set {
                this.rW_POSZ_04Field = value;
            }
        }

        public decimal RW_POS_D04 {
            get {
                return this.rW_POS_D04Field;
            }
            set {
                this.rW_POS_D04Field = value;
            }
        }

        public decimal RW_POS_T04 {
            get {
                return this.rW_POS_T04Field;
            }
            set {
                this.rW_POS_T04Field = value;
            }
        }

        public decimal RW_POSX_05 {
            get {
                return this.rW_POSX_05Field;
            }
            set {
                this.rW_POSX_05Field = value;
            }
        }

        public decimal RW_POSZ_05 {
            get {
                return this.rW_POSZ_05Field;
            }
            set {
                this.rW_POSZ_05Field = value;
            }
        }

        public decimal RW_POS_D05 {
            get {
                return this.rW_POS_D05Field;
            }
            set {
                this.rW_POS_D05Field = value;
            }
        }

        public decimal RW_POS_T05 {
            get {
                return this.rW_POS_T05Field;
            }
            set {
                this.rW_POS_T05Field = value;
            }
        }

        public decimal RW_POSX_06 {
            get {
                return this.rW_POSX_06Field;
            }
            set {
                this.rW_POSX_06Field = value;
            }
        }

        public decimal RW_POSZ_06 {
            get {
                return this.rW_POSZ_06Field;
            }
            set {
                this.rW_POSZ_06Field = value;
            }
        }

        public decimal RW_POS_D06 {
            get {
                return this.rW_POS_D06Field;
            }
            set {
                this.rW_POS_D06Field = value;
            }
        }

        public decimal RW_POS_T06 {
            get {
                return this.rW_POS_T06Field;
            }
            set {
                this.rW_POS_T06Field = value;
            }
        }

        public decimal FR_POSX_01 {
            get {
                return this.fR_POSX_01Field;
            }
            set {
                this.fR_POSX_01Field = value;
            }
        }

        public decimal FR_POSZ_01 {
            get {
                return this.fR_POSZ_01Field;
            }
            set {
                this.fR_POSZ_01Field = value;
            }
        }

        public decimal FR_POS_D01 {
            get {
                return this.fR_POS_D01Field;
            }
            set {
                this.fR_POS_D01Field = value;
            }
        }

        public decimal FR_POS_T01 {
            get {
                return this.fR_POS_T01Field;
            }
            set {
                this.fR_POS_T01Field = value;
            }
        }

        public decimal FR_POS_D_D01 {
            get {
                return this.fR_POS_D_D01Field;
            }
            set {
                this.fR_POS_D_D01Field = value;
            }
        }

        public decimal FR_POS_D_T01 {
            get {
                return this.fR_POS_D_T01Field;
            }
            set {
                this.fR_POS_D_T01Field = value;
            }
        }

        public decimal FR_POSX_02 {
            get {
                return this.fR_POSX_02Field;
            }
            set {
                this.fR_POSX_02Field = value;
            }
        }

        public decimal FR_POSZ_02 {
            get {
                return this.fR_POSZ_02Field;
            }
            set {
                this.fR_POSZ_02Field = value;
            }
        }

        public decimal FR_POS_D02 {
            get {
                return this.fR_POS_D02Field;
            }
            set {
                this.fR_POS_D02Field = value;
            }
        }

        public decimal FR_POS_T02 {
            get {
                return this.fR_POS_T02Field;
            }
            set {
                this.fR_POS_T02Field = value;
            }
        }

        public decimal FR_POS_D_D02 {
            get {
                return this.fR_POS_D_D02Field;
            }
            set {
                this.fR_POS_D_D02Field = value;
            }
        }

        public decimal FR_POS_D_T02 {
            get {
                return this.fR_POS_D_T02Field;
            }
            set {
                this.fR_POS_D_T02Field = value;
            }
        }

        public decimal FR_POSX_03 {
            get {
                return this.fR_POSX_03Field;
            }
            set {
                this.fR_POSX_03Field = value;
            }
        }

        public decimal FR_POSZ_03 {
            get {
                return this.fR_POSZ_03Field;
            }
            set {
                this.fR_POSZ_03Field = value;
            }
        }

        public decimal FR_POS_D03 {
            get {
                return this.fR_POS_D03Field;
            }
            set {
                this.fR_POS_D03Field = value;
            }
        }

        public decimal FR_POS_T03 {
            get {
                return this.fR_POS_T03Field;
            }
            set {
                this.fR_POS_T03Field = value;
            }
        }

        public decimal FR_POS_D_D03 {
            get {
                return this.fR_POS_D_D03Field;
            }
            set {
                this.fR_POS_D_D03Field = value;
            }
        }

        public decimal FR_POS_D_T03 {
            get {
                return this.fR_POS_D_T03Field;
            }
            set {
                this.fR_POS_D_T03Field = value;
            }
        }

        public decimal FR_POSX_04 {
            get {
                return this.fR_POSX_04Field;
            }
            set {
                this.fR_POSX_04Field = value;
            }
        }

        public decimal FR_POSZ_04 {
            get {
                return this.fR_POSZ_04Field;
            }
            set {
                this.fR_POSZ_04Field = value;
            }
        }

        public decimal FR_POS_D04 {
            get {
                return this.fR_POS_D04Field;
            }
            set {
                this.fR_POS_D04Field = value;
            }
        }

        public decimal FR_POS_T04 {
            get {
                return this.fR_POS_T04Field;
            }
            set {
                this.fR_POS_T04Field = value;
            }
        }

        public decimal FR_POS_D_D04 {
            get {
                return this.fR_POS_D_D04Field;
            }
            set {
                this.fR_POS_D_D04Field = value;
            }
        }

        public decimal FR_POS_D_T04 {
            get {
                return this.fR_POS_D_T04Field;
            }
            set {
                this.fR_POS_D_T04Field = value;
            }
        }

        public decimal FR_POSX_05 {
            get {
                return this.fR_POSX_05Field;
            }
            set {
                this.fR_POSX_05Field = value;
            }
        }

        public decimal FR_POSZ_05 {
            get {
                return this.fR_POSZ_05Field;
            }
            set {
                this.fR_POSZ_05Field = value;
            }
        }

        public decimal FR_POS_D05 {
            get {
                return this.fR_POS_D05Field;
            }
            set {
                this.fR_POS_D05Field = value;
            }
        }

        public decimal FR_POS_T05 {
            get {
                return this.fR_POS_T05Field;
            }
            set {
                this.fR_POS_T05Field = value;
            }
        }

        public decimal FR_POS_D_D05 {
            get {
                return this.fR_POS_D_D05Field;
            }
            set {
                this.fR_POS_D_D05Field = value;
            }
        }

        public decimal FR_POS_D_T05 {
            get {
                return this.fR_POS_D_T05Field;
            }
            set {
                this.fR_POS_D_T05Field = value;
            }
        }

        public decimal FR_POSX_06 {
            get {
                return this.fR_POSX_06Field;
            }
            set {
                this.fR_POSX_06Field = value;
            }
        }

        public decimal FR_POSZ_06 {
            get {
                return this.fR_POSZ_06Field;
            }
            set {
                this.fR_POSZ_06Field = value;
            }
        }

        public decimal FR_POS_D06 {
            get {
                return this.fR_POS_D06Field;
            }
            set {
                this.fR_POS_D06Field = value;
            }
        }

        public decimal FR_POS_T06 {
            get {
                return this.fR_POS_T06Field;
            }
            set {
                this.fR_POS_T06Field = value;
            }
        }

        public decimal FR_POS_D_D06 {
            get {
                return this.fR_POS_D_D06Field;
            }
            set {
                this.fR_POS_D_D06Field = value;
            }
        }

        public decimal FR_POS_D_T06 {
            get {
                return this.fR_POS_D_T06Field;
            }
            set {
                this.fR_POS_D_T06Field = value;
            }
        }

        public decimal K_POSY_01 {
            get {
                return this.k_POSY_01Field;
            }
            set {
                this.k_POSY_01Field = value;
            }
        }

        public decimal K_POS_D011 {
            get {
                return this.k_POS_D011Field;
            }
            set {
                this.k_POS_D011Field = value;
            }
        }

        public decimal K_POS_T011 {
            get {
                return this.k_POS_T011Field;
            }
            set {
                this.k_POS_T011Field = value;
            }
        }

        public short K_POSY_02 {
            get {
                return this.k_POSY_02Field;
            }
            set {
                this.k_POSY_02Field = value;
            }
        }

        public decimal K_POS_D02 {
            get {
                return this.k_POS_D02Field;
            }
            set {
                this.k_POS_D02Field = value;
            }
        }

        public decimal K_POS_T02 {
            get {
                return this.k_POS_T02Field;
            }
            set {
                this.k_POS_T02Field = value;
            }
        }

        public short K_POSY_03 {
            get {
                return this.k_POSY_03Field;
            }
            set {
                this.k_POSY_03Field = value;
            }
        }

        public decimal K_POS_D03 {
            get {
                return this.k_POS_D03Field;
            }
            set {
                this.k_POS_D03Field = value;
            }
        }

        public decimal K_POS_T03 {
            get {
                return this.k_POS_T03Field;
            }
            set {
                this.k_POS_T03Field = value;
            }
        }

        public short K_POSY_04 {
            get {
                return this.k_POSY_04Field;
            }
            set {
                this.k_POSY_04Field = value;
            }
        }

        public short K_POSY_05 {
            get {
                return this.k_POSY_05Field;
            }
            set {
                this.k_POSY_05Field = value;
            }
        }

        public short K_POSY_06 {
            get {
                return this.k_POSY_06Field;
            }
            set {
                this.k_POSY_06Field = value;
            }
        }

        public short K_POSY_07 {
            get {
                return this.k_POSY_07Field;
            }
            set {
                this.k_POSY_07Field = value;
            }
        }

        public short K_POSY_08 {
            get {
                return this.k_POSY_08Field;
            }
            set {
                this.k_POSY_08Field = value;
            }
        }

        public decimal K_POS_D04 {
            get {
                return this.k_POS_D04Field;
            }
            set {
                this.k_POS_D04Field = value;
            }
        }

        public decimal K_POS_T04 {
            get {
                return this.k_POS_T04Field;
            }
            set {
                this.k_POS_T04Field = value;
            }
        }

        public string Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }

        public string Adjustment {
            get {
                return this.adjustmentField;
            }
            set {
                this.adjustmentField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Cabinet width")]
        public ushort Cabinetwidth {
            get {
                return this.cabinetwidthField;
            }
            set {
                this.cabinetwidthField = value;
            }
        }

        public string Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }

        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Load capacity")]
        public string Loadcapacity {
            get {
                return this.loadcapacityField;
            }
            set {
                this.loadcapacityField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Comfort system")]
        public string Comfortsystem {
            get {
                return this.comfortsystemField;
            }
            set {
                this.comfortsystemField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Cabinet side wall")]
        public string Cabinetsidewall {
            get {
                return this.cabinetsidewallField;
            }
            set {
                this.cabinetsidewallField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Mounting method")]
        public string Mountingmethod {
            get {
                return this.mountingmethodField;
            }
            set {
                this.mountingmethodField = value;
            }
        }

        public string Material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }
    }

    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class datarootImp
    {
        
        private datarootDwgImport[] dwgImportField;
        
        private System.DateTime generatedField;
        
        [System.Xml.Serialization.XmlElement("dwgImport")]
        public datarootDwgImport[] dwgImport
        {
            get
            {
                return this.dwgImportField;
            }
            set
            {
                this.dwgImportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttribute()]
        public System.DateTime generated
        {
            get
            {
                return this.generatedField;
            }
            set
            {
                this.generatedField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class datarootDwgImport
    {
        private string artikel_NrField;

        private string oRDER_ID_VPEField;

        private string textField;

        private string sTEPNameField;

        private string dWGNameField;

        [System.Xml.Serialization.XmlElement("Art-Nr#")]
        public string Artikel_Nr {
            get {
                return this.artikel_NrField;
            }
            set {
                this.artikel_NrField = value;
            }
        }
        
        public string ORDER_ID_VPE {
            get {
                return this.oRDER_ID_VPEField;
            }
            set {
                this.oRDER_ID_VPEField = value;
            }
        }

        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("STEP-Name")]
        public string STEPName {
            get {
                return this.sTEPNameField;
            }
            set {
                this.sTEPNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Dwg-Name")]
        public string DWGName {
            get {
                return this.dWGNameField;
            }
            set {
                this.dWGNameField = value;
            }
        }
    }
}
