/*
 * Command-line entry point that loads a parts database file and writes it out as XML through
 * PartXmlWriter.
 */
using System;
using System.IO;

namespace PdbExtractor
{
    class Program
    {
        // returns 1 for failure, 0 for success
        public static int Main(string[] args)
        {
            // Exactly two arguments are required, and nothing is read otherwise.
            if (args.Length != 2)
            {
                Console.WriteLine(@"Please enter a input and output file arguments.");
                Console.WriteLine(@"Usage: PdbExtractor input.pdb output_file.xml ");
                return 1;
            }
            var inputPdbFilePath = args[0];
            var outputXmlFilePath = args[1];
            // Only FileNotFoundException is caught and turned into exit code 1; any other
            // exception escapes Main.
            try
            {
                PartsDb partsDb = new PartsDb();
                partsDb.ReadFromFile(inputPdbFilePath);
                PartXmlWriter xmlWriter = PartXmlWriter.CreateInstance(partsDb);
                xmlWriter.WriteToXml(outputXmlFilePath);
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
            return 0;
        }
    }
}
