/*
 * Process-wide static holder for a user name and one integer per area, all public and writable
 * from anywhere; the values start as null and 0 until assigned.
 */
namespace MelbeMex
{
    public static class LoginRights
    {
        public static string UserName = null;

        /// <summary>
        /// Each field keeps whatever value was last written, because the class has no reset or load
        /// method of its own.
        /// </summary>
        public static int Offer = 0;
        public static int Order = 0;
        public static int Project = 0;
        public static int Position = 0;
        public static int Element = 0;
        public static int Times = 0;
        public static int Workers = 0;
        public static int MatStorage = 0;
        public static int Company = 0;
        public static int Activity = 0;
        public static int Materials = 0;
        public static int Customers = 0;
        public static int Suppliers = 0;
        public static int WorkerLoan = 0;

        public static int PrintCustomer = 0;
        public static int PrintTech = 0;
        public static int Calculation = 0;
        public static int PrintTimes = 0;
    }
}
