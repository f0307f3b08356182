namespace MelbeMex
{
    /// <summary>
    /// One exported order item. JavaScriptSerializer writes the public properties by name, so
    /// renaming a property changes the key sent to the service.
    /// </summary>
    public class ElementsTomPit
    {
        public string OR_KEY        { get; set; }  //1. Ključ order-a že sedaj 
        public int    ID            { get; set; }  //2. Identifikator posameznega item-ja v order-u 
        public string POS_KEY       { get; set; }  //3. Identifikator LM-ga 
        public string POS_DESC      { get; set; }  //4. Opis LM-ga 
        public string EL_KEY        { get; set; }  //5. Ključ – identifikator elementa – druga polovica unikatnega ID-ja itema
        public string EL_DESC       { get; set; }  //6. Opis itema - v popisu elementa
        public string MAT1_KEY      { get; set; }  //7. Identifikator materiala 
        /// <summary>
        /// Quantities and dimensions are parsed with StrToFloatCC from the reader's text, not read
        /// as numbers.
        /// </summary>
        public double MAT1_QTY      { get; set; }  //8. Količina na material 
        public string MAT2_KEY      { get; set; }  //9. Identifikator materiala 
        public double MAT2_QTY      { get; set; }  //10. Količina na material 
        public double QTY_EL        { get; set; }  //11. Kolicina itema – v popisu elementa 
        public double LEN_ELEM      { get; set; }  //12. Dolžina  
        public double WID_ELEM      { get; set; }  //13. Širina  
        public double THK_ELEM      { get; set; }  //14. Debelina  
        /// <summary>
        /// Eight material-key columns copied unchanged from the query's columns of the same names.
        /// </summary>
        public string EF_MAT        { get; set; }  //15. 
        public string EB_MAT        { get; set; }  //16. 
        public string EL_MAT        { get; set; }  //17. 
        public string ER_MAT        { get; set; }  //18. 
        public string SF_MAT        { get; set; }  //19. 
        public string SB_MAT        { get; set; }  //20. 
        public string VF_MAT        { get; set; }  //21. 
        public string VB_MAT        { get; set; }  //22. 
        public string REMARK1       { get; set; }  //23. Komentar
        public string CNC_PROG      { get; set; }  //24. CNC program – prvi 
        public string CNC_PROG2     { get; set; }  //25. CNC program – drugi 
        public string BLOK_ID       { get; set; }  //26. Identifikator bloka (če gre za razrez itema z blokom) 
        /// <summary>
        /// BLOK_ID and BLOK_ELEM_ID stay as strings, exactly as the query returns them.
        /// </summary>
        public string BLOK_ELEM_ID  { get; set; }  //27. Identifikator bloka elementa (če gre za razrez itema z blokom) 
        public double QTY_BRUTO     { get; set; }  //28. Količina brez odbitka horizontalnega / vertikalnega robu [1: Mega T] 
        public string MAT_W_UN      { get; set; }  //29. Prikaz materiala brez morebitne dodane debeline [1: Mega T] 
        /// <summary>
        /// Integer value of the Polozaj enum parsed from the LAY column; the enum's default is sent
        /// when the text does not parse.
        /// </summary>
        public int    LAY           { get; set; }  //30. Položaj elementa v prostoru [1: Mega T] 
        public int    BUILTIN       { get; set; }  //31. Vrednost built-in [1: Mega T] 
        public string CNCLIST       { get; set; }  //32. Seznam MD CNC programov [1: Mega T] 
        /// <summary>
        /// BM_REF, SF_REF and VF_REF all come from MAT_CUSTOM02, looked up for MAT1_KEY, SF_MAT and
        /// VF_MAT respectively.
        /// </summary>
        public string BM_REF        { get; set; }  //33. Referenca iz Edge Glue [1: Mega T] 
        public string SF_REF        { get; set; }  //34. Referenca iz Edge Glue [1: Mega T] 
        public string VF_REF        { get; set; }  //35. Referenca iz Edge Glue [1: Mega T] 
        /// <summary>
        /// Read with ReadInteger from ORPOSITIONS using the "OR_KEY;POS_KEY" key.
        /// </summary>
        public int    POS_QTY       { get; set; }  //36. Količina LM-ga v ponudbi
        public string POS_ROOM      { get; set; }  //37. Prostor na LM-ju v ponudbi => soba
        public string POS_ART       { get; set; }  //38. Artikel na LM-ju v ponudbi => soba
        public int    MAT_ART1      { get; set; }  //39. material Art1
        public string BOX           { get; set; }  //40.
        public string BOX2          { get; set; }  //41
        public string OR_PROJECT    { get; set; }  //42

        /// <summary>
        /// Room lists from ROOMMATRIX in the form "K1,K2x3", one per RM_VAR1 value LEFT, RIGHT or
        /// NEUTRAL; empty when no rows match.
        /// </summary>
        public string ART_LEFT      { get; set; }  //43
        public string ART_RIGHT     { get; set; }  //44
        public string ART_NEUTRAL   { get; set; }  //45
    }
}
