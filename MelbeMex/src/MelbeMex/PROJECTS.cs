
namespace MelbeMex
{
    /// <summary>
    /// PROJECTS
    /// </summary>
    public static class PROJECTS
    {
        /// <summary>
        /// Retorna la descripció dels PROJECTES a partir de la seva clau
        /// </summary>
        public static string GetDescription(string prKey)
        {
            // Reads PR_DESC for the project key through the shared Data.ReadString lookup.
            return MelbeMex.Data.ReadString("PROJECTS", "PR_DESC", prKey);
        }
    }
}
