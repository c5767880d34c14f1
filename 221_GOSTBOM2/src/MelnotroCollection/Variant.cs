/*
 * Named list of BOM rows for one configuration. The constructor stamps each row's Конфигурация
 * column with the name and keeps the configuration's name/value property table. It also assigns a
 * number suffix from a static counter shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Windows.Forms;
using ConstantSpace;
using DevExpress.Xpf.Grid;


namespace MelnotroCollection
{
    internal class Variant : Spisok
    {
        /// <summary>
        /// Incremented once per Variant constructed and not reset in this class, so numbering
        /// continues across instances: the first gets "-00", the tenth "-09" and the eleventh
        /// "-010".
        /// </summary>
        public static int configuration_count = 0;
        public string RealNumber { get { return number_for_sp; } }

        string[,] ConfProperties;
        string number_for_sp = "";


        /// <summary>
        /// Searches the first column in order and returns the value of the first exact,
        /// case-sensitive match, or "" when there is none.
        /// </summary>
        public string GetPropertyValue(string property_name)
        {
            string value = "";
            for (int i = 0; i < ConfProperties.GetLength(0); i++)
            {
                if (ConfProperties[i, 0].Equals(property_name))
                {
                    value = ConfProperties[i, 1];
                    break;
                }
            }
            return value;
        }


        /// <summary>
        /// Changes the row arrays in place, so any other list holding the same arrays sees the new
        /// value. elements must not be null.
        /// </summary>
        void WriteConfiguration()
        {
            this.elements.ForEach(x => x[Array.IndexOf(ConstantSpace.XMLConstants.tags_attributes, "Конфигурация")] = Name);
        }

        public string[,] Properties { get { return ConfProperties; } }

        /*Konstructors*/

        public Variant(string variant_name, List<string[]> collection, string[,] doc_prop) : base(variant_name, collection)
        {

            ConfProperties = doc_prop;
            this.WriteConfiguration();
            number_for_sp = "-0" + (configuration_count++).ToString();
            if (number_for_sp.Length == 4) number_for_sp.Replace("0", "");
        }
    }
}
