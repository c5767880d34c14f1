/*
 * Length units; the third keeps the compared object's own unit.
 */
using System;

namespace TeldeZa.Contracts
{
    public enum LengthUnit { Mils, Millimeters, SameAsComparedObject }
}
