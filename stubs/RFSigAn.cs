// Stand-in for InstrumentStudio's RFSigAn framework (the host of the plug-in): attribute tags, the interfaces a
// measurement implements and is handed, and the host's settings-panel builder. Not the product.
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public enum AttributeTag
    {
        CHPEnabled,
        RbwAuto,
        Rbw,
        RbwFilterType,
        SweepTimeAuto,
        SweepTime,
        AveragingEnabled,
        AveragingCount,
        AveragingType,
        AllTracesEnabled,
        NumberOfAnalysisThreads,
        IntegrationBandwidth,
        ReferenceStart,
        ReferenceStop,
        MeasurementInterval,
        Fft2InternalSamplingEnabled,
        BandwidthPartNumber,
        CarrierIntegrationBandwidth,
        CarrierAbsolutePower,
        DataCHP,
    }

    public enum AttributeAccess
    {
        Mutable,
        Read,
    }

    public enum UpdateBehavior
    {
        All,
    }

    public interface IDriverAttribute
    {
        int Identifier { get; }

        string Name { get; }

        string Tag { get; }

        object DefaultValue { get; }
    }

    public interface IMarkerCollection
    {
    }

    public interface IColorManager
    {
    }

    public interface IRepeatedAttributesCollection
    {
    }

    public interface IMeasurementResultsFormatter
    {
    }

    public interface ITrace
    {
        string Label { get; }

        IDriverAttribute DataAttribute { get; }

        IDriverAttribute SweepTimeAttribute { get; }

        IDriverAttribute AllTracesEnabledAttribute { get; }

        IEnumerable<IDriverAttribute> AttributesDeterminingAvailability { get; }
    }

    public interface IMeasurement
    {
        string Name { get; }

        string ShortName { get; }

        bool SupportsCompositeMeasurement { get; }

        IDriverAttribute MeasurementEnabledAttribute { get; }

        IMeasurementSettingsPanel SettingsPanel { get; }

        IEnumerable<ITrace> DefaultVisibleTraces { get; }

        IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        IEnumerable<IDriverAttribute> CreateAttributes();

        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        IEnumerable<IDriverAttribute> CreateResults();

        IMeasurementResultsFormatter CreateResultsFormatter();

        IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();

        IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    public interface IMeasurementSettingsPanel
    {
    }

    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel
    {
        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public interface ITierOneSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary,
            IEnumerable<(string compositeTagValue, string relatedTagValue)> tagPairs);

        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tagRows,
            Dictionary<string, IDriverAttribute> attributeDictionary);
    }

    public interface ITierTwoSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary,
            IEnumerable<(string compositeTagValue, string relatedTagValue)> tagPairs);

        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags,
            Dictionary<string, IDriverAttribute> attributeDictionary);

        IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupName, IEnumerable<IViewModelAttribute> attributes);

        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IList<string>> tagsByGroup);
    }

    /// <summary>The host's settings-panel builder, for both tiers: it makes a view-model attribute for each tag the dictionary holds.</summary>
    public sealed class SettingsPanelBuilder : ITierOneSettingsPanelBuilder, ITierTwoSettingsPanelBuilder
    {
        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary,
            IEnumerable<(string compositeTagValue, string relatedTagValue)> tagPairs)
        {
            return tagPairs.Where(pair => attributeDictionary.ContainsKey(pair.compositeTagValue) && attributeDictionary.ContainsKey(pair.relatedTagValue))
                .Select(pair => new ViewModelAttribute(attributeDictionary[pair.compositeTagValue], attributeDictionary[pair.relatedTagValue], null))
                .ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tagRows,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return CreateViewModelAttributesFromTags(tagRows.SelectMany(row => row), attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tags.Where(attributeDictionary.ContainsKey).Select(tag => new ViewModelAttribute(attributeDictionary[tag], null, null)).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupName, IEnumerable<IViewModelAttribute> attributes)
        {
            return attributes.Select(attribute => new ViewModelAttribute(attribute.Attribute, attribute.RelatedAttribute, groupName)).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IList<string>> tagsByGroup)
        {
            return tagsByGroup.SelectMany(group => CreateGroupWithAttributes(group.Key, CreateViewModelAttributesFromTags(group.Value, attributeDictionary))).ToList();
        }
    }
}
