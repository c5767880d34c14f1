using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Mono.Cecil;
using ICustomAttributeProvider = Mono.Cecil.ICustomAttributeProvider;
using Xunit;

namespace Melnotro.Tests.SystemDesigner
{
    // The system designer's module composes its editor form's parts (the document actions, page controls, renderers,
    // editors and properties adapters) from one MEF container over its catalogs. Mono cannot load the designer's WPF
    // types, so the container cannot be built here: the catalogs' assemblies are read as metadata instead, and every
    // import of the designer's parts must find an export in them or among the values the module adds itself.
    public class SystemDesignCompositionTests
    {
        // The assemblies SystemDesignServerModule.Compose catalogs (the designer, the EDP UI, the dialog director's,
        // the common models', the composition service's).
        private static readonly string[] Catalogs =
        {
            "Melnotro.Designer.SystemDesign.dll", "Melnotro.Edp.UI.dll", "Melnotro.Designer.SystemDesign.UI.dll",
            "Melnotro.Designer.SystemDesign.Common.dll", "Melnotro.Infrastructure.dll",
        };

        // What Compose adds as values: the container under both its types, the analytics scope and the product's
        // system features.
        private static readonly string[] ModuleValues =
        {
            "System.ComponentModel.Composition.Hosting.ExportProvider", "System.ComponentModel.Composition.Hosting.CompositionContainer",
            "AnalyticsScope", "RT_ProductFeatureInterfaces.ISystemFeatures",
        };

        [Fact]
        public void Every_import_of_the_designers_parts_has_an_export()
        {
            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(AppDomain.CurrentDomain.BaseDirectory);
            var modules = Catalogs.Select(name => ModuleDefinition.ReadModule(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name),
                new ReaderParameters { AssemblyResolver = resolver })).ToArray();
            var types = modules.SelectMany(m => m.GetTypes()).ToArray();
            var exports = new HashSet<string>(ModuleValues.Concat(types.SelectMany(Exports)));

            var missing = modules[0].GetTypes().SelectMany(Imports).Where(i => !exports.Contains(i.Contract))
                .Select(i => i.Contract + " (" + i.Site + ")").Distinct().ToList();

            Assert.True(missing.Count == 0, string.Join("\n", missing));
        }

        // Part 004's plug-in factory merges the designer's Resources/Resources.xaml; its column picker reads the
        // converter of a column's source from it.
        [Fact]
        public void The_dictionary_the_ActiveBOM_factory_merges_is_built_with_its_key()
        {
            var assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melnotro.Designer.SystemDesign.dll"));
            using var reader = new ResourceReader(assembly.GetManifestResourceStream("Melnotro.Designer.SystemDesign.g.resources"));
            var baml = reader.Cast<DictionaryEntry>().Single(entry => (string)entry.Key == "resources/resources.baml").Value;

            var text = new StreamReader((Stream)baml).ReadToEnd();
            Assert.Contains("SourceToIconConverter", text);
            Assert.Contains("EnumDescriptionConverter", text);
        }

        private static IEnumerable<string> Exports(TypeDefinition type)
        {
            if (type.IsAbstract || type.IsInterface)
                return Enumerable.Empty<string>();
            var own = Attributes(type, "ExportAttribute").Select(a => Contract(a, type));
            var inherited = Ancestors(type).SelectMany(t => Attributes(t, "InheritedExportAttribute").Select(a => Contract(a, t)));
            var members = type.Properties.SelectMany(p => Attributes(p, "ExportAttribute").Select(a => Contract(a, p.PropertyType)))
                .Concat(type.Fields.SelectMany(f => Attributes(f, "ExportAttribute").Select(a => Contract(a, f.FieldType))));
            return own.Concat(inherited).Concat(members);
        }

        private static IEnumerable<(string Contract, string Site)> Imports(TypeDefinition type)
        {
            var members = type.Fields.Select(f => (Provider: (ICustomAttributeProvider)f, f.FieldType, f.Name))
                .Concat(type.Properties.Select(p => ((ICustomAttributeProvider)p, p.PropertyType, p.Name)))
                .Concat(type.Methods.Where(m => m.IsConstructor && Attributes(m, "ImportingConstructorAttribute").Any())
                    .SelectMany(m => m.Parameters.Select(p => ((ICustomAttributeProvider)p, p.ParameterType, p.Name))));
            foreach (var (provider, memberType, name) in members)
            {
                var import = Attributes(provider, "ImportAttribute").FirstOrDefault();
                bool constructorParameter = provider is ParameterDefinition;
                if (import == null && !constructorParameter)
                    continue;
                if (import != null && import.Properties.Any(p => p.Name == "AllowDefault" && (bool)p.Argument.Value))
                    continue;
                var contractType = memberType is GenericInstanceType lazy && (lazy.ElementType.Name.StartsWith("Lazy`") || lazy.ElementType.Name.StartsWith("ExportFactory`"))
                    ? lazy.GenericArguments[0] : memberType;
                yield return (import == null ? Name(contractType) : Contract(import, contractType), type.FullName + "." + name);
            }
        }

        // A contract is the attribute's name, else its type, else the type the attribute stands on.
        private static string Contract(CustomAttribute attribute, TypeReference site)
        {
            var name = attribute.ConstructorArguments.Select(a => a.Value).OfType<string>().FirstOrDefault();
            var type = attribute.ConstructorArguments.Select(a => a.Value).OfType<TypeReference>().FirstOrDefault();
            return name ?? Name(type ?? site);
        }

        private static string Name(TypeReference type) => type.FullName.Replace('/', '+');

        private static IEnumerable<CustomAttribute> Attributes(ICustomAttributeProvider provider, string name) =>
            provider.HasCustomAttributes ? provider.CustomAttributes.Where(a => a.AttributeType.Name == name) : Enumerable.Empty<CustomAttribute>();

        // The type, its base classes and all their interfaces, as far as they resolve.
        private static IEnumerable<TypeDefinition> Ancestors(TypeDefinition type)
        {
            for (var current = type; current != null; current = Resolve(current.BaseType))
            {
                yield return current;
                foreach (var face in current.Interfaces.Select(i => Resolve(i.InterfaceType)).Where(i => i != null))
                    yield return face;
            }
        }

        private static TypeDefinition Resolve(TypeReference type)
        {
            try
            {
                return type?.Resolve();
            }
            catch (AssemblyResolutionException)
            {
                return null;
            }
        }
    }
}
