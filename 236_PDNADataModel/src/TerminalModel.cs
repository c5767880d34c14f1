/*
 * Builds and compares terminals, each made of a net, a component and that component's pins on the
 * net. TerminalModelUtils resolves pin strings to pins by descriptor and uses a unique ID in the
 * string to choose among pins that share a descriptor. TerminalModel.Equals ignores pin order by
 * sorting both lists with DesignatorComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNA.DataModel;

public class DesignatorComparer : IComparer<string>
{
    public int Compare(string x, string y)
    {
        // Splits a designator into a non-digit prefix and a trailing number, for example R10 into
        // R and 10. A string with digits before its end, such as U1A, does not match.
        var designatorRegEx = new System.Text.RegularExpressions.Regex("^(\\D*)(\\d+)$");
        if (designatorRegEx.IsMatch(x) && designatorRegEx.IsMatch(y))
        {
            string xDesignatorText = designatorRegEx.Match(x).Groups[1].Value;
            // A digit run too large for int makes Convert.ToInt32 throw OverflowException.
            int xDesignatorNumber = Convert.ToInt32(designatorRegEx.Match(x).Groups[2].Value);
            string yDesignatorText = designatorRegEx.Match(y).Groups[1].Value;
            int yDesignatorNumber = Convert.ToInt32(designatorRegEx.Match(y).Groups[2].Value);
            // When prefixes are equal the numbers decide, so R2 sorts before R10. Different
            // prefixes compare as text, so C5 comes before R1.
            if (StringComparer.InvariantCulture.Compare(xDesignatorText, yDesignatorText) == 0)
            {
                if (xDesignatorNumber > yDesignatorNumber)
                {
                    return 1;
                }

                if (xDesignatorNumber < yDesignatorNumber)
                {
                    return -1;
                }

                return 0;
            }

            return StringComparer.InvariantCulture.Compare(xDesignatorText, yDesignatorText);
        }

        // A designator in prefix-number form sorts after one that is not, so R1 comes after U1A.
        // When neither matches, plain text order applies.
        if (designatorRegEx.IsMatch(x))
        {
            return 1;
        }

        if (designatorRegEx.IsMatch(y))
        {
            return -1;
        }

        return StringComparer.InvariantCulture.Compare(x, y);
    }
}

public static class TerminalModelUtils
{
    private static IList<PinObject> GetPinsByStringList(List<PinObject> sourceList, IList<string> pinStringList)
    {
        List<PinObject> pins = new List<PinObject>();
        if (sourceList != null && pinStringList != null)
        {
            IList<string> distinctPinStrings = pinStringList.Distinct().ToList();
            foreach (string pinString in distinctPinStrings)
            {
                var descriptor = pinString;
                var uniqueId = "";

                // Only a string whose first '|' is past position 0 is split. With exactly four
                // parts, the first is the unique ID and the last is the descriptor. Otherwise the
                // whole string stays the descriptor.
                if (pinString.IndexOf('|') > 0)
                {
                    var split = pinString.Split('|');
                    if (split.Count() == 4)
                    {
                        uniqueId = split[0];
                        descriptor = split[3];
                    }
                }
                IEnumerable<PinObject> matchingPins = sourceList.FindAll((PinObject x) => x.Descriptor == descriptor);
                if (matchingPins != null && matchingPins.Count() != 0)
                {
                    // A single descriptor match is taken even if its unique ID differs from the
                    // string's.
                    if (matchingPins.Count() == 1)
                    {
                        pins.Add(matchingPins.ElementAt(0));
                    }
                    else
                    {
                        foreach (PinObject pin in matchingPins)
                        {
                            // Among several pins with the same descriptor, only those whose unique
                            // ID equals the string's are kept. An ID that matches none of them
                            // adds nothing.
                            if (pin.UniqueID == uniqueId)
                            {
                                pins.Add(pin);
                            }
                        }

                        // When several pins share the descriptor and the entry has no unique ID, all
                        // of them are added. The final Distinct drops any that were already added.
                        if (string.IsNullOrEmpty(uniqueId))
                        {
                            pins.AddRange(matchingPins);
                        }
                    }
                }
            }
        }

        return pins.Distinct().ToList();
    }

    public static TerminalModel CreateTerminalModel(NetObject net, ComponentObject component, IList<string> pinStringList)
    {
        // Only the component's pins whose net name equals the net's are candidates.
        IList<PinObject> pinsByStringList = GetPinsByStringList(component.GetPins(net), pinStringList);
        return new TerminalModel(net, component, pinsByStringList);
    }
}

public class TerminalModel : IEquatable<TerminalModel>
{
    private readonly List<PinObject> pins;

    public NetObject Net { get; private set; }

    public ComponentObject Component { get; private set; }

    public IEnumerable<PinObject> Pins => pins;

    public TerminalModel(NetObject net, ComponentObject component)
    {
        Net = net;
        Component = component;
        pins = new List<PinObject>();
    }

    public TerminalModel(NetObject net, ComponentObject component, IEnumerable<PinObject> pins)
        : this(net, component)
    {
        // A null pin sequence leaves the terminal empty, which IsValid reports as invalid.
        if (pins != null)
        {
            this.pins.AddRange(pins);
        }
    }

    public void UpdatePins(IEnumerable<PinObject> pins)
    {
        // Clearing first leaves exactly the new pins. Passing null throws after the old pins are
        // already removed.
        this.pins.Clear();
        this.pins.AddRange(pins);
    }

    public bool IsValid()
    {
        return Net != null && Component != null && Pins.Count() > 0;
    }

    public bool Equals(TerminalModel other)
    {
        if (this == null)
        {
            throw new NullReferenceException();
        }

        if (other == null)
        {
            return false;
        }

        if (object.ReferenceEquals(this, other))
        {
            return true;
        }

        // Unequal pin counts return early, before any sorting.
        if (Net != other.Net || Component != other.Component || Pins.Count() != other.Pins.Count())
        {
            return false;
        }

        // Sorting both sides by designator makes the result independent of pin order, and
        // SequenceEqual then compares the pins pair by pair.
        IEnumerable<PinObject> first = Pins.OrderBy((PinObject a) => a.Designator, new DesignatorComparer());
        IEnumerable<PinObject> second = other.Pins.OrderBy((PinObject a) => a.Designator, new DesignatorComparer());
        if (!first.SequenceEqual(second))
        {
            return false;
        }

        return true;
    }
}
