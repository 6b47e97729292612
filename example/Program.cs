// Does the host's part: finds the plug-in's exported factory, as InstrumentStudio does, and runs the measurement through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

// Loads the "Tdscdma.Chp" assembly, picks the single type whose export attribute names mode
// "Tdscdma" and measurement "Channel Power", instantiates it as a measurement factory and prints
// everything the measurement exposes. The attribute list made once from CreateAttributes is reused
// for the traces and, keyed by tag, for both settings-panel tiers, so all of them refer to the
// same attribute instances.
var factoryType = Assembly.Load("Tdscdma.Chp").GetTypes().Single(type =>
    type.GetCustomAttribute<ExportMeasurementFactoryAttribute>() is ExportMeasurementFactoryAttribute export
    && export.ModeName == "Tdscdma" && export.MeasurementName == "Channel Power");
// Activator.CreateInstance(Type) needs a public parameterless constructor, and the cast throws
// InvalidCastException if the exported type does not implement IMeasurementFactory.
var factory = (IMeasurementFactory)Activator.CreateInstance(factoryType);
Console.WriteLine($"Factory {factoryType.FullName}: \"{factory.MeasurementName}\", enabled attribute {factory.MeasurementEnabledAttributeIdentifier}");

// No mode attributes are passed, and the marker collection and colour manager are null, so only
// behaviour that needs neither can run here.
var measurement = factory.CreateMeasurement(Enumerable.Empty<IDriverAttribute>(), null, null);
Console.WriteLine($"Measurement: {measurement.Name} ({measurement.ShortName})");

// ToList materialises the sequence once, so the trace and settings-panel calls below get the very
// instances printed here rather than a fresh enumeration.
var attributes = measurement.CreateAttributes().ToList();
Console.WriteLine("Attributes:");
foreach (var attribute in attributes)
{
    Console.WriteLine($"  {attribute.Tag}: \"{attribute.Name}\", default {attribute.DefaultValue}");
}
Console.WriteLine($"Measurement enabled attribute: {measurement.MeasurementEnabledAttribute.Tag}");
Console.WriteLine("Results:");
foreach (var result in measurement.CreateResults())
{
    Console.WriteLine($"  {result.Tag}: \"{result.Name}\", identifier {result.Identifier}");
}
Console.WriteLine($"Data capture configuration: {string.Join(", ", measurement.GetDataCaptureConfigurationAttributesTag())}");

foreach (var trace in measurement.CreateTraces(attributes, Enumerable.Empty<IRepeatedAttributesCollection>(), null))
{
    // The sweep-time and all-traces attributes may be null, hence ?.; a null entry in the
    // availability list prints as an empty item between commas.
    Console.WriteLine($"Trace \"{trace.Label}\": data {trace.DataAttribute.Tag}, sweep time {trace.SweepTimeAttribute?.Tag}, " +
        $"all traces {trace.AllTracesEnabledAttribute?.Tag}, available by {string.Join(", ", trace.AttributesDeterminingAvailability.Select(a => a?.Tag))}");
}
Console.WriteLine($"Default visible traces: {measurement.DefaultVisibleTraces.Count()}");

// The cast throws InvalidCastException if the panel implements only the plain
// IMeasurementSettingsPanel.
var settingsPanel = (IMeasurementSettingsPanelMultipleMeasurements)measurement.SettingsPanel;
var builder = new SettingsPanelBuilder();
// ToDictionary throws ArgumentException if two attributes share a tag; SettingsPanelBuilder skips
// any tag the panel asks for that is not a key here.
var attributeDictionary = attributes.ToDictionary(attribute => attribute.Tag);
var collectionDictionary = new Dictionary<string, IRepeatedAttributesCollection>();
Console.WriteLine("Settings panel, tier one:");
foreach (var viewModelAttribute in settingsPanel.CreateTier1ViewModelAttributes(builder, attributeDictionary, collectionDictionary))
{
    Console.WriteLine("  " + Describe(viewModelAttribute));
}
foreach (var listItem in settingsPanel.CreateTierTwoListItems(builder, attributeDictionary, collectionDictionary))
{
    Console.WriteLine($"Settings panel, tier two: {listItem.ShortName} ({listItem.MeasurementName})");
    // Attributes invokes the list item's creator delegate on every read, so each enumeration
    // builds new view-model attributes.
    foreach (var viewModelAttribute in listItem.Attributes)
    {
        Console.WriteLine("  " + Describe(viewModelAttribute));
    }
}

static string Describe(IViewModelAttribute attribute)
{
    // Output example: a grouped composite gives "[Sweep Time] SweepTimeAuto + SweepTime", while an
    // ungrouped single attribute gives just its tag, such as "CHPEnabled".
    return (attribute.Group == null ? "" : $"[{attribute.Group}] ") + attribute.Attribute.Tag
        + (attribute.RelatedAttribute == null ? "" : $" + {attribute.RelatedAttribute.Tag}");
}
