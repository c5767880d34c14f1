using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PdbDataName = PdbExtractor.PdbData.PdbDataName;

namespace Melnotro.Tests.PdbExtractorTests
{
    /// <summary>
    /// Writes a parts database file in the layout PdbReader reads: a 10-byte header, an Int16 byte
    /// size of the offset table, the Int32 offsets of sections 0, 2 .. N (section 1 follows section
    /// 0 and has no stored offset), then the sections. Section 0 names sections 2 .. 62, one per
    /// table; every table is present, the ones not given here empty.
    /// </summary>
    internal sealed class PdbFileBuilder
    {
        private const int Int32Data = 0x0141, StringData = 0x0211, VectorData = 0x0241;
        private const int SectionCount = 63;

        private readonly Dictionary<int, (int Type, List<byte[]> Items)> tables = new Dictionary<int, (int, List<byte[]>)>();

        public PdbFileBuilder Strings(PdbDataName name, params string[] values)
        {
            var items = new List<byte[]>();
            foreach (string v in values) items.Add(Encoding.UTF8.GetBytes(v + "\0"));
            tables[(int)name + 2] = (StringData, items);
            return this;
        }

        public PdbFileBuilder Map(PdbDataName name, params int[] values)
        {
            var items = new List<byte[]>();
            foreach (int v in values) items.Add(BitConverter.GetBytes(v));
            tables[(int)name + 2] = (Int32Data, items);
            return this;
        }

        public PdbFileBuilder Vectors(PdbDataName name, params int[][] lists)
        {
            var items = new List<byte[]>();
            foreach (int[] list in lists)
            {
                var ms = new MemoryStream();
                ms.Write(BitConverter.GetBytes(list.Length), 0, 4);
                foreach (int v in list) ms.Write(BitConverter.GetBytes(v), 0, 4);
                items.Add(ms.ToArray());
            }
            tables[(int)name + 2] = (VectorData, items);
            return this;
        }

        public byte[] Build()
        {
            var names = new List<byte[]>();
            for (int s = 2; s < SectionCount; s++)
                names.Add(Encoding.UTF8.GetBytes(((PdbDataName)(s - 2)).ToString()));

            var sections = new List<byte[]> { Section(StringData, 2, names), Section(Int32Data, 0, new List<byte[]>()) };
            for (int s = 2; s < SectionCount; s++)
                sections.Add(tables.TryGetValue(s, out var t) ? Section(t.Type, 0, t.Items) : Section(Int32Data, 0, new List<byte[]>()));

            var file = new MemoryStream();
            var w = new BinaryWriter(file);
            w.Write(new byte[10]);
            w.Write((short)(SectionCount * 4));
            int offset = 10 + 2 + SectionCount * 4;
            var offsets = new List<int>();
            foreach (byte[] section in sections)
            {
                offsets.Add(offset);
                offset += section.Length;
            }
            offsets.RemoveAt(1);
            offsets.Add(offset);
            foreach (int o in offsets) w.Write(o);
            foreach (byte[] section in sections) w.Write(section);
            w.Flush();
            return file.ToArray();
        }

        // Header, one data block holding items first .. first+count-1 (the one-index form for a
        // single item, string blocks with the two-word start tag), and the end tag.
        private static byte[] Section(int type, int first, List<byte[]> items)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write((short)0x1001); w.Write((short)0x14);
            w.Write(items.Count); w.Write(0); w.Write(0); w.Write(type); w.Write(0);
            if (items.Count > 0)
            {
                w.Write((short)0x4001);
                if (items.Count == 1) { w.Write((short)4); w.Write(first); }
                else { w.Write((short)8); w.Write(first); w.Write(first + items.Count - 1); }
                if (type == StringData) { w.Write((short)0x3005); w.Write((short)0); w.Write(0); }
                else { w.Write((short)0x3001); w.Write((short)0); }
                foreach (byte[] item in items)
                {
                    if (type == StringData) w.Write(item.Length);
                    w.Write(item);
                    while (ms.Position % 4 != 0) w.Write((byte)0);
                }
            }
            w.Write(0x2001);
            w.Flush();
            return ms.ToArray();
        }
    }
}
