/*
 * Defines the two read-only results of the channel power measurement: the carrier integration
 * bandwidth in hertz and the carrier absolute power in dBm, which Measurement.CreateResults
 * returns. Both use a MeasurementResultStateChecker keyed on the CHPEnabled tag, so their state is
 * tied to the measurement's enabled switch, and both range checkers accept any double.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Chp.Internal
{
    internal sealed class MeasurementResults
    {
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var results = new List<IDriverAttribute>();
            results.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read, UpdateBehavior.All, 7352322,
                new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, true, "Carrier Integration Bandwidth",
                AttributeTag.CarrierIntegrationBandwidth.ToString(), MeasurementFolder, new MeasurementResultStateChecker(MeasurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(), true));
            // Unlike the bandwidth, the power is keyed by a TDSCDMAResult entry as well as
            // TDSCDMASignal, and it is formatted in log units.
            results.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read, UpdateBehavior.All, 7352341,
                new Dictionary<string, int>()
                {
                    { "TDSCDMASignal", 0 },
                    { "TDSCDMAResult", 0 }
                }, true, true, "Carrier Absolute Power", AttributeTag.CarrierAbsolutePower.ToString(), MeasurementFolder,
                new MeasurementResultStateChecker(MeasurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.DecibelMilliWatts),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            return results;
        }

        private static readonly string MeasurementFolder = "CHP";
        /// <summary>
        /// This must match the tag given to the enabled attribute in MeasurementAttributes for the
        /// state checkers to follow that switch.
        /// </summary>
        private static readonly string MeasurementEnabledTag = AttributeTag.CHPEnabled.ToString();
    }
}
