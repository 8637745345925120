namespace DataAccessGuidancePackageInstaller
{
    using Microsoft.Practices.RecipeFramework;
    using System.ComponentModel;

    /// <summary>
    /// Class that implements Data Access Guidance Package Installer
    /// </summary>
    [RunInstaller(true)]
    [ToolboxItem(false)]
    public class InstallerClass : ManifestInstaller
    {
        public InstallerClass()
        {
        }
    }
}
