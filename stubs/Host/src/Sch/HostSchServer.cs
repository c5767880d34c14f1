// Stands in for the native host program's schematic editor server (SCH, Rt_Schematic.ISch_ServerInterface):
// it makes the schematic objects a plug-in asks for (HostSchObject), keeps the schematic documents
// and libraries the client opens new (HostSchDocument) by their file names, hands out a font's
// number by its description (the first font asked for is 1) and a number's description and loads a copy of a library's
// component by its library reference; it saves a sheet as a plain SVG picture. Its robot manager takes the
// messages that tell the editor of an object's change (before and after modify) and drops them: the stand-in
// has no editor to redraw or undo list to record them in, and the objects keep what is set on them. Its module is the
// schematic dialogs' factory too (SCHInterfaces.ISchematicDialogsFactory, as the data model asks it,
// 141): part 147's factory, created by name from the host's folder through DotNetSupport.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;
using RT_ClientServerInterface;
using Rt_Schematic;

namespace Host
{
    public sealed class HostSchServer
    {
        private readonly List<HostSchDocument> documents = new List<HostSchDocument>();
        private readonly List<String> fonts = new List<String>();

        private readonly Func<IDotNetTools> tools;
        private readonly TextWriter output;
        private SCHInterfaces.ISchematicDialogsFactory dialogs;

        public HostSchServer(Func<IDotNetTools> tools, TextWriter output)
        {
            this.tools = tools;
            this.output = output;
            var fontManager = (ISch_FontManager)HostObject.Of(typeof(ISch_FontManager), new Dictionary<String, Func<Object[], Object>>
            {
                ["GetFontID"] = a =>
                {
                    var font = String.Join(",", a);
                    if (!fonts.Contains(font))
                        fonts.Add(font);
                    return fonts.IndexOf(font) + 1;
                },
            }, (method, args) =>
            {
                // GetFontSpec(id, ref size, ref rotation, ref underline, ref italic, ref bold, ref strikeout, ref name):
                // a font's values as it was asked for; an unknown id leaves them as they came.
                if (method.Name != "GetFontSpec")
                    throw new NotImplementedException($"ISch_FontManager.{method.Name}");
                var id = (Int32)args[0];
                if (id >= 1 && id <= fonts.Count)
                {
                    var values = fonts[id - 1].Split(new[] { ',' }, 7);
                    args[1] = Int32.Parse(values[0]);
                    args[2] = Int32.Parse(values[1]);
                    for (var i = 2; i < 6; i++)
                        args[i + 1] = Boolean.Parse(values[i]);
                    args[7] = values[6];
                }
                return null;
            });
            var robotManager = HostObject.Of<ISch_RobotManager>(new Dictionary<String, Func<Object[], Object>> { ["SendMessage"] = a => null });
            Module = HostObject.Of<IServerModule>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetModuleName"] = a => "SCH",
                ["SchObjectFactory"] = a => new HostSchObject((TObjectId)a[0]).Proxy,
                ["GetSchDocumentByPath"] = a => Find((String)a[0])?.Sheet.Proxy,
                ["GetSchDocumentByPathWrapped"] = a => Find((String)a[0])?.Sheet.Proxy,
                // Loading a sheet that is not open reads it from its file (the text sheets are saved as); a file
                // that is no sheet (by its kind, its extension) loads no sheet.
                ["LoadSchDocumentByPath"] = a => (Find((String)a[0]) ?? (File.Exists((String)a[0]) && HostDocument.KindOf((String)a[0]) == "SCH" ? NewDocument("SCH", Path.GetFullPath((String)a[0]), Console.Out, (String)a[0]) : null))?.Sheet.Proxy,
                ["SaveSchDocument"] = a =>
                {
                    // The host's export of a sheet to a picture: the stand-in draws SVG only.
                    if (!String.Equals((String)a[2], "SVG", StringComparison.OrdinalIgnoreCase))
                        throw new NotImplementedException($"ISch_ServerInterface.SaveSchDocument as {a[2]}");
                    File.WriteAllText((String)a[1], HostSchObject.Of(a[0]).Svg());
                    return null;
                },
                ["GetState_FontManager"] = a => fontManager,
                ["GetState_RobotManager"] = a => robotManager,
                ["LoadComponentFromLibrary"] = a => Find((String)a[1])?.Sheet.Children
                    .FirstOrDefault(c => c.Id == TObjectId.eSchComponent && String.Equals((String)c.Get("LibReference"), (String)a[0], StringComparison.OrdinalIgnoreCase))
                    ?.Copy().Proxy,
                ["CreateViewOnlyIndicatorWidget"] = a => Dialogs.CreateViewOnlyIndicatorWidget((IServerDocument)a[0], (SCHInterfaces.TAction)a[1]),
            }, typeof(ISch_ServerInterface), typeof(SCHInterfaces.ISchematicDialogsFactory));
        }

        public IServerModule Module { get; }

        /// <summary>Part 147's factory, made when first asked for.</summary>
        private SCHInterfaces.ISchematicDialogsFactory Dialogs
        {
            get
            {
                if (dialogs != null)
                    return dialogs;
                var dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melnotro.Sch.SchematicDialogs.Plugin.dll");
                var handle = tools().CreateObject(dll, "Melnotro.Sch.SchematicDialogs.Plugin.SchematicDialogsFactory");
                dialogs = (SCHInterfaces.ISchematicDialogsFactory)(handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle);
                output.WriteLine($"Host: schematic dialogs {dialogs.GetType().FullName} created from {dll}");
                return dialogs;
            }
        }

        /// <summary>A new schematic document (SCH) or library (SCHLIB) named <paramref name="name"/>, not yet saved; made from <paramref name="file"/>'s objects when given.</summary>
        public HostSchDocument NewDocument(String kind, String name, TextWriter output, String file = null)
        {
            var document = new HostSchDocument(kind, name, output);
            if (file != null)
                document.Read(file);
            documents.Add(document);
            return document;
        }

        private HostSchDocument Find(String path) =>
            documents.FirstOrDefault(d => d.GetFileName() != null && String.Equals(Path.GetFullPath(d.GetFileName()), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase));
    }
}
