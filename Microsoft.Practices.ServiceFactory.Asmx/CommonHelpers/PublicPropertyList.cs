namespace Microsoft.Practices.SoftwareFactories.ServiceFactory.CommonHelpers
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// One public property of a type, shown by its name.
    /// </summary>
    public class PublicPropertyListItem
    {
        private readonly PropertyInfo property;

        public PublicPropertyListItem(PropertyInfo property)
        {
            this.property = property;
        }

        public PropertyInfo Property
        {
            get { return this.property; }
        }

        public override string ToString()
        {
            return this.property.Name;
        }
    }

    /// <summary>
    /// The public instance properties of a type.
    /// </summary>
    public class PublicPropertyList : List<PublicPropertyListItem>
    {
        public PublicPropertyList(Type type)
        {
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                this.Add(new PublicPropertyListItem(property));
            }
        }
    }

    /// <summary>
    /// A property of the first type mapped to a property of the second type.
    /// </summary>
    public class MappedProperty
    {
        private readonly PublicPropertyListItem firstPropertyListItem;
        private readonly PublicPropertyListItem secondPropertyListItem;

        public MappedProperty(PublicPropertyListItem firstPropertyListItem, PublicPropertyListItem secondPropertyListItem)
        {
            this.firstPropertyListItem = firstPropertyListItem;
            this.secondPropertyListItem = secondPropertyListItem;
        }

        public PublicPropertyListItem FirstPropertyListItem
        {
            get { return this.firstPropertyListItem; }
        }

        public PublicPropertyListItem SecondPropertyListItem
        {
            get { return this.secondPropertyListItem; }
        }

        public override string ToString()
        {
            return this.firstPropertyListItem + " -> " + this.secondPropertyListItem;
        }
    }

    /// <summary>
    /// The mappings between the properties of two types.
    /// </summary>
    public class MappedPropertyList : List<MappedProperty>
    {
    }
}
