/*
 * Exports a factory, registered as "Channel Power" for "Tdscdma", that reports the internal
 * Measurement's name and enabled-attribute identifier. On each CreateMeasurement call it builds a
 * new Measurement from the supplied mode attributes, markers and color manager.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Chp
{
    [ExportMeasurementFactory("Channel Power", "Tdscdma")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName
        {
            get { return Internal.Measurement.MeasurementName; }
        }

        public int MeasurementEnabledAttributeIdentifier
        {
            get { return Internal.Measurement.MeasurementEnabledAttributeIdentifier; }
        }

        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager)
        {
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, colorManager);
        }
    }
}
