/*
 * Two property-only classes with no logic: one groups a client's name, address, postal, VAT and
 * IBAN strings, the other three name strings.
 */
namespace MelbeMex
{
    public class ClientData 
    {
        public string Name { get; set; }
        public string Addres { get; set; }
        public string PostNo { get; set; }
        public string PostDesc { get; set; }
        public string VatNo { get; set; }
        public string IBAN { get; set; }
    }

   public class ClientName
    {
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Name3 { get; set; }
    }
}
