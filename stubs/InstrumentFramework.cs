// Stand-in for InstrumentStudio's instrument framework (the host of the plug-in): the sequence helper and the
// settings panel's view-model attributes and tier-two list items. Not the product.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            yield return item;
        }
    }
}

namespace NationalInstruments.InstrumentFramework
{
    public interface IViewModelAttribute
    {
        IDriverAttribute Attribute { get; }

        IDriverAttribute RelatedAttribute { get; }

        string Group { get; }
    }

    public interface IInstrumentPanelsTierTwoListItem
    {
        string ShortName { get; }

        string MeasurementName { get; }

        IEnumerable<IViewModelAttribute> Attributes { get; }
    }

    public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

    public static class InstrumentPanelsTierTwoListItemFactory
    {
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(string shortName, string measurementName,
            ViewModelAttributeListCreatorDelegate attributesCreator)
        {
            return new InstrumentPanelsTierTwoListItem(shortName, measurementName, attributesCreator);
        }

        private sealed class InstrumentPanelsTierTwoListItem : IInstrumentPanelsTierTwoListItem
        {
            private readonly ViewModelAttributeListCreatorDelegate attributesCreator;

            public InstrumentPanelsTierTwoListItem(string shortName, string measurementName, ViewModelAttributeListCreatorDelegate attributesCreator)
            {
                ShortName = shortName;
                MeasurementName = measurementName;
                this.attributesCreator = attributesCreator;
            }

            public string ShortName { get; }

            public string MeasurementName { get; }

            public IEnumerable<IViewModelAttribute> Attributes
            {
                get { return attributesCreator(); }
            }
        }
    }

    internal sealed class ViewModelAttribute : IViewModelAttribute
    {
        public ViewModelAttribute(IDriverAttribute attribute, IDriverAttribute relatedAttribute, string group)
        {
            Attribute = attribute;
            RelatedAttribute = relatedAttribute;
            Group = group;
        }

        public IDriverAttribute Attribute { get; }

        public IDriverAttribute RelatedAttribute { get; }

        public string Group { get; }
    }
}
