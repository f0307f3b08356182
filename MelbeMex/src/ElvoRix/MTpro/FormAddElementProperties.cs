/*
 * Holds the settings for adding an element: names and keys, kind and type, three dimensions, and
 * an automatic-sizing flag for each dimension.
 */
using MelbeMex;

namespace ElvoRix.MTpro
{
    public class FormAddElementProperties
    {
        public string     Name    {get;set;}
        public string ElemKey   {get;set;}
        public string MatKey    {get;set;}

        public FormAddElementElements ElementType {get;set;}
        public MelbeMex.ElementTypes    Type        {get;set;}

        public double Length {get;set;}
        public double Width  {get;set;}
        public double Thick  {get;set;}

        public bool AutoLen {get;set;}
        public bool AutoWid {get;set;}
        public bool AutoThk {get;set;}

        /// <summary>
        /// New instances size thickness automatically and default to the Other type.
        /// </summary>
        public FormAddElementProperties()
        {
            AutoThk = true;
            Type    = ElementTypes.Other;
        }
    }
}
