/*
 * Represents a board component with its designator, value, resistance, coordinates and pins, and
 * answers net questions from those pins. ConnectedNet is recomputed from Pins on every access, so
 * IsConnectedToNet, GetConnectedNetCount and GetNetPairs reflect the current pin list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNA.DataModel;

public class ComponentObject : PdnaObjectBase
{
    private string designator;

    private string description;

    private string value;

    private double resistance;

    private string footprintID;

    public string Designator
    {
        get
        {
            return designator;
        }
        set
        {
            designator = value;
        }
    }

    public string Value
    {
        get
        {
            return value;
        }
        set
        {
            this.value = value;
        }
    }

    public double Resistance
    {
        get
        {
            return resistance;
        }
        set
        {
            resistance = value;
        }
    }

    /// <summary>
    /// BoardInformation.GetOdbComponentDesignator compares X and Y with rename records, so they
    /// must equal the coordinates stored there.
    /// </summary>
    public int X { get; set; }

    public int Y { get; set; }

    /// <summary>
    /// Pins with a null or empty net name are skipped and repeated names collapse to one. For
    /// example, five pins spread over GND and VCC yield two nets.
    /// </summary>
    public IEnumerable<string> ConnectedNet => Pins.Where(x => !string.IsNullOrEmpty(x.Net)).Select(x => x.Net).Distinct();

    public IEnumerable<PinObject> Pins { get; set; }

    public string Description
    {
        get
        {
            return description;
        }
        set
        {
            description = value;
        }
    }

    public string FootprintID
    {
        get
        {
            return footprintID;
        }
        set
        {
            footprintID = value;
        }
    }

    public ComponentObject(string uniqueID, string designator, string description, string value)
        : base(uniqueID)
    {
        this.designator = designator;
        this.description = description;
        this.value = value;
        // Starting with an empty list lets ConnectedNet and GetPins work before any pins are
        // assigned.
        Pins = new List<PinObject>();
    }

    public bool IsConnectedToNet(NetObject net)
    {
        // Compares by net name, not by NetObject identity.
        return ConnectedNet.Contains(net.Name);
    }

    public int GetConnectedNetCount()
    {
        return ConnectedNet.Count();
    }

    public List<KeyValuePair<string, string>> GetNetPairs()
    {
        List<KeyValuePair<string, string>> keyValuePairs = new List<KeyValuePair<string, string>>();
        string[] array = ConnectedNet.ToArray();
        for (int i = 0; i < array.Count(); i++)
        {
            // Builds each unordered pair once. Nets A, B, C yield (A,B), (A,C), (B,C), so n nets
            // give n(n-1)/2 pairs and a single net gives none.
            for (int j = i + 1; j < ConnectedNet.Count(); j++)
            {
                KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>(array[i], array[j]);
                keyValuePairs.Add(keyValuePair);
            }
        }

        return keyValuePairs;
    }

    public List<PinObject> GetPins(NetObject net)
    {
        List<PinObject> pinsList = new List<PinObject>();
        foreach (PinObject objPin in Pins)
        {
            // Exact, case-sensitive name comparison.
            if (objPin.Net == net.Name)
            {
                pinsList.Add(objPin);
            }
        }

        return pinsList;
    }

    public IEnumerable<PinObject> GetPins()
    {
        return Pins;
    }
}
