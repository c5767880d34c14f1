/*
 * Writes the group records of a binary group-object file as hex text. Translate first skips a
 * counted list of Int32 values, then reads group records until it has read max + 1 of them or the
 * stream ends. Each record's 64-bit code is written with its hex digits reversed.
 */
namespace Melnotro.Importer.Expedition.Ces;

public static class GroupObjReader
{
    public class TGroupObjReader : Melnotro.Importers.Common.Utils.DisposableObject
    {
        private BinaryReader fReader;
        private TextWriter fOutput;

        public TGroupObjReader(string fileName, TextWriter output)
        {
            fReader = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read));
            fOutput = output;
        }

        protected override void Dispose(bool disposing)
        {
            fReader.Dispose();
        }
        
        /// <summary>
        /// The translating of the GROUP_OBJ_DATA file will be done here.
        /// </summary>
        public void Translate()
        {
            string RotStr(string str)
            {
                string result = "";
                for (int i = str.Length; i >= 1; i--) {
                    result = result + Char.ToString(str[i - 1]);
                }
                return result;
            }
            
            int i;
            int Value = 0, valueCount;
            string hexText;
            long Code = 0;
            int engineersCount = 0;
            int groupSize = 0;
            
            // The values in this list are read only to skip them; nothing from it is written.
            valueCount = fReader.ReadInt32();
            i = 0;
            for (; i < valueCount; i++) {
                Value = fReader.ReadInt32();
                hexText = Value.ToString("x8");
            }
            
            Value = fReader.ReadInt32();
            int max = Value;
            i = 0;
            // The bound is inclusive, so a stored 2 reads up to three records.
            for (; i <= max; i++)
            {
                Code = fReader.ReadInt64();
                hexText = Code.ToString("x16");
                engineersCount = fReader.ReadInt32();
                groupSize = fReader.ReadInt32();
                fOutput.WriteLine(RotStr( hexText ));
                fOutput.WriteLine(engineersCount.ToString("x8"));
                fOutput.WriteLine(groupSize.ToString("x8"));
                // The groupSize word counts as the first of engineersCount trailing Int32 values.
                // Example: engineersCount 3 reads two more, making the record 8 + 4 + 4 * 3 = 24
                // bytes.
                if (engineersCount > 1)
                {
                    for (int l = 1, to = engineersCount; l < to; l = l + 1) {
                        groupSize = fReader.ReadInt32();
                    }
                }
                if (fReader.BaseStream.Position >= fReader.BaseStream.Length) {
                    break;
                }
            }
        }
    }
}
