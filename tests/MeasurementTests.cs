/*
 * These xUnit tests find the exported factory by reflection as the host does, then check the
 * Channel Power measurement's fixed contract: the identifiers, tags and defaults of its
 * attributes, its two results, its single CHP spectrum trace and the attributes that trace reuses,
 * the capture-configuration tags, and both settings-panel tiers built with SettingsPanelBuilder.
 * Each test builds a fresh measurement, so no state carries between tests. Every sequence is
 * compared in order, so the order in which the measurement yields attributes, results, tags and
 * view-model attributes is part of what is tested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tdscdma.Chp.Tests
{
    public class MeasurementTests
    {
        // As the host does: the class exported for mode "Tdscdma" and measurement "Channel Power" in the plug-in's assembly.
        private static IMeasurementFactory FindFactory()
        {
            // Single throws InvalidOperationException when no type or more than one type matches,
            // which fails every test that uses this helper.
            var factoryType = Assembly.Load("Tdscdma.Chp").GetTypes().Single(type =>
                type.GetCustomAttribute<ExportMeasurementFactoryAttribute>() is ExportMeasurementFactoryAttribute export
                && export.ModeName == "Tdscdma" && export.MeasurementName == "Channel Power");
            return (IMeasurementFactory)Activator.CreateInstance(factoryType);
        }

        private static IMeasurement CreateMeasurement()
        {
            // Empty mode attributes and null marker collection and colour manager mirror the
            // example host; no test here covers behaviour that needs them.
            return FindFactory().CreateMeasurement(Enumerable.Empty<IDriverAttribute>(), null, null);
        }

        [Fact]
        public void HostFindsTheExportedFactoryAndGetsTheChannelPowerMeasurement()
        {
            var factory = FindFactory();
            var measurement = factory.CreateMeasurement(Enumerable.Empty<IDriverAttribute>(), null, null);

            Assert.Equal("Channel Power", factory.MeasurementName);
            // 7352320 is also the identifier of CHPEnabled, the first attribute in the next test,
            // so the factory's enabled identifier must match the measurement's enabled attribute.
            Assert.Equal(7352320, factory.MeasurementEnabledAttributeIdentifier);
            Assert.Equal("Channel Power", measurement.Name);
            Assert.Equal("CHP", measurement.ShortName);
            Assert.True(measurement.SupportsCompositeMeasurement);
            Assert.Empty(measurement.PrimaryResultsAttributes);
            // Assert.Same requires the shared static Empty instance, not a new formatter.
            Assert.Same(BaseMeasurementResultsFormatter.Empty, measurement.CreateResultsFormatter());
            Assert.Empty(measurement.CreateAttributeCollections());
            Assert.Empty(measurement.CreateResultCollections());
        }

        [Fact]
        public void CreateAttributesGivesTheElevenChpSettingsAndTheEnabledOne()
        {
            var measurement = CreateMeasurement();
            var attributes = measurement.CreateAttributes().ToList();

            // Defaults are compared with object equality, so their boxed types count: the enum
            // defaults must be long 0L, AveragingCount and NumberOfAnalysisThreads ints, Rbw and
            // SweepTime doubles; an int 0 would not equal 0L.
            Assert.Equal(new (int, string, object)[]
            {
                (7352320, "CHPEnabled", false), (7352332, "RbwAuto", true), (7352333, "Rbw", 5636.0), (7352334, "RbwFilterType", 0L),
                (7352337, "SweepTimeAuto", true), (7352338, "SweepTime", 660e-6), (7352327, "AveragingEnabled", false),
                (7352326, "AveragingCount", 10), (7352329, "AveragingType", 0L), (7352340, "AllTracesEnabled", true),
                (7352323, "NumberOfAnalysisThreads", 1),
            }, attributes.Select(attribute => (attribute.Identifier, attribute.Tag, attribute.DefaultValue)));
            // The property must return the very instance produced by this CreateAttributes call,
            // not an equal copy.
            Assert.Same(attributes[0], measurement.MeasurementEnabledAttribute);
        }

        [Fact]
        public void CreateResultsGivesCarrierIntegrationBandwidthAndAbsolutePower()
        {
            Assert.Equal(new[]
            {
                (7352322, "Carrier Integration Bandwidth", "CarrierIntegrationBandwidth"),
                (7352341, "Carrier Absolute Power", "CarrierAbsolutePower"),
            }, CreateMeasurement().CreateResults().Select(result => (result.Identifier, result.Name, result.Tag)));
        }

        [Fact]
        public void CreateTracesBuildsTheChpSpectrumTraceOnTheChpSweepTimeAndTraceSwitch()
        {
            var measurement = CreateMeasurement();
            var modeAttributes = measurement.CreateAttributes().ToList();

            // Assert.Single returns the only trace and fails if CreateTraces yields none or
            // several.
            var trace = Assert.Single(measurement.CreateTraces(modeAttributes, Enumerable.Empty<IRepeatedAttributesCollection>(), null));

            var data = Assert.IsType<SpectrumAttribute>(trace.DataAttribute);
            Assert.Equal("DataCHP", data.Tag);
            // Delegate equality compares target and method, so Fetch must wrap the static
            // FetchChpSpectrum; it is never invoked, because that fetch throws
            // NotSupportedException.
            Assert.Equal(new Func<string, float[]>(StaticModeOperations.FetchChpSpectrum), data.Fetch);
            // Indices follow the order checked above (0 CHPEnabled, 5 SweepTime, 9
            // AllTracesEnabled); Same means the trace reuses the attributes passed in as
            // modeAttributes rather than creating its own.
            Assert.Same(modeAttributes[5], trace.SweepTimeAttribute);
            Assert.Same(modeAttributes[9], trace.AllTracesEnabledAttribute);
            Assert.Equal(new[] { modeAttributes[0], modeAttributes[9] }, trace.AttributesDeterminingAvailability);
            // DefaultVisibleTraces must hold exactly the trace instance returned by CreateTraces,
            // so the measurement has to keep the trace it built.
            Assert.Same(trace, Assert.Single(measurement.DefaultVisibleTraces));
        }

        [Fact]
        public void DataCaptureConfigurationNamesTheEightSettingsThatNeedANewCapture()
        {
            // Of the eleven attributes, only CHPEnabled, AllTracesEnabled and
            // NumberOfAnalysisThreads are absent, and the eight listed must appear in this order.
            Assert.Equal(new[] { "AveragingType", "AveragingEnabled", "AveragingCount", "SweepTimeAuto", "SweepTime", "RbwFilterType", "RbwAuto", "Rbw" },
                CreateMeasurement().GetDataCaptureConfigurationAttributesTag());
        }

        // As the host does: the measurement's settings panel, with the host's builder and the measurement's attributes keyed by tag.
        private static (IMeasurementSettingsPanelMultipleMeasurements, Dictionary<string, IDriverAttribute>) CreateSettingsPanel()
        {
            var measurement = CreateMeasurement();
            // Keyed by tag as the host does; the panel looks attributes up by these keys.
            var attributeDictionary = measurement.CreateAttributes().ToDictionary(attribute => attribute.Tag);
            return ((IMeasurementSettingsPanelMultipleMeasurements)measurement.SettingsPanel, attributeDictionary);
        }

        [Fact]
        public void TierOneHoldsTheSweepTimeAutoCompositeAndTheChpSwitch()
        {
            var (settingsPanel, attributeDictionary) = CreateSettingsPanel();

            var tierOne = settingsPanel.CreateTier1ViewModelAttributes(new SettingsPanelBuilder(), attributeDictionary,
                new Dictionary<string, IRepeatedAttributesCollection>());

            // Group is not compared; the ?. maps a missing related attribute to null, so
            // CHPEnabled must come without one while SweepTimeAuto pairs with SweepTime.
            Assert.Equal(new (string, string)[] { ("SweepTimeAuto", "SweepTime"), ("CHPEnabled", null) },
                tierOne.Select(attribute => (attribute.Attribute.Tag, attribute.RelatedAttribute?.Tag)));
        }

        [Fact]
        public void TierTwoGivesTheChpListItemWithRbwSweepTimeAndAveragingGroups()
        {
            var (settingsPanel, attributeDictionary) = CreateSettingsPanel();

            var listItem = Assert.Single(settingsPanel.CreateTierTwoListItems(new SettingsPanelBuilder(), attributeDictionary,
                new Dictionary<string, IRepeatedAttributesCollection>()));

            Assert.Equal(("CHP", "Channel Power"), (listItem.ShortName, listItem.MeasurementName));
            // With this SettingsPanelBuilder a group is not a separate entry: each member carries
            // its group name, so the six entries come out flat with "RBW", "Sweep Time" and
            // "Averaging" repeated, in this order.
            Assert.Equal(new (string, string, string)[]
            {
                ("RBW", "RbwAuto", "Rbw"), ("RBW", "RbwFilterType", null), ("Sweep Time", "SweepTimeAuto", "SweepTime"),
                ("Averaging", "AveragingEnabled", null), ("Averaging", "AveragingCount", null), ("Averaging", "AveragingType", null),
            }, listItem.Attributes.Select(attribute => (attribute.Group, attribute.Attribute.Tag, attribute.RelatedAttribute?.Tag)));
        }
    }
}
