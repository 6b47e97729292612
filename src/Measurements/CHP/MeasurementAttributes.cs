/*
 * Builds the list of settable attributes for the channel power measurement, all mutable and all
 * filed under the CHP folder. The first entry is the measurement-enabled switch, whose identifier
 * and tag Measurement uses to find and expose it. The rest cover RBW, sweep time, averaging, trace
 * enabling and the analysis thread count. RBW and sweep time are each paired with an auto switch
 * and take a state checker keyed on that switch's tag string, so their state follows the switch.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Chp.Internal
{
    internal static class MeasurementAttributes
    {
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            var attributes = new List<IDriverAttribute>();
            // The identifier and display name come from Measurement, so the factory, the
            // measurement class and this attribute share one definition. The CHPEnabled tag is
            // what Measurement.CreateAttributes searches for.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                Measurement.MeasurementEnabledAttributeIdentifier, 7352340,
                new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                Measurement.MeasurementName, AttributeTag.CHPEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352332, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "Auto RBW", AttributeTag.RbwAuto.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));
            // Values are checked in hertz, and the range checker accepts 1 Hz and above with no
            // upper bound; FrequencyFormatter renders the value.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352333, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "RBW", AttributeTag.Rbw.ToString(), MeasurementFolder, new RBWStateChecker(AttributeTag.RbwAuto.ToString()), 5636,
                new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                new FrequencyFormatter(), true));
            // The filter choices are stored as long keys 0, 1 and 2 with their display labels.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352334, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "RBW Filter Type", AttributeTag.RbwFilterType.ToString(), MeasurementFolder, new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    { 0L, "FFT Based" },
                    { 1L, "Gaussian" },
                    { 2L, "Flat" }
                }, 0L, true, false));
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352337, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "Auto Sweep Time ", AttributeTag.SweepTimeAuto.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));
            // The range checker accepts any non-negative number of seconds, so zero passes here
            // while RBW needs at least 1 Hz.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352338, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "Sweep Time", AttributeTag.SweepTime.ToString(), MeasurementFolder, new SweepTimeStateChecker(AttributeTag.SweepTimeAuto.ToString()), 660e-6,
                new DefaultMetricUnitsChecker(Units.Second), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new SecondsFormatter(), true));
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352327, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "Averaging Enabled", AttributeTag.AveragingEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));
            // The averaging count must be at least 1; the checker's upper bound is int.MaxValue.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352326, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "Averaging Count", AttributeTag.AveragingCount.ToString(), MeasurementFolder, new DefaultStateChecker(), 10,
                new DefaultMetricUnitsChecker(Units.Unknown), new DefaultIntegerRangeChecker(1, int.MaxValue), true));
            // Five averaging types are keyed 0 to 4 with their display labels.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352329, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "Averaging Type", AttributeTag.AveragingType.ToString(), MeasurementFolder, new DefaultStateChecker(),
                new Dictionary<long, string>()
               {
                    { 0L, "RMS" },
                    { 1L, "Log" },
                    { 2L, "Scalar" },
                    { 3L, "Max" },
                    { 4L, "Min" }
               }, 0L, true, false));
            // MeasurementTraces looks this attribute up by its AllTracesEnabled tag when building
            // the CHP trace and its availability list.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352340, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "All Traces Enabled", AttributeTag.AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));
            // The range checker limits the analysis thread count to 1 through 10.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Mutable, UpdateBehavior.All,
                7352323, new Dictionary<string, int>() { { "TDSCDMASignal", 0 } }, true, false,
                "Num Analysis Threads", AttributeTag.NumberOfAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1,
                new DefaultMetricUnitsChecker(Units.Unknown), new DefaultIntegerRangeChecker(1, 10), true));

            return attributes;
        }

        /// <summary>
        /// MeasurementResults keeps its own copy of this folder name, so renaming it here alone
        /// would file settings and results under different folders.
        /// </summary>
        private const string MeasurementFolder = "CHP";
    }
}
