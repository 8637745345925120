// Not the host's: support for Mono, whose ListViewGroup, read from a resource with no items, has no
// item collection and cannot be added to a ListView. A page's resx holds this instead, and reading
// it gives a new ListViewGroup with the same name and header.
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Microsoft.Practices.WizardFramework
{
    [Serializable]
    public sealed class ListViewGroupResource : ISerializable, IObjectReference
    {
        private readonly string name;
        private readonly string header;

        public ListViewGroupResource(string name, string header)
        {
            this.name = name;
            this.header = header;
        }

        private ListViewGroupResource(SerializationInfo info, StreamingContext context)
            : this(info.GetString("Name"), info.GetString("Header"))
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", name);
            info.AddValue("Header", header);
        }

        public object GetRealObject(StreamingContext context)
        {
            return new ListViewGroup(header) { Name = name };
        }
    }
}
