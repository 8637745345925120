namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// The list box of the mapping dialogs.
    /// </summary>
    public class ListBoxEx : ListBox
    {
    }
}
