/*
 * Builds the single channel power trace from a spectrum attribute fetched through
 * StaticModeOperations.FetchChpSpectrum. The trace is paired with the sweep time and
 * all-traces-enabled attributes and a list of availability attributes. Settings are found in
 * modeAttributes by tag string, so that collection has to hold attributes tagged SweepTime,
 * AllTracesEnabled and CHPEnabled. Measurement.CreateTraces calls this and keeps the result as its
 * default visible traces.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Chp.Internal
{
    internal sealed class MeasurementTraces
    {
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            return new List<ITrace>()
            {
                TraceFactory.CreateChPTrace(CreateSpectrumAttribute(),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.SweepTime.ToString()),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementTraceEnabledTag),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    false, modeMarkerCollection, -1, TraceLabel, ConfigurationLexicon.CHPTrace)
            };
        }

        private static IDriverAttribute CreateSpectrumAttribute()
        {
            // The spectrum is read-only, measured in dBm and filed under an empty folder, and its
            // state checker depends on both the measurement-enabled and all-traces-enabled tags.
            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.Read, UpdateBehavior.All, 0,
                new Dictionary<string, int>()
                {
                    { "TDSCDMASignal", 0 },
                    { "TDSCDMAResult", 0 }
                }, true, "CHP Trace", AttributeTag.DataCHP.ToString(), string.Empty,
                new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag), StaticModeOperations.FetchChpSpectrum,
                new DefaultMetricUnitsChecker(Units.DecibelMilliWatts));
        }

        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Lists the measurement-enabled and all-traces-enabled attributes, looked up by tag,
            // that the trace factory receives for deciding availability.
            return new List<IDriverAttribute>()
                {
                    AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementEnabledTag),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementTraceEnabledTag)
                };
        }

        private static readonly string MeasurementTraceEnabledTag = AttributeTag.AllTracesEnabled.ToString();
        private static readonly string MeasurementEnabledTag = AttributeTag.CHPEnabled.ToString();
        private static readonly string TraceLabel = Strings.TraceLabel;
    }
}
