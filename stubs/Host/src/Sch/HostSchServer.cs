// Stands in for the native host program's schematic editor server (SCH, Rt_Schematic.ISch_ServerInterface):
// it makes the schematic objects a plug-in asks for (HostSchObject), keeps the schematic documents
// and libraries the client opens new (HostSchDocument) by their file names, hands out a font's
// number by its description (the first font asked for is 1) and loads a copy of a library's
// component by its library reference.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RT_ClientServerInterface;
using Rt_Schematic;

namespace Host
{
    public sealed class HostSchServer
    {
        private readonly List<HostSchDocument> documents = new List<HostSchDocument>();
        private readonly List<String> fonts = new List<String>();

        public HostSchServer()
        {
            var fontManager = HostObject.Of<ISch_FontManager>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetFontID"] = a =>
                {
                    var font = String.Join(",", a);
                    if (!fonts.Contains(font))
                        fonts.Add(font);
                    return fonts.IndexOf(font) + 1;
                },
            });
            Module = HostObject.Of<IServerModule>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetModuleName"] = a => "SCH",
                ["SchObjectFactory"] = a => new HostSchObject((TObjectId)a[0]).Proxy,
                ["GetSchDocumentByPath"] = a => Find((String)a[0])?.Sheet.Proxy,
                ["GetState_FontManager"] = a => fontManager,
                ["LoadComponentFromLibrary"] = a => Find((String)a[1])?.Sheet.Children
                    .FirstOrDefault(c => c.Id == TObjectId.eSchComponent && String.Equals((String)c.Get("LibReference"), (String)a[0], StringComparison.OrdinalIgnoreCase))
                    ?.Copy().Proxy,
            }, typeof(ISch_ServerInterface));
        }

        public IServerModule Module { get; }

        /// <summary>A new schematic document (SCH) or library (SCHLIB) named <paramref name="name"/>, not yet saved.</summary>
        public HostSchDocument NewDocument(String kind, String name, TextWriter output)
        {
            var document = new HostSchDocument(kind, name, output);
            documents.Add(document);
            return document;
        }

        private HostSchDocument Find(String path) =>
            documents.FirstOrDefault(d => d.GetFileName() != null && String.Equals(Path.GetFullPath(d.GetFileName()), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase));
    }
}
