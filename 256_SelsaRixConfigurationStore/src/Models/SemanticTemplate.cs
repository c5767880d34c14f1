/*
 * SetInformation copies this template into the one passed in, giving it new Properties and
 * KeyWords lists but the same KeyWord objects, so editing a keyword's Values shows in both. A null
 * Properties or KeyWords throws ArgumentNullException from the List constructor.
 */
using System;
using System.Collections.Generic;

namespace SelsaRix.ConfigurationStore.Models
{
    [Serializable]
    public class SemanticTemplate
    {
        public string SourceProduct { get; set; }

        public List<string> Properties { get; set; }
        public List<KeyWord> KeyWords { get; set; }

        public void SetInformation(SemanticTemplate cadTemplate)
        {
            cadTemplate.SourceProduct = this.SourceProduct;
            cadTemplate.Properties = new List<string>(this.Properties);
            cadTemplate.KeyWords = new List<KeyWord>(this.KeyWords);
        }
    }

    [Serializable]
    public class KeyWord
    {
        public string Key { get; set; }
        public List<string> Values { get; set; }
    }
}
