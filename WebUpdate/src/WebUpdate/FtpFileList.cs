/*
 * Holds a single file name, set through the constructor and readable or replaceable through
 * FileName.
 */
namespace WebUpdate
{
   public class FtpFileList 
   {
      string fileName;
      public string FileName
      {
         get
         {
            return fileName;
         }
         set
         {
            fileName = value;
         }
      }
      public FtpFileList(string fileName)
      {
         FileName = fileName;
      }
   }
}
