/*
 * Builds the settings-panel view-model attributes for a measurement in two tiers, working from a
 * dictionary of driver attributes and fixed tables of attribute tags. The static tables turn tags
 * into their string names and sort them into rows, auto-switch pairs and named groups. The
 * tier-one method returns its attributes right away. The tier-two method wraps its group building
 * in a delegate and hands that delegate to a single list item. Both tiers include the same
 * sweep-time auto pair.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Chp.Internal
{
    internal class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// These captions are passed to the tier-two builder as group names, and the last two also
        /// serve as keys in Tier2TagsByGroup.
        /// </summary>
        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Each inner array is one row of the tier-one panel. CreateTier1ViewModelAttributes maps
        /// every tag to its string name row by row, which gives five rows of one attribute each.
        /// </summary>
        private static readonly AttributeTag[][] Tier1Tags = new[]
        {
            new[]
            {
                AttributeTag.CHPEnabled,
            },
            new[]
            {
                AttributeTag.IntegrationBandwidth,
            },
            new[]
            {
                AttributeTag.ReferenceStart,
            },
            new[]
            {
                AttributeTag.ReferenceStop,
            },
            new[]
            {
                AttributeTag.MeasurementInterval,
            },
        };

        private static readonly AttributeTag[] Tier2AdvancedTags = new[]
        {
            AttributeTag.Fft2InternalSamplingEnabled,
            AttributeTag.BandwidthPartNumber,
        };

        /// <summary>
        /// Each tuple couples an auto-switch tag with the value tag it goes with. Both are stored
        /// as strings so they can be passed straight to the builder's auto-composite methods.
        /// </summary>
        private static readonly List<(string compositeTagValue, string relatedTagValue)> Tier2RBWTagsWithAutoSwitch = new List<(string compositeTagValue, string relatedTagValue)>()
        {
            (AttributeTag.RbwAuto.ToString(),      AttributeTag.Rbw.ToString()),
        };

        private static readonly List<(string compositeTagValue, string relatedTagValue)> SweepTimeTagsWithAutoSwitch = new List<(string compositeTagValue, string relatedTagValue)>()
        {
            (AttributeTag.SweepTimeAuto.ToString(),                 AttributeTag.SweepTime.ToString()),
        };

        private static readonly AttributeTag[] Tier2AveragingAttributeTags = {
            AttributeTag.AveragingEnabled,
            AttributeTag.AveragingCount,
            AttributeTag.AveragingType,
        };

        /// <summary>
        /// The caption keys give the group names, and each value is the list of tag names shown
        /// under that group.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> Tier2TagsByGroup = new Dictionary<string, IList<string>>
        {
            { AveragingGroup, Tier2AveragingAttributeTags.Select(x => x.ToString()).ToList() },
            { AdvancedGroup, Tier2AdvancedTags.Select(x => x.ToString()).ToList() },
        };

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var attributes = new List<IViewModelAttribute>();
            // The sweep-time auto pair is added before the row tags, so it comes first in the
            // returned tier-one list.
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, SweepTimeTagsWithAutoSwitch));
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(Tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary));

            return attributes;
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Building is deferred until the delegate is invoked. Each call creates new lists and
            // new attributes, because every list is local to the lambda.
            ViewModelAttributeListCreatorDelegate pickerAttributesCreator = () =>
            {
                var attributes = new List<IViewModelAttribute>();

                var rbwAttributes = new List<IViewModelAttribute>();
                rbwAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, Tier2RBWTagsWithAutoSwitch));
                // RbwFilterType goes into the same RBW group as the RBW auto pair, and it is
                // placed after that pair.
                rbwAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(AttributeTag.RbwFilterType.ToString().ToEnumerable(), attributeDictionary));
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, rbwAttributes));

                // The sweep-time table is shared with tier one, so the auto pair shows up in both
                // tiers.
                var sweepTimeAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, SweepTimeTagsWithAutoSwitch);
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeAttributes));

                // This step adds the Averaging and Advanced groups in one call, using the
                // group-to-tags map.
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, Tier2TagsByGroup));

                return attributes;
            };

            // The method returns just one list item, labelled with Strings.CHP and the measurement
            // name, and that item carries the deferred attribute creator.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                Strings.CHP,
                Measurement.MeasurementName,
                pickerAttributesCreator),
            };
        }
    }
}
