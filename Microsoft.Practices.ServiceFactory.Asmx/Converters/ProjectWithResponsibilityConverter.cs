/*
 * Fills a property editor's drop-down with the solution's projects that carry a configured
 * responsibility, and shows each project by its name. Configure must run first, because
 * GetStandardValues reads the responsibility name that Configure stores. The list is rebuilt from
 * the DTE solution on every call.
 */
namespace Microsoft.Practices.SoftwareFactories.ServiceFactory.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using EnvDTE;

    /// <summary>
    /// Offers the solution's projects that carry a responsibility: a project carries it when its
    /// Globals hold a variable of that name whose value is true.
    /// </summary>
    public class ProjectWithResponsibilityConverter : TypeConverter
    {
        private string responsibility;

        public void Configure(StringDictionary attributes)
        {
            // A missing ResponsibilityArgument key leaves the field null.
            this.responsibility = attributes["ResponsibilityArgument"];
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<Project> projects = new List<Project>();
            DTE dte = (DTE)context.GetService(typeof(DTE));
            foreach (Project project in dte.Solution.Projects)
            {
                // VariableExists is checked first, so absent variables are never read. The value
                // is compared as invariant text against "True", ignoring case, so a stored bool
                // true and the string "true" both match.
                if (project.Globals.get_VariableExists(this.responsibility) &&
                    string.Equals(Convert.ToString(project.Globals[this.responsibility], CultureInfo.InvariantCulture), bool.TrueString, StringComparison.OrdinalIgnoreCase))
                {
                    projects.Add(project);
                }
            }
            return new StandardValuesCollection(projects);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            Project project = value as Project;
            // Only Project values converted to string get the name; any other conversion goes to
            // the base TypeConverter.
            if (project != null && destinationType == typeof(string))
            {
                return project.Name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
