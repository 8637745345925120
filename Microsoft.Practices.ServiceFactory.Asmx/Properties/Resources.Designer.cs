namespace Microsoft.Practices.ServiceFactory.Asmx.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Microsoft.Practices.ServiceFactory.Asmx.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string InvalidMessageTypeNameError
        {
            get { return ResourceManager.GetString("InvalidMessageTypeNameError", Culture); }
        }

        internal static string InvalidTypeNamespaceError
        {
            get { return ResourceManager.GetString("InvalidTypeNamespaceError", Culture); }
        }

        internal static string InvalidMessageRequestTypeNameError
        {
            get { return ResourceManager.GetString("InvalidMessageRequestTypeNameError", Culture); }
        }

        internal static string InvalidMessageResponseTypeNameError
        {
            get { return ResourceManager.GetString("InvalidMessageResponseTypeNameError", Culture); }
        }

        internal static string InvalidPrefixValueErrorMessage
        {
            get { return ResourceManager.GetString("InvalidPrefixValueErrorMessage", Culture); }
        }

        internal static string InvalidServiceImplementationName
        {
            get { return ResourceManager.GetString("InvalidServiceImplementationName", Culture); }
        }

        internal static string InvalidMappingErrorMessage
        {
            get { return ResourceManager.GetString("InvalidMappingErrorMessage", Culture); }
        }

        internal static string PropertiesLabelText
        {
            get { return ResourceManager.GetString("PropertiesLabelText", Culture); }
        }
    }
}
