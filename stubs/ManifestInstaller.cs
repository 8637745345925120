// Stand-in for the recipe host's ManifestInstaller: the real one registers a guidance package's
// manifest with Visual Studio; this one only logs, through the installer's Context, what it would do.
using System;
using System.Collections;
using System.Configuration.Install;

namespace Microsoft.Practices.RecipeFramework
{
    public class ManifestInstaller : Installer
    {
        /// <summary>
        /// Logs through the Context, which Mono's installutil leaves unset, and to the console,
        /// since Mono's InstallContext.LogMessage writes nothing.
        /// </summary>
        private void Log(string action)
        {
            if (Context == null)
            {
                Context = new InstallContext();
            }
            string message = "Guidance package " + GetType().Assembly.GetName().Name + " " + action + ".";
            Context.LogMessage(message);
            Console.WriteLine(message);
        }

        private bool uninstalling;

        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);
            uninstalling = true;
        }

        /// <summary>
        /// Mono's installutil calls Install for /uninstall too, right after OnBeforeUninstall.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            if (uninstalling)
            {
                Uninstall(stateSaver);
                return;
            }
            base.Install(stateSaver);
            Log("registered");
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            Log("removed");
        }
    }
}
