/*
 * Loads the list of stackup templates once, at construction, from an embedded Templates.xml index,
 * and hands that same list to callers. Each Template element names an embedded template file,
 * along with its display data and flags.
 */
using Melnotro.Infrastructure.IO;
using Melnotro.LayerStackManager.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Melnotro.LayerStackManager.Implementation
{
    internal class DefaultStackupTemplateProvider : IStackupTemplateProvider
    {
        /// <summary>
        /// Filled only by LoadPresets; GetStackupTemplates exposes this same list rather than a
        /// copy.
        /// </summary>
        private List<StackupTemplate> Templates { get; } = new List<StackupTemplate>();

        public DefaultStackupTemplateProvider()
        {
            LoadPresets();
        }

        public IEnumerable<IStackupTemplate> GetStackupTemplates()
        {
            return Templates;
        }

        private void LoadPresets()
        {
            // Both the index and the template files are resolved against the executing assembly,
            // so they must be embedded in it.
            Assembly assembly = Assembly.GetExecutingAssembly();
            using Stream templatesXmlStream = assembly.GetManifestResourceStream("Melnotro.LayerStackManager.Templates.Templates.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(templatesXmlStream);

            Templates.Clear();
            // SelectNodes with // finds Template elements at any depth. FileName and Name are
            // required, because a missing one makes the InnerText access throw. Category may be
            // absent, in which case it is null.
            foreach (XmlElement templateElement in doc.SelectNodes("//Template"))
            {
                // GetAttribute returns an empty string for a missing attribute, so absent flags
                // become false. Values are compared case-insensitively: IsDefault="True" counts as
                // true, and Kind="Printed" sets IsPrinted.
                Templates.Add(new StackupTemplate
                {
                    Uri = ResourceUriHelper.CreateAltPackResourceUri(assembly, $"Melnotro.LayerStackManager.Templates.{templateElement.SelectSingleNode("FileName").InnerText}"),
                    Category = templateElement.SelectSingleNode("Category")?.InnerText,
                    DisplayName = templateElement.SelectSingleNode("Name").InnerText,
                    IsDefault = templateElement.GetAttribute("IsDefault")?.ToLower() == "true",
                    IsPrinted = templateElement.GetAttribute("Kind")?.ToLower() == "printed",
                    IsSingleLayer = templateElement.GetAttribute("IsSingleLayer")?.ToLower() == "true",
                });
            }
        }

        /// <summary>
        /// Plain settable holder for one parsed template entry.
        /// </summary>
        private class StackupTemplate : IStackupTemplate
        {
            public Uri Uri { get; set; }

            public string Category { get; set; }

            public string DisplayName { get; set; }

            public bool IsDefault { get; set; }

            public bool IsPrinted { get; set; }

            public bool IsSingleLayer { get; set; }
        }
    }
}
