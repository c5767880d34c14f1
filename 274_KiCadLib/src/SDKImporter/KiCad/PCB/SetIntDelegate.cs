/*
 * Callback shape that takes one int value and returns nothing.
 */
namespace SDKImporter.KiCad.PCB;

internal delegate void SetIntDelegate(int value);
