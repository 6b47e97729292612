// Stand-in for InstrumentStudio's RFSigAn string resources and RFmx mode framework (the host of the plug-in):
// the strings the measurement shows and the export attribute and factory interface the host discovers. Not the product.
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    public static class Strings
    {
        public const string ChannelPower = "Channel Power";
        public const string CHP = "CHP";
        public const string TraceLabel = "Spectrum";
    }

    public static class ConfigurationLexicon
    {
        public const string CHPTrace = "CHP Trace";
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportMeasurementFactoryAttribute : Attribute
    {
        public ExportMeasurementFactoryAttribute(string measurementName, string modeName)
        {
            MeasurementName = measurementName;
            ModeName = modeName;
        }

        public string MeasurementName { get; }

        public string ModeName { get; }
    }

    public interface IMeasurementFactory
    {
        string MeasurementName { get; }

        int MeasurementEnabledAttributeIdentifier { get; }

        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager);
    }
}
