/*
 * Looks up a client by tax number through the Iskalnik2 SOAP service and copies the returned name,
 * tax number, account and address into the caller's ClientData, splitting the address into street,
 * post number and place. ParseName separately splits a full name into up to three parts of at most
 * 30 characters each. Both methods show any SystemException in a message box instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.ServiceModel;

using VelraLin.LanguageSupport;
using MelbeMex.ServiceReference1;



namespace MelbeMex
{  
    public class FindData
    {        
        /// <summary>
        /// Returns true only when the service returned at least one entry and its address parsed;
        /// clientData may be partly filled even when false is returned.
        /// </summary>
        public Boolean FindClientFromInetis(string filter, ref ClientData clientData)
        {
            Boolean find = false;            

            try
            {                
                BasicHttpBinding binding = new BasicHttpBinding();
                EndpointAddress endpoint = new EndpointAddress("http://ddv.inetis.com/Iskalnik2.asmx");
                MelbeMex.ServiceReference1.Iskalnik2SoapClient client = new MelbeMex.ServiceReference1.Iskalnik2SoapClient(binding, endpoint);


                ArrayOfXmlZavezanec arrayOfXmlZavezanec = client.Isci(filter);
                string addres = string.Empty;

                // Each entry overwrites the same fields, so with several matches the last one
                // wins.
                foreach (xmlZavezanec inetisClient in arrayOfXmlZavezanec)
                {
                    clientData.Name = inetisClient.xmlNaziv;
                    addres = inetisClient.xmlNaslov;
                    clientData.VatNo = inetisClient.xmlDavcnaStevilka;

                    if (inetisClient.xmlTransakcijskiRacuni.Count > 0)
                    {
                        xmlTransakcijskiRacun xmlTransakcijskiRacun = inetisClient.xmlTransakcijskiRacuni[0];
                        clientData.IBAN = xmlTransakcijskiRacun.xmlTRR;
                        // Dashes are removed and "SI56" is prepended, so "1234-5678" becomes
                        // "SI5612345678".
                        clientData.IBAN = "SI56" + clientData.IBAN.Replace("-", "");
                    }
                    else
                        clientData.IBAN = string.Empty;
                }

                // On no match the filter is shown to the user and find stays false.
                if (arrayOfXmlZavezanec.Count == 0)
                {
                    string msg = LangSupp.Data.LoadString("Msg.NoDataForVat", "Ni podatkov za davčno številko:");
                    MessageBoxes.ShowInfo(msg + " " + filter);
                }
                else
                {
                    addres = addres.Trim();
                    // The address must contain a comma; without one, strSlpit[1] throws and the
                    // catch below reports it.
                    string[] strSlpit = addres.Split(new Char[] { ',' });
                    string strAddress = strSlpit[0].ToString();
                    string strPostDesc = strSlpit[1].ToString();

                    clientData.Addres = strAddress;

                    clientData.PostNo = strPostDesc.Trim().Substring(0, 4);
                    // The length comes from the untrimmed string, so one leading space is
                    // expected: " 1234 Town" (10 chars) trims to "1234 Town", giving PostNo "1234"
                    // and Substring(5, 4) = "Town".
                    clientData.PostDesc = strPostDesc.Trim().Substring(5, strPostDesc.Length - 6);

                    find = true;
                }
            }
            catch (System.SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
            return find;
        }

        public ClientName ParseName(string name)
        {
            ClientName clientName = new ClientName();
            try
            {                
                int i = 0;
                // Words fill Name1 until adding one with its space would pass 30 characters, then
                // Name2, then Name3; a word that fits nowhere after Name3 is dropped.
                foreach (string nameSplit in name.Split(new char[] { ' ' }, StringSplitOptions.None)) 
                {
                    if (string.IsNullOrEmpty(clientName.Name1))                    
                        clientName.Name1 = nameSplit;
                    else
                        if (clientName.Name1.Length + nameSplit.Length + 1 <= 30 && string.IsNullOrEmpty(clientName.Name2))
                            clientName.Name1 = clientName.Name1 + " " + nameSplit;
                        else
                            if (!string.IsNullOrEmpty(clientName.Name2))
                            {
                                if (clientName.Name2.Length + nameSplit.Length + 1 <= 30 && string.IsNullOrEmpty(clientName.Name3))
                                    clientName.Name2 = clientName.Name2 + " " + nameSplit;
                                else
                                    if (!string.IsNullOrEmpty(clientName.Name3))
                                    {
                                        if (clientName.Name3.Length + nameSplit.Length + 1 <= 30)                                        
                                            clientName.Name3 = clientName.Name3 + " " + nameSplit;
                                    }
                                    else
                                        clientName.Name3 = nameSplit;
                            }
                            else
                                clientName.Name2 = nameSplit;
                    i++;
                }  
            }
            catch (System.SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
            return clientName;
        }
    }
}
