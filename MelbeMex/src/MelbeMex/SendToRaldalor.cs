/*
 * Creates or updates a material as an inventory item through a SOAP web service and returns the
 * item number that the service reports back. SendInventoryItem first runs the RaldalorHelper
 * checks and then builds the item XML. For inserts, GetInvetoryItem maps the Material onto
 * inventoryitem and Serialize turns it into a fragment; for updates, only the two keys are written
 * by hand. The fragment is wrapped in an envelope that carries the database name and credentials
 * from Global.DB and is posted. The reply is then searched for MpSifra or, failing that, for an
 * error message to show.
 */
using System;
using System.Security;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Net;
using VelraLin;

namespace MelbeMex
{
    public static class SendToRaldalor
    {
        /// <summary>
        /// The member names are sent as text in the action element, so renaming them changes what
        /// the service receives.
        /// </summary>
        public enum Actions
        {
            ins,
            upd
        }

        enum MpStatuses
        {
            Active,
            NoActive
        }
        enum MpSifKarKljInts
        {
            I,
            S
        }

        /// <summary>
        /// The lower-case type name becomes the root element that XmlSerializer writes, which
        /// matches the literal root used for updates. The property names become the child element
        /// names.
        /// </summary>
        public class inventoryitem
        {
            public int MpSifra { get; set; }
            public string MpStaraSif { get; set; }
            public string MpNaziv { get; set; }
            public string MpDoNaziv { get; set; }
            public string MpSifEnoteMere1 { get; set; }
            public string MpSifEnoteMere2 { get; set; }
            public decimal MpFaktPretEM12 { get; set; }
            public string MpSifKarKljInt { get; set; }
            public string MpSifKarKlj { get; set; }
            public string MpOzBlagSkup { get; set; }
            public string Mp_Custom3 { get; set; }
            public string Mp_Custom4 { get; set; }
            public string MpAktTeh { get; set; }
            public int MpOsnSklad { get; set; }
            public string MpOsnLokacija { get; set; }
            public int MpSifProdSkup { get; set; }
            public Int16 MpStatus { get; set; }
        }

