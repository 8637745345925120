/*
 * Drives a two-list property mapping page through a passive view: the presenter keeps only the
 * view and makes every change through calls on it. Initialize fills both lists with the public
 * instance properties of two types and disables both buttons. Selecting one item in each list
 * enables adding. Adding a pair first checks that both properties have exactly the same type, then
 * moves the two items out of their lists into the mapping list. Removing a mapping moves them
 * back.
 */
namespace Microsoft.Practices.ServiceFactory.Asmx.CustomPages.Helpers
{
    using System;
    using Microsoft.Practices.SoftwareFactories.ServiceFactory.CommonHelpers;

    /// <summary>
    /// The view of the page that maps the properties of two types.
    /// </summary>
    public interface IGenerateServiceContractTranslatorMappingView
    {
        void AddMappingButtonEnabled(bool isEnabled);
        void RemoveMappingButtonEnabled(bool isEnabled);
        void AddFirstTypeListTypes(PublicPropertyList firstTypeListNames);
        void AddSecondTypeListTypes(PublicPropertyList secondTypeListNames);
        void AddMappedProperty(MappedProperty mappedProperty);
        void RemoveTypeFromFirstList(PublicPropertyListItem property);
        void RemoveTypeFromSecondList(PublicPropertyListItem property);
        void RemoveMappedProperty(MappedProperty mappedProperty);
        void AddPropertyToFirstList(PublicPropertyListItem property);
        void AddPropertyToSecondList(PublicPropertyListItem property);
        /// <summary>
        /// Called in place of any list change when the two properties' types differ.
        /// </summary>
        void NotifyUserOfInvalidMapping(MappedProperty badMapping);
    }

    /// <summary>
    /// Maps the public properties of two types pairwise, a pair only when both have the same type.
    /// </summary>
    public class GenerateServiceContractTranslatorMappingPresenter
    {
        private readonly IGenerateServiceContractTranslatorMappingView view;

        public GenerateServiceContractTranslatorMappingPresenter(IGenerateServiceContractTranslatorMappingView view)
        {
            this.view = view;
        }

        public void Initialize(Type firstType, Type secondType)
        {
            this.view.AddFirstTypeListTypes(new PublicPropertyList(firstType));
            this.view.AddSecondTypeListTypes(new PublicPropertyList(secondType));
            this.view.AddMappingButtonEnabled(false);
            this.view.RemoveMappingButtonEnabled(false);
        }

        public void ElementSelectedForMapping(object firstItem, object secondItem)
        {
            // Enabled only when both lists have a selection; a null on either side disables it.
            this.view.AddMappingButtonEnabled(firstItem != null && secondItem != null);
        }

        public void CreateMappingButtonClicked(object firstItem, object secondItem)
        {
            // Callers must pass two PublicPropertyListItem objects; the casts throw on any other
            // type.
            PublicPropertyListItem first = (PublicPropertyListItem)firstItem;
            PublicPropertyListItem second = (PublicPropertyListItem)secondItem;
            MappedProperty mapping = new MappedProperty(first, second);

            // Types must match exactly, so an int property cannot map to a long or a nullable int
            // one.
            if (first.Property.PropertyType != second.Property.PropertyType)
            {
                this.view.NotifyUserOfInvalidMapping(mapping);
                return;
            }
            this.view.RemoveTypeFromFirstList(first);
            this.view.RemoveTypeFromSecondList(second);
            this.view.AddMappedProperty(mapping);
        }

        public void MappedPropertySelected()
        {
            // In the presenter, only RemoveMappingButtonClicked and Initialize disable this again.
            this.view.RemoveMappingButtonEnabled(true);
        }

        public void RemoveMappingButtonClicked(object mappedItem)
        {
            MappedProperty mapping = (MappedProperty)mappedItem;
            this.view.RemoveMappedProperty(mapping);
            // Each item goes back to its own list, so it can be mapped again.
            this.view.AddPropertyToFirstList(mapping.FirstPropertyListItem);
            this.view.AddPropertyToSecondList(mapping.SecondPropertyListItem);
            this.view.RemoveMappingButtonEnabled(false);
        }
    }
}
