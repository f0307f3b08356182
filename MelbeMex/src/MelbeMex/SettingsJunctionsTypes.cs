/*
 * Holds settings for a junction: a type value plus four parameter objects, each a plain class
 * whose constructor fills in default numbers. No code here links the type to the parameter
 * objects, so callers decide which objects to fill and read.
 */
using MelbeMex;

namespace MelbeMex
{
    public class SettingsJunctionsTypes
    {
        public JunctionsTypes Type { get; set; }

        #region Parameters

        /// <summary>
        /// These start as null until assigned, because nothing in this class creates them. Callers
        /// must set them before reading or check for null.
        /// </summary>
        public Utor Utor { get; set; }
        public BrazdaUtor BrazdaUtor { get; set; }
        public PeroUtor PeroUtor { get; set; }
        public Cep Cep { get; set; }

        #endregion
    }
    public class Utor
    {

        public double WidPlus { get; set; }
        public double Dep { get; set; }
        public double DepPlus { get; set; }


        /// <summary>
        /// Unlike the other three parameter classes, Utor carries no Wid value.
        /// </summary>
        public Utor()

        {
            WidPlus = 3;
            Dep = 10;
            DepPlus = 3;

        }
    }
    public class BrazdaUtor
    {

        public double Wid { get; set; }
        public double WidPlus { get; set; }
        public double Dep { get; set; }

        /// <summary>
        /// The only integer setting here; it defaults to 1 and nothing in this file limits its
        /// range.
        /// </summary>
        public int Side { get; set; }


         public BrazdaUtor()

        {
            Wid = 10;
            WidPlus = 3;
            Dep = 10;
            Side = 1;
        }  
    }

    public class PeroUtor
    {

        public double Wid { get; set; }
        public double WidPlus { get; set; }
        public double Dep { get; set; }
        public double DepPlus { get; set; }


         public PeroUtor()

        {
            Wid = 10;
            WidPlus = 3;
            Dep = 10;
            DepPlus = 3;

        }

    }
    public class Cep

    {
        public double Wid { get; set; }
        public double WidPlus { get; set; }
        public double Dep { get; set; }
        public double DepPlus { get; set; }
        public double Len { get; set; }
        public double LenPlus { get; set; }

         /// <summary>
         /// The only class with Len settings, which default to 200 and 5.
         /// </summary>
         public Cep()

        {
            Wid = 10;
            WidPlus = 3;
            Dep = 10;
            DepPlus = 3;
            Len = 200;
            LenPlus = 5;

        }
    }
}
