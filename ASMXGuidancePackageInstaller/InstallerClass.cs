/*
 * Installer class that setup tools pick up through RunInstaller(true); all installing work comes
 * from ManifestInstaller.
 */
using Microsoft.Practices.RecipeFramework;

namespace ASMXGuidancePackageInstaller
{
    [System.ComponentModel.RunInstaller(true)]
    [System.ComponentModel.ToolboxItem(false)]
    public class InstallerClass : Microsoft.Practices.RecipeFramework.ManifestInstaller
    {

        public InstallerClass()
            : base()
        {

        }
    }
}
