/*
 * Keeps a list of DC net records and saves it to, or loads it from, an XML file through
 * DataContractSerializer, with the array wrapped in a settings object. Each record holds a name, a
 * connection count, a nominal voltage and two flags. IdentifiedNets filters the current list by
 * the identified flag each time it is read, so it follows any later replacement of TotalNets.
 * Loading replaces the whole list only when the file exists and deserializes; saving overwrites
 * the file in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace PDNAnalyzer
{
    [DataContract]
    public class DCNetData
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Connections { get; set; }
        [DataMember]
        public double NominalVoltage { get; set; }
        
        [DataMember]
        public bool IsRejected { get; set; }
        [DataMember]
        public bool IsIdentified { get; set; }
    };

    [DataContract]
    class DCNetSettingsData
    {
        [DataMember]
        public DCNetData[] DCNets { get; set; }
    }

    class DCNetManager
    {
        public IList<DCNetData> TotalNets { get; set; }
        public RT_Workspace.IProject Project { get; private set; }

        public DCNetManager(RT_Workspace.IProject project)
        {
            this.Project = project;
            TotalNets = new List<DCNetData>();
        }

        public IEnumerable<DCNetData> IdentifiedNets => TotalNets.Where(x => x.IsIdentified);

        public void LoadFromFile(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
                return;

            using (var fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                DataContractSerializer ser = new DataContractSerializer(typeof(DCNetSettingsData));
                DCNetSettingsData dcNetSettingsData;
                try
                {
                    dcNetSettingsData = (DCNetSettingsData)ser.ReadObject(fs);
                }
                catch (Exception)
                {
                    // Any deserialization error surfaces as a plain Exception that names the file,
                    // and TotalNets keeps its previous contents.
                    throw new Exception($"Can not load file: {fileName}");
                }
                TotalNets = dcNetSettingsData.DCNets.ToList();
            }
        }
        public void SaveToFile(string fileName)
        {


            using (var fs = new System.IO.FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
            {
                DataContractSerializer ser = new DataContractSerializer(typeof(DCNetSettingsData));
                DCNetSettingsData dcNetSettingsData = new DCNetSettingsData();
                dcNetSettingsData.DCNets = TotalNets.ToArray();
                ser.WriteObject(fs, dcNetSettingsData);
                // OpenOrCreate does not truncate, so the stream is cut at the written end;
                // otherwise a shorter save would leave the tail bytes of an older, longer file and
                // break the XML.
                fs.SetLength(fs.Position);
            }
        }
    }
}
