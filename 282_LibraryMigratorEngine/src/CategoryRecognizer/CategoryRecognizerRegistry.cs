using System;
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;

namespace LibraryMigrator.Engine.CategoryRecognizer
{
    /// <summary>
    /// Recognizes the component category (the server's component type) of a set of components: the
    /// value most of them give in a parameter that names a component type, else the type their
    /// designators' most common prefix stands for. A category counts only when the server has a
    /// component type of that name.
    /// </summary>
    public class CategoryRecognizerRegistry
    {
        /// <summary>
        /// Designator prefixes and the component types they stand for.
        /// </summary>
        private static readonly Dictionary<string, string> CategoryByDesignatorPrefix = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["R"] = "Resistor",
            ["RN"] = "Resistor Network",
            ["C"] = "Capacitor",
            ["L"] = "Inductor",
            ["D"] = "Diode",
            ["LED"] = "LED",
            ["Q"] = "Transistor",
            ["U"] = "Integrated Circuit",
            ["IC"] = "Integrated Circuit",
            ["J"] = "Connector",
            ["P"] = "Connector",
            ["X"] = "Crystal",
            ["Y"] = "Crystal",
            ["F"] = "Fuse",
            ["K"] = "Relay",
            ["S"] = "Switch",
            ["SW"] = "Switch",
            ["T"] = "Transformer",
        };

        private readonly IServerDataProvider serverDataProvider;

        public CategoryRecognizerRegistry(IServerDataProvider serverDataProvider)
        {
            this.serverDataProvider = serverDataProvider ?? throw new ArgumentNullException(nameof(serverDataProvider));
        }

        /// <summary>
        /// The server's full component type name of the components' category; null when none is
        /// recognized.
        /// </summary>
        public string Recognize(IEnumerable<ComponentData> components)
        {
            var list = components?.ToList() ?? new List<ComponentData>();
            return new[] { ByTypeParameter(list), ByDesignator(list) }
                .Where(category => !string.IsNullOrEmpty(category))
                .Select(category => serverDataProvider.FindFullComponentTypeStrict(category))
                .FirstOrDefault(fullName => !string.IsNullOrEmpty(fullName));
        }

        private static string ByTypeParameter(List<ComponentData> components) =>
            MostCommon(components.Select(component => component.Parameters.Values
                .FirstOrDefault(parameter => Utils.IsComponentTypeParameter(parameter.Name) && !string.IsNullOrEmpty(parameter.Value))?.Value));

        private static string ByDesignator(List<ComponentData> components)
        {
            var prefix = MostCommon(components.Select(component => new string((component.Designator ?? string.Empty).TakeWhile(char.IsLetter).ToArray())));
            return prefix != null && CategoryByDesignatorPrefix.TryGetValue(prefix, out var category) ? category : null;
        }

        private static string MostCommon(IEnumerable<string> values) =>
            values.Where(value => !string.IsNullOrEmpty(value))
                .GroupBy(value => value, StringComparer.OrdinalIgnoreCase)
                .OrderByDescending(group => group.Count())
                .Select(group => group.Key)
                .FirstOrDefault();
    }
}
