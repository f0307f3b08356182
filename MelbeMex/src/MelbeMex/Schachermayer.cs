// Stand-in for the Schachermayer supplier web shop client (an outside web service that cannot be
// reached here). It has only the members the callers use; every request fails with a
// WebException, which the callers report as an error.
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Threading.Tasks;

namespace MelbeMex
{
    public class Schachermayer
    {
        /// <summary>
        /// Would read the supplier's article (name, unit, price, image) and write it into row when
        /// one is given.
        /// </summary>
        public Task<Product> GetMaterial(string articleNr, DataRowView row)
        {
            throw Unreachable();
        }

        /// <summary>
        /// Would put the order lines into the web shop basket.
        /// </summary>
        public Task BasketAdd(DataTable lines)
        {
            throw Unreachable();
        }

        private static WebException Unreachable()
        {
            return new WebException("The Schachermayer web shop is not available.", WebExceptionStatus.ConnectFailure);
        }

        public class Product
        {
            public string ProductName { get; set; }
            public string BaseUnitLabel { get; set; }
            public Image ProductMainImage { get; set; }
            public Price Rrp { get; set; }
        }

        public class Image
        {
            public string Url { get; set; }
        }

        public class Price
        {
            public List<double> PriceValue { get; set; }
        }
    }
}
