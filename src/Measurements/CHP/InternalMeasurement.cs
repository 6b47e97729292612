/*
 * Describes the channel power measurement to the host framework. It is a BaseMeasurement subclass
 * that hands out its name, settings panel, attributes, results and traces, building the last three
 * through the MeasurementAttributes, MeasurementResults and MeasurementTraces helpers. Two fields
 * are filled only as side effects of the create calls. Callers must call CreateAttributes before
 * reading MeasurementEnabledAttribute, and CreateTraces before reading DefaultVisibleTraces; until
 * then both return null. Each later call builds fresh objects and replaces the stored reference.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Chp.Internal
{
    internal class Measurement : BaseMeasurement
    {
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager)
            : base(modeAttributes, modeMarkerCollection, colorManager)
        {
            // The panel is made once per instance, and SettingsPanel returns that same object
            // every time.
            settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName
        {
            get { return Strings.ChannelPower; }
        }

        public static int MeasurementEnabledAttributeIdentifier
        {
            // MeasurementAttributes gives this same identifier to the enabled attribute it builds,
            // and MeasurementFactory exposes it, so all three agree only while this value stays
            // the single source.
            get { return 7352320; }
        }

        public override string Name
        {
            get { return MeasurementName; }
        }

        public override string ShortName
        {
            get { return Strings.CHP; }
        }

        public override bool SupportsCompositeMeasurement
        {
            get { return true; }
        }

        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get { return measurementEnabledAttribute; }
        }

        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return settingsPanel; }
        }

        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get { return defaultVisibleTraces; }
        }

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            // No result is flagged as primary, though CreateResults still creates two.
            get { return Enumerable.Empty<IDriverAttribute>(); }
        }

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // The enabled attribute is found by its CHPEnabled tag string, not by its position in
            // the list.
            measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, measurementEnabledTag);
            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Turns each tag enum into its name string; for example, AttributeTag.Rbw becomes
            // "Rbw".
            return AttributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }

        public override IMeasurementResultsFormatter CreateResultsFormatter()
        {
            return BaseMeasurementResultsFormatter.Empty;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every created trace, here the single CHP trace, is shown by default.
            defaultVisibleTraces = traces;
            return traces;
        }

        private static readonly AttributeTag[] AttributesForDataCaptureConfiguration =
        {
            AttributeTag.AveragingType, AttributeTag.AveragingEnabled, AttributeTag.AveragingCount,
            AttributeTag.SweepTimeAuto, AttributeTag.SweepTime, AttributeTag.RbwFilterType,
            AttributeTag.RbwAuto, AttributeTag.Rbw
        };

        private readonly string measurementEnabledTag = AttributeTag.CHPEnabled.ToString();
        private readonly IMeasurementSettingsPanel settingsPanel;
        private IDriverAttribute measurementEnabledAttribute;
        private IEnumerable<ITrace> defaultVisibleTraces;
    }
}
