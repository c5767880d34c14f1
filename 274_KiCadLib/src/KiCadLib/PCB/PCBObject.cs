/*
 * Gives PCB objects a name-to-string property bag with typed readers. Property keeps the raw
 * string and parses it on each read, as an integer or as a floating value. PropertyList indexes
 * properties by name. PCBObject creates its list on the first AddProperty call, so objects without
 * properties hold no list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace KiCadLib.PCB
{
    class Property
    {
        private string name;
        public string Name { get { return name; } }
        public string Value { get; set; }

        public Property(string name, string value)
        {
            this.name = name;
            this.Value = value;
        }

        public long? ValueI
        {
            get
            { 
                long result;
                // Uses the current culture and returns null for null, non-numeric or out-of-range
                // text. For example, "12" gives 12 and "1.5" gives null.
                if (Int64.TryParse(this.Value, out result))
                    return result;
                return null;
            }
        }

        public double? ValueF
        {
            get
            {
                double result;
                // Parsed with the invariant culture, so "1.5" is read the same on every machine.
                if (Double.TryParse(this.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                    return result;
                return null;
            }
        }

        public string ValueS
        {
            get { return this.Value; }
        }
    }

    class PropertyList : Dictionary<string, Property>
    {
        public Property Add(string name, string value)
        {
            Property result = new Property(name, value);
            // A repeated name throws ArgumentException from the dictionary.
            base.Add(name, result);
            return result;
        }

        public Property FindByName(string name)
        {
            Property result = null;
            if ( TryGetValue(name, out result))
                return result;
            return null;
        }
    }

    internal abstract class PCBObject
    {
        PropertyList properties;
        public int PropertyCount
        {
            // Zero until the first property is added.
            get { return properties != null ? properties.Count : 0; }
        }

        public Property FindPropertyByName(string name)
        {
            if (this.properties != null)
                return this.properties.FindByName(name);
            return null;
        }

        public bool TryGetPropertyValueI(string name, out long? result)
        {
            var prop = FindPropertyByName(name);
            if (prop == null)
            {
                result = null;
                return false;
            }
            // True means the property exists, not that it parsed: a value of abc returns true with
            // a null result.
            result = prop.ValueI;
            return true;
        }

        public bool TryGetPropertyValueF(string name, out double? result)
        {
            var prop = FindPropertyByName(name);
            if (prop == null)
            {
                result = null;
                return false;
            }
            result = prop.ValueF;
            return true;
        }

        /// <summary>
        /// Returns null when the property is absent, with no separate success flag.
        /// </summary>
        public string TryGetPropertyValueS(string name)
        {
            var prop = FindPropertyByName(name);
            return prop?.ValueS;
        }

        public void AddProperty(string name, string value)
        {
            if (this.properties == null)
                properties = new PropertyList();
            properties.Add(name, value);
        }
    }
}