        /// <summary>
        /// Returns the MpSifra text from the reply. It returns an empty string when validation
        /// fails, when the service reports an error, when MpSifra is empty, or when any
        /// SystemException (network, XML parsing, conversion) is raised; such errors are shown to
        /// the user rather than thrown.
        /// </summary>
        public static string SendInventoryItem(Material mat, Actions action)
        {
            try
            {
                if (RaldalorHelper.CheckDatabaseData())
                { 
                    if (RaldalorHelper.CheckMaterialData(mat))
                    {
                        string inventoryItem = string.Empty;
                        inventoryitem inv;
                        if (action == Actions.ins)
                        {
                            inv = GetInvetoryItem(mat, action);
                            inventoryItem = Serialize(inv);
                        }
                        else
                        {
                            // Updates send only MpSifra, taken from mat.Key2, and the escaped
                            // mat.Key as MpStaraSif.
                            inventoryItem = "<inventoryitem>" +
                                "<MpSifra>" + mat.Key2 + "</MpSifra>" +
                                "<MpStaraSif>" + SecurityElement.Escape(mat.Key) + "</MpStaraSif>"
                                + "</inventoryitem>";
                        }

                        HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("http://erp-server.example/ciklon/webservices/write_ws.sam?op=InventoryItem");
                        // Set the Method property of the request to POST.  
                        httpWebRequest.ContentType = "text/xml";
                        httpWebRequest.Method = "POST";

                        // The writer owns the request stream. Disposing it in the finally block
                        // closes the body, and this must happen before GetResponse sends the
                        // request.
                        StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());
                        string soapRequest = string.Empty;
                        try
                        {
                            // The database name and credentials are escaped so that characters
                            // such as & or < cannot break the envelope. inventoryItem is inserted
                            // as already-formed XML.
                            soapRequest =
                            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                            "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
                            "<soap:Body>" +
                            "<InventoryItem xmlns=\"http://tempuri.org/\">" +
                            "<db>" + SecurityElement.Escape(Global.DB.Database3) + "</db>" +
                            "<uid>" + SecurityElement.Escape(Global.DB.UserName) + "</uid>" +
                            "<pwd>" + SecurityElement.Escape(Global.DB.Password) + "</pwd>" +
                            "<action>" + action.ToString() + "</action>" +
                                inventoryItem +
                            "</InventoryItem>" +
                            "</soap:Body>" +
                            "</soap:Envelope>";

                            streamWriter.Write(soapRequest);
                        }
                        finally
                        {
                            if (streamWriter != null)
                                ((IDisposable)streamWriter).Dispose();
                        }

                        string serviceResult = "";
                        // A non-success HTTP status makes GetResponse throw a WebException, which
                        // is handled by the outer catch.
                        HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                        StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                        try
                        {
                            serviceResult = streamReader.ReadToEnd();
                        }
                        finally
                        {
                            if (streamReader != null)
                                ((IDisposable)streamReader).Dispose();
                        }


                        XmlDocument soapResponse = new XmlDocument();
                        // A null resolver keeps the parser from fetching external resources
                        // referenced in the reply.
                        soapResponse.XmlResolver = null;

                        soapResponse.LoadXml(serviceResult);

                        XmlNamespaceManager nsSoapResponse = new XmlNamespaceManager(soapResponse.NameTable);
                        nsSoapResponse.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                        nsSoapResponse.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                        nsSoapResponse.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
                        nsSoapResponse.AddNamespace("si", "http://tempuri.org/");

                        // The path requires the full reply nesting in the namespace mapped to the
                        // si prefix. Any other shape yields null and falls into the error branch.
                        var node = soapResponse.SelectSingleNode("//soap:Envelope/soap:Body/si:InventoryItemResponse/si:InventoryItemResult/si:result/si:MpSifra", nsSoapResponse);

                        if(node == null) //error
                        {
                            // In the error case, the reply's text content holds a second XML
                            // document after a fixed marker text. Removing the marker leaves text
                            // that is parsed again; if that text is not well-formed, LoadXml
                            // throws an XmlException and the outer catch reports it.
                            string txtResult = soapResponse.InnerText.Replace("SAMI SOAP Server", "");

                            XmlDocument soapResult = new XmlDocument();
                            soapResult.XmlResolver = null;

                            soapResult.LoadXml(txtResult);

                            // Without an error/msg element nothing is shown, and the method ends
                            // by returning an empty string.
                            var nodeErr = soapResult.SelectSingleNode("//error/msg");
                            if (nodeErr != null)
                                MessageBoxes.ShowInfo(nodeErr.InnerText);
                        }
                        else
                        {
                            string raldalorMatNo = node.InnerText;
                            if (!string.IsNullOrEmpty(raldalorMatNo))
                                return raldalorMatNo;

                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            return "";
        }

        /// <summary>
        /// Builds the insert record. The text fields are passed through Truncate with the service's
        /// field lengths. The fixed values set here (active flag, location, sales group, status)
        /// are the same for every material.
        /// </summary>
        static inventoryitem GetInvetoryItem(Material mat, Actions action)
        {
            inventoryitem inv = new inventoryitem();
            inv.MpSifra = 0; //auto      
            inv.MpStaraSif = mat.Key.Truncate(24);      //max 24 char
            inv.MpNaziv = mat.Desc.Truncate(35);    //max 35 char
            inv.MpDoNaziv = mat.Desc2.Truncate(60);
            inv.MpSifEnoteMere1 = mat.WorkUnit.Truncate(3);
            // Example: a work unit and an order unit that are both "kg" leave the second unit
            // empty, while "kos" and "kg" send "kg" as the second unit.
            if (mat.WorkUnit.ToString().Truncate(3) == mat.OrderUnit.Truncate(3))  //WorkUnit == Order Unit
                inv.MpSifEnoteMere2 = "";
            else
                inv.MpSifEnoteMere2 = mat.OrderUnit.Truncate(3);
            // The factor is converted through double. A value outside the decimal range throws an
            // OverflowException, which is caught in SendInventoryItem.
            inv.MpFaktPretEM12 = Convert.ToDecimal((double)mat.Factor);
            inv.MpSifKarKljInt = MpSifKarKljInts.I.ToString();
            inv.MpOzBlagSkup = mat.Art1.ToString().Truncate(10);    // ART1/2/3
            inv.Mp_Custom3 = mat.Art2.ToString();
            inv.Mp_Custom4 = mat.Art3.ToString();

            inv.MpAktTeh = "A";
            // The classification and the default warehouse both depend on the truncated Art1 text.
            // "1", "2" or "3" give M with warehouses 14, 13 and 12 respectively; anything else,
            // for example "4", gives R with warehouse 73.
            if (inv.MpOzBlagSkup == "1" || inv.MpOzBlagSkup == "2" || inv.MpOzBlagSkup == "3")
                inv.MpSifKarKlj = "M"; // Sifra karakteristike klasifikacije    "== mat/rob"   M
            else
                inv.MpSifKarKlj = "R"; //storitve

               // mat.Art1 --> mat group
                if(inv.MpOzBlagSkup == "1")
                    inv.MpOsnSklad = 14; //RTR
                else if(inv.MpOzBlagSkup == "2")
                    inv.MpOsnSklad = 13; //RTP
                else if(inv.MpOzBlagSkup == "3")
                    inv.MpOsnSklad = 12; //RT
                else
                    inv.MpOsnSklad = 73; //RM
           
            inv.MpOsnLokacija = "S";
            inv.MpSifProdSkup = 14;
            inv.MpStatus = 0;

            return inv;
        }

        /// <summary>
        /// Serializes an object to an XML fragment without a declaration so that it can be embedded
        /// inside the SOAP envelope.
        /// </summary>
        static string Serialize(object o)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping an empty prefix stops XmlSerializer from writing the default xsi and xsd
            // namespace declarations on the root element.
            ns.Add("", "");

            XmlSerializer ser = new XmlSerializer(o.GetType());

            var settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            using (StringWriter textWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    ser.Serialize(xmlWriter, o, ns);
                    return textWriter.ToString();
                }
            }
        }
    }
}
