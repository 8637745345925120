namespace Microsoft.Practices.ServiceFactory.DataAccess.Properties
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
                    resourceMan = new ResourceManager("Microsoft.Practices.ServiceFactory.DataAccess.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ErrorObtainingMetadata
        {
            get { return ResourceManager.GetString("ErrorObtainingMetadata", Culture); }
        }

        internal static string ErrorObtainingSPList
        {
            get { return ResourceManager.GetString("ErrorObtainingSPList", Culture); }
        }

        internal static string Error
        {
            get { return ResourceManager.GetString("Error", Culture); }
        }

        internal static string StoredProceduresDisplayMember
        {
            get { return ResourceManager.GetString("StoredProceduresDisplayMember", Culture); }
        }

        internal static string ParameterNameDisplayMember
        {
            get { return ResourceManager.GetString("ParameterNameDisplayMember", Culture); }
        }

        internal static string ProvideOpName
        {
            get { return ResourceManager.GetString("ProvideOpName", Culture); }
        }

        internal static string MappingWithSameOperationName
        {
            get { return ResourceManager.GetString("MappingWithSameOperationName", Culture); }
        }

        internal static string MappingWithSameSPName
        {
            get { return ResourceManager.GetString("MappingWithSameSPName", Culture); }
        }

        internal static string ProvideSP
        {
            get { return ResourceManager.GetString("ProvideSP", Culture); }
        }

        internal static string ProvideMapping
        {
            get { return ResourceManager.GetString("ProvideMapping", Culture); }
        }

        internal static string ErrorObtainingSPResultSet
        {
            get { return ResourceManager.GetString("ErrorObtainingSPResultSet", Culture); }
        }
    }
}
