// Small working replacement for the host's extensions library: identifier and namespace rules.
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Text;

namespace Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers
{
    public static class CodeDomHelper
    {
        /// <summary>True when every dot-separated part of the text is an identifier.</summary>
        public static bool IsValidNamespace(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            foreach (string part in value.Split('.'))
            {
                if (!CodeGenerator.IsValidLanguageIndependentIdentifier(part))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Keeps letters, digits and underscores, with an underscore before a leading digit.</summary>
        public static string GetValidIdentifier(string value)
        {
            StringBuilder identifier = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if (char.IsLetterOrDigit(c) || c == '_')
                {
                    identifier.Append(c);
                }
            }
            if (identifier.Length > 0 && char.IsDigit(identifier[0]))
            {
                identifier.Insert(0, '_');
            }
            return identifier.ToString();
        }

        /// <summary>As GetValidIdentifier, but refuses a text that leaves nothing valid.</summary>
        public static string ConvertToValidIdentifier(string value)
        {
            string identifier = GetValidIdentifier(value);
            if (identifier.Length == 0)
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
                    "'{0}' cannot be converted to a valid identifier.", value));
            }
            return identifier;
        }
    }
}
