/*
 * Writes the assembly mating pairs of a mates collection to a zip entry named mates.matesjson in
 * one of two JSON shapes, and reads the first shape back. Serialize first stamps each pair with
 * glyph positions taken from the document. SerializeC3D instead wraps each pair in a
 * MatingPairC3D. Both methods create an entry with the same name.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using CSharpPlugin.Parts;
using CSharpPlugin.Parts.Matings;
using Newtonsoft.Json;

namespace CSharpPlugin.PCBLoad.Serialization
{
    internal class MatesSerializer
    {
        //***********************************************************************
        //**************************   S e r i a l i z e   **********************
        //***********************************************************************
        public static string FileName { get; } = "mates.matesjson";
        /// <summary>
        /// GlyphPositionA and GlyphPositionB are set on the pair objects returned by
        /// GetAssembliesMatesCollection just before serialization, so the JSON carries the
        /// positions the document reports at save time.
        /// </summary>
        public static void Serialize(MatesCollection matesData, ZipArchive archive, Document doc)
        {
            ZipArchiveEntry viewEntry = archive.CreateEntry(FileName, CompressionLevel.Fastest);
            using (var stream = new StreamWriter(viewEntry.Open()))
            {
                MatesCollection assemblyMatingPairs = matesData.GetAssembliesMatesCollection();
                foreach(MatingPair mPair in assemblyMatingPairs.MatingPairs)
                {
                    mPair.GlyphPositionA = doc.GetGlyphPosition(mPair.ItemA);
                    mPair.GlyphPositionB = doc.GetGlyphPosition(mPair.ItemB);
                }
                string jsonString = JsonConvert.SerializeObject(assemblyMatingPairs, Formatting.Indented);
                stream.Write(jsonString);
            }
        }

        /// <summary>
        /// Sets no glyph positions. What it writes is a new MatesCollectionC3D holding one wrapper
        /// per assembly pair, in the same order.
        /// </summary>
        public static void SerializeC3D(MatesCollection matesData, ZipArchive archive)
        {
            ZipArchiveEntry viewEntry = archive.CreateEntry(FileName, CompressionLevel.Fastest);
            using (var stream = new StreamWriter(viewEntry.Open()))
            {
                MatesCollection assemblyMatingPairs = matesData.GetAssembliesMatesCollection();

                List<MatingPairC3D> c3dMatingPairs = new List<MatingPairC3D>();

                foreach (MatingPair mPair in assemblyMatingPairs.MatingPairs)
                {
                    c3dMatingPairs.Add(new MatingPairC3D(mPair));
                }

                MatesCollectionC3D c3d = new MatesCollectionC3D();
                c3d.MatingPairs = c3dMatingPairs;
                string jsonString = JsonConvert.SerializeObject(c3d, Formatting.Indented);
                stream.Write(jsonString);
            }
        }

        /// <summary>
        /// Parses the text as a MatesCollection, the shape Serialize writes. The result is null
        /// when the text is the JSON literal null.
        /// </summary>
        public static MatesCollection? Deserialize(ZipArchive archive, ZipArchiveEntry archiveEntry)
        {
            using (var stream = new StreamReader(archiveEntry.Open()))
            {
                string jsonText = stream.ReadToEnd();
                return JsonConvert.DeserializeObject<MatesCollection>(jsonText);
            }
        }
    }
}
