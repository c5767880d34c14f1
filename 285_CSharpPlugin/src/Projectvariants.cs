/*
 * Parses a tab-separated table into variants. The header's third and later columns name the
 * variants, and each following row gives a designator, a part number and one alternate part per
 * variant. Variant keeps its alternates keyed by designator, and Alternate holds the three strings
 * of one cell.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

internal class ProjectVariants
{
    public Variant[] Variants { get; }

    public ProjectVariants(string path)
    {
        Variants = Read(path);
    }

    /// <summary>
    /// Example: header "RefDes\tPN\tV1\tV2" gives two variants, and row "R1\t100\t200\tunplaced"
    /// adds R1 to V1 with alternate 200 and to V2 with "unplaced". Blank lines are skipped, while a
    /// row shorter than the header or a repeated designator throws.
    /// </summary>
    private Variant[] Read(string path)
    {
        string[] lines = File.ReadAllLines(path);
        string[] header = lines[0].Split('\t');
        Variant[] variants = new Variant[header.Length - 2];
        for( int i = 2; i < header.Length; i++)
        {
            variants[i - 2] = new Variant(header[i]);
        }
        foreach ( var line in lines.Skip(1) )
        {
            if (string.IsNullOrWhiteSpace(line)) continue;
            var parts = line.Split('\t');
            for (int i = 0; i < variants.Length; i++)
            {
                variants[i].AddAlternate(parts[0], parts[1], parts[i+2]);
            }
        }
        return variants;
    }
}

internal class Variant
{
    public string Name { get; set; }
    public Dictionary<string, Alternate> Alternates { get; } = new Dictionary<string, Alternate>();

    public Variant(string name)
    {
        Name= name;
    }
    
    public void AddAlternate(string refDes, string partNumber, string alterPN)
    {
        Alternates.Add(refDes, new Alternate(partNumber, alterPN, refDes));
    }

    public void Print()
    {
        System.Console.WriteLine("variant: " + Name);
        PrintAlternates();
        System.Console.WriteLine("-----------------------------");
    }

    public void PrintAlternates()
    {
        foreach( var keyAndV in Alternates)
        {
            System.Console.WriteLine("{0}, {1}",keyAndV.Key, keyAndV.Value);
        }
    }
}

internal class Alternate
{
    public Alternate(string partNumber, string partAlternate, string refDes)
    {
        PartNumber = partNumber;
        PartAlternate = partAlternate;
        RefDes = refDes;
    }

    public string PartNumber { get; set; }
    public string PartAlternate { get; set; }
    public string RefDes { get; set; }
}
