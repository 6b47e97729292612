// Stand-in for InstrumentStudio's RFmx RFSigAn framework (the host of the plug-in) and the RFmx TD-SCDMA driver's
// fetch: the base measurement, attribute and trace factories, checkers and formatters. Not the product.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public abstract class BaseMeasurement : IMeasurement
    {
        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager)
        {
        }

        public abstract string Name { get; }

        public abstract string ShortName { get; }

        public abstract bool SupportsCompositeMeasurement { get; }

        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }

        public abstract IMeasurementSettingsPanel SettingsPanel { get; }

        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }

        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();

        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        public abstract IEnumerable<IDriverAttribute> CreateResults();

        public abstract IMeasurementResultsFormatter CreateResultsFormatter();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    public class BaseMeasurementResultsFormatter : IMeasurementResultsFormatter
    {
        public static readonly IMeasurementResultsFormatter Empty = new BaseMeasurementResultsFormatter();
    }

    public class DriverAttribute : IDriverAttribute
    {
        public DriverAttribute(int identifier, string name, string tag, object defaultValue)
        {
            Identifier = identifier;
            Name = name;
            Tag = tag;
            DefaultValue = defaultValue;
        }

        public int Identifier { get; }

        public string Name { get; }

        public string Tag { get; }

        public object DefaultValue { get; }
    }

    public sealed class SpectrumAttribute : DriverAttribute
    {
        public SpectrumAttribute(int identifier, string name, string tag, Func<string, float[]> fetch)
            : base(identifier, name, tag, null)
        {
            Fetch = fetch;
        }

        public Func<string, float[]> Fetch { get; }
    }

    public static class AttributeFactory
    {
        public static IDriverAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier,
            int allTracesEnabledIdentifier, Dictionary<string, int> selectorStringParameters, bool usesSelectorString, bool isResult,
            string name, string tag, string folder, DefaultStateChecker stateChecker, bool defaultValue)
        {
            return new DriverAttribute(identifier, name, tag, defaultValue);
        }

        public static IDriverAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier,
            Dictionary<string, int> selectorStringParameters, bool usesSelectorString, bool isResult,
            string name, string tag, string folder, DefaultStateChecker stateChecker, bool defaultValue, bool isVisible)
        {
            return new DriverAttribute(identifier, name, tag, defaultValue);
        }

        public static IDriverAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier,
            Dictionary<string, int> selectorStringParameters, bool usesSelectorString, bool isResult,
            string name, string tag, string folder, DefaultStateChecker stateChecker, bool defaultValue, bool isVisible)
        {
            return new DriverAttribute(identifier, name, tag, defaultValue);
        }

        public static IDriverAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier,
            Dictionary<string, int> selectorStringParameters, bool usesSelectorString, bool isResult,
            string name, string tag, string folder, DefaultStateChecker stateChecker, double defaultValue,
            DefaultMetricUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, IValueFormatter formatter, bool isVisible)
        {
            return new DriverAttribute(identifier, name, tag, defaultValue);
        }

        public static IDriverAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier,
            Dictionary<string, int> selectorStringParameters, bool usesSelectorString, bool isResult,
            string name, string tag, string folder, DefaultStateChecker stateChecker, int defaultValue,
            DefaultMetricUnitsChecker unitsChecker, DefaultIntegerRangeChecker rangeChecker, bool isVisible)
        {
            return new DriverAttribute(identifier, name, tag, defaultValue);
        }

        public static IDriverAttribute CreateEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier,
            Dictionary<string, int> selectorStringParameters, bool usesSelectorString, bool isResult,
            string name, string tag, string folder, DefaultStateChecker stateChecker, Dictionary<long, string> values, long defaultValue,
            bool isVisible, bool isAdvanced)
        {
            return new DriverAttribute(identifier, name, tag, defaultValue);
        }

        public static IDriverAttribute CreateFloatSpectrumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier,
            Dictionary<string, int> selectorStringParameters, bool usesSelectorString, string name, string tag, string folder,
            DefaultStateChecker stateChecker, Func<string, float[]> fetch, DefaultMetricUnitsChecker unitsChecker)
        {
            return new SpectrumAttribute(identifier, name, tag, fetch);
        }
    }

    public static class AttributeUtility
    {
        public static IDriverAttribute GetAttributeFromTag(IEnumerable<IDriverAttribute> attributes, string tag)
        {
            return attributes.FirstOrDefault(attribute => attribute.Tag == tag);
        }
    }

    public static class TraceFactory
    {
        public static ITrace CreateChPTrace(IDriverAttribute dataAttribute, IDriverAttribute sweepTimeAttribute, IDriverAttribute allTracesEnabledAttribute,
            IEnumerable<IDriverAttribute> attributesDeterminingAvailability, bool isComposite, IMarkerCollection markerCollection, int index,
            string label, string lexiconEntry)
        {
            return new Trace(label, dataAttribute, sweepTimeAttribute, allTracesEnabledAttribute, attributesDeterminingAvailability);
        }

        private sealed class Trace : ITrace
        {
            public Trace(string label, IDriverAttribute dataAttribute, IDriverAttribute sweepTimeAttribute, IDriverAttribute allTracesEnabledAttribute,
                IEnumerable<IDriverAttribute> attributesDeterminingAvailability)
            {
                Label = label;
                DataAttribute = dataAttribute;
                SweepTimeAttribute = sweepTimeAttribute;
                AllTracesEnabledAttribute = allTracesEnabledAttribute;
                AttributesDeterminingAvailability = attributesDeterminingAvailability;
            }

            public string Label { get; }

            public IDriverAttribute DataAttribute { get; }

            public IDriverAttribute SweepTimeAttribute { get; }

            public IDriverAttribute AllTracesEnabledAttribute { get; }

            public IEnumerable<IDriverAttribute> AttributesDeterminingAvailability { get; }
        }
    }

    public static class StaticModeOperations
    {
        /// <summary>Stands in for the RFmx TD-SCDMA driver's fetch of the CHP spectrum; there is no instrument here.</summary>
        public static float[] FetchChpSpectrum(string selectorString)
        {
            throw new NotSupportedException("No instrument: the CHP spectrum can only be fetched through the RFmx TD-SCDMA driver.");
        }
    }

    public enum Units
    {
        Unknown,
        Hertz,
        Second,
        DecibelMilliWatts,
    }

    public class DefaultStateChecker
    {
        public DefaultStateChecker(params string[] tags)
        {
            Tags = tags;
        }

        public IReadOnlyList<string> Tags { get; }
    }

    public sealed class RBWStateChecker : DefaultStateChecker
    {
        public RBWStateChecker(string autoTag)
            : base(autoTag)
        {
        }
    }

    public sealed class SweepTimeStateChecker : DefaultStateChecker
    {
        public SweepTimeStateChecker(string autoTag)
            : base(autoTag)
        {
        }
    }

    public sealed class MeasurementResultStateChecker : DefaultStateChecker
    {
        public MeasurementResultStateChecker(string measurementEnabledTag)
            : base(measurementEnabledTag)
        {
        }
    }

    public sealed class MeasurementTraceStateChecker : DefaultStateChecker
    {
        public MeasurementTraceStateChecker(string measurementEnabledTag, string traceEnabledTag)
            : base(measurementEnabledTag, traceEnabledTag)
        {
        }
    }

    public sealed class DefaultMetricUnitsChecker
    {
        public DefaultMetricUnitsChecker(Units units)
        {
            Units = units;
        }

        public Units Units { get; }
    }

    public sealed class DefaultDoubleRangeChecker
    {
        public DefaultDoubleRangeChecker(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }

        public double Maximum { get; }
    }

    public sealed class DefaultIntegerRangeChecker
    {
        public DefaultIntegerRangeChecker(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Minimum { get; }

        public int Maximum { get; }
    }

    public interface IValueFormatter
    {
    }

    public sealed class FrequencyFormatter : IValueFormatter
    {
    }

    public sealed class SecondsFormatter : IValueFormatter
    {
    }

    public sealed class LogUnitsFormatter : IValueFormatter
    {
    }
}
