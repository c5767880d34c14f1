/*
 * Reads summary entries for the components in a schematic library file, and with the derived class
 * can also read each component's parameters. ReadAllComponentInfo clears the list, returns with it
 * empty when the file is missing, and then chooses a version 4 binary reader or a version 5 reader
 * from the file kind; other kinds leave the list empty. Each reader adds one entry per component,
 * using its library reference or first alias as the name, and one more entry per alias that copies
 * the component's fields. The version 4 reader reads a component table first and then seeks to
 * each entry's offset for the description and part count. The full-info subclass replaces the
 * version 5 reader: it imports every "Data" stream record by record and also fills the Parameters
 * and ParametersVisibility strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.ImportExport.Types;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Serialization;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport
{
    // SchDataImporterComponentFullInfo (50) ------------------------
    public class SchDataImporterComponentFullInfo : SchDataImporterComponentInfo, ILibCompFullInfoReader
    {
        #region Fields
        /// <summary>
        /// Set only after the full version 5 import finishes without throwing; it stays false after
        /// a version 4 read, after a missing file, or before any read.
        /// </summary>
        private bool isSupportFullLoad;
        #endregion

        #region Imports
        public SchDataImporterComponentFullInfo(string libraryFilePath, int multiPartNamingMethod) : base(libraryFilePath, multiPartNamingMethod)
        {
        }

        public IComponentFullInfo GetState_ComponentFullInfo(int argI)
        {
            // Returns null for an index out of range, and also for an entry that is not a
            // full-info entry, such as one produced by the version 4 reader.
            return GetState_ComponentInfo(argI) as IComponentFullInfo;
        }

        public bool IsSupportFullLoad()
        {
            return isSupportFullLoad;
        }

        public void ReadAllComponentFullInfo()
        {
            ReadAllComponentInfo();
        }

        protected override void ImportAllComponentInfoV50(List<SchDataComponentInfo> componentInfoList)
        {
            // One component and one parameter object are reused for every record; the import
            // overwrites their fields each time, so their values are copied out right after each
            // import.
            SchDataComponent component = new SchDataComponent((ISch_BasicContainer)null, TObjectId.eSchComponent);
            SchDataParameter param = new SchDataParameter(null, TObjectId.eParameter);

            FileFormatV5 format = new FileFormatV5(false);

            using (SchDataSerializerParam serializer = new SchDataSerializerParam(GetState_FileName(), 0))
            {
                // Each stream named "Data" holds one component; when there are none, no entries
                // are added but full load is still marked supported.
                if (serializer.FindFirstStream("Data"))
                {
                    try
                    {
                        do
                        {
                            byte instructionValue = 0;
                            // ImportLibRecord
                            // Component(1)
                            serializer.Import_Instruction(ref instructionValue, "RECORD");

                            format.ImportFromFile(serializer, component);

                            SchDataComponentFullInfo componentFullInfo = new SchDataComponentFullInfo(MultiPartNamingMethod);
                            componentInfoList.Add(componentFullInfo);
                            // The component's own entry uses its library reference as both
                            // component name and alias name.
                            componentFullInfo.ComponentName = component.GetLibReference();
                            componentFullInfo.PartCount = component.GetPartCount();
                            componentFullInfo.Description = component.GetComponentDescription();
                            componentFullInfo.AliasName = component.GetLibReference();

                            // --------------
                            // Params
                            StringBuilder builder = new StringBuilder();
                            StringBuilder builder2 = new StringBuilder();
                            // Records after the component are read until an instruction of 0 ends
                            // the list; only instruction 41 is imported as a parameter.
                            serializer.Import_Instruction(ref instructionValue, "RECORD");
                            while (instructionValue != 0)
                            {
                                if (instructionValue == 41)
                                {
                                    format.ImportFromFile(serializer, param);
                                    // Parameters
                                    builder.Append(param.GetName());
                                    builder.Append('=');
                                    builder.Append(param.GetText());
                                    builder.Append('\r');

                                    // ParametersVisibility
                                    builder2.Append(param.GetName());
                                    builder2.Append('=');
                                    builder2.Append(!param.GetIsHidden());
                                    builder2.Append('\r');
                                }
                                serializer.Import_Instruction(ref instructionValue, "RECORD");
                            }

                            if (builder.Length > 0)
                            {
                                // Removes the trailing separator that the loop leaves after the
                                // last pair; an empty builder is left as it is.
                                builder.Length--; // remove last char
                            }

                            if (builder2.Length > 0)
                            {
                                builder2.Length--; // remove last char
                            }

                            componentFullInfo.Parameters = builder.ToString();
                            componentFullInfo.ParametersVisibility = builder2.ToString();

                            // --------------
                            // Alias
                            ISchDataAliasList aliasList = component.GetAliasList();
                            int impAliasCount = aliasList.GetCount();
                            // Each alias adds one more entry with the same fields and the alias as
                            // its name, so a component with two aliases produces three entries.
                            for (int index = 0; index < impAliasCount; index++)
                            {
                                SchDataComponentFullInfo info = new SchDataComponentFullInfo(MultiPartNamingMethod);
                                componentInfoList.Add(info);
                                info.PartCount = componentFullInfo.PartCount;
                                info.ComponentName = componentFullInfo.ComponentName;
                                info.Description = componentFullInfo.Description;
                                info.AliasName = aliasList.GetValue(index);
                                info.Parameters = componentFullInfo.Parameters;
                                info.ParametersVisibility = componentFullInfo.ParametersVisibility;
                            }
                        }
                        while (serializer.FindNextStream());
                    }
                    finally
                    {
                        // Closes the stream search and the stream even if a record fails to
                        // import.
                        serializer.FindCloseStream();
                        serializer.EndStream();
                    }
                }
            }

            // Reached only when no exception escapes, so the flag reports a completed full read.
            isSupportFullLoad = true;
        }
        #endregion
    }

    // SchDataImporterComponentInfo (50) ------------------------
    public class SchDataImporterComponentInfo : ILibCompInfoReader
    {
        #region Fields
        /// <summary>
        /// Filled by ReadAllComponentInfo in file order: each component's entry is followed
        /// directly by one entry per alias.
        /// </summary>
        private readonly List<SchDataComponentInfo> componentInfoList;
        private readonly string libraryFilePath;
        private readonly int multiPartNamingMethod;
        #endregion

        #region Props
        protected int MultiPartNamingMethod { get { return multiPartNamingMethod; } }
        #endregion

        #region Imports
        public SchDataImporterComponentInfo(string libraryFilePath, int multiPartNamingMethod)
        {
            this.libraryFilePath = libraryFilePath;
            this.multiPartNamingMethod = multiPartNamingMethod;
            componentInfoList = new List<SchDataComponentInfo>();
        }

        public IComponentInfo GetState_ComponentInfo(int argI)
        {
            // Negative or too-large indexes return null instead of throwing.
            if (argI < 0 || argI >= componentInfoList.Count)
            {
                return null;
            }
            return componentInfoList[argI];
        }

        public string GetState_FileName()
        {
            return libraryFilePath;
        }

        public IntPtr I_ObjectAddress()
        {
            throw new NotImplementedException(GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        public int NumComponentInfos()
        {
            return componentInfoList.Count;
        }

        public void ReadAllComponentInfo()
        {
            // Clearing first means each read replaces earlier results, and a missing file leaves
            // the list empty.
            componentInfoList.Clear();
            if (!System.IO.File.Exists(libraryFilePath))
            {
                return;
            }

            switch (FileFormatUtils.GetFileKindFromFileName(libraryFilePath))
            {
                case TFileKind.eFileKind_SchLib_V4:
                    ImportAllComponentInfoV40(componentInfoList);
                    break;
                case TFileKind.eFileKind_SchLib_V5:
                    ImportAllComponentInfoV50(componentInfoList);
                    break;
            }
            return;
        }

        protected virtual void ImportAllComponentInfoV50(List<SchDataComponentInfo> componentInfoList)
        {
            using (SchDataSerializerParam serializer = new SchDataSerializerParam(libraryFilePath, 0))
            {
                #region info
                // All component data comes from the "FileHeader" stream, whose fields are named
                // per component by index.
                serializer.StartStream(string.Empty, "FileHeader");
                byte instructionValue = 0;
                serializer.Import_Instruction(ref instructionValue, "RECORD");

                int initCount = 0;
                serializer.Import_LongInt(ref initCount, "CompCount");
                for (int i = 0; i < initCount; i++)
                {
                    SchDataComponentInfo info = new SchDataComponentInfo(multiPartNamingMethod);
                    componentInfoList.Add(info);
                    // The index is appended to each field name; for component 2 the fields are
                    // "LibRef2", "PartCount2", "CompDescr2" and "AliasCount2", and its second
                    // alias is "Comp2Alias1".
                    string appendix = i.ToString();
                    string libRef = string.Empty;
                    serializer.Import_DynamicString(ref libRef, "LibRef" + appendix);
                    info.ComponentName = libRef;
                    // The first entry of a component uses its library reference as the alias name
                    // too.
                    info.AliasName = libRef;

                    int itemCount = 0;
                    serializer.Import_ShortInt(ref itemCount, "PartCount" + appendix);
                    info.PartCount = itemCount;

                    string description = string.Empty;
                    serializer.Import_DynamicString(ref description, "CompDescr" + appendix);
                    info.Description = description;

                    int aliasCount = 0;
                    serializer.Import_ShortInt(ref aliasCount, "AliasCount" + appendix);
                    // Alias entries copy part count, name and description and take only the alias
                    // name from the file.
                    for (int ii = 0; ii < aliasCount; ii++)
                    {
                        SchDataComponentInfo componentInfo = new SchDataComponentInfo(multiPartNamingMethod);
                        componentInfoList.Add(componentInfo);
                        componentInfo.PartCount = info.PartCount;
                        componentInfo.ComponentName = info.ComponentName;
                        componentInfo.Description = info.Description;

                        string aliasValue = string.Empty;
                        serializer.Import_DynamicString(ref aliasValue, "Comp" + appendix + "Alias" + ii);
                        componentInfo.AliasName = aliasValue;
                    }
                }

                serializer.EndStream();
                #endregion
            }
        }

        private void ImportAllComponentInfoV40(List<SchDataComponentInfo> componentInfoList)
        {
            using (SchDataSerializerBinary serializer = new SchDataSerializerBinary(libraryFilePath, 0))
            {
                string header = string.Empty;
                serializer.Import_String(ref header, "HEADER");
                // A header that differs from the expected text, compared without case, ends the
                // read with no entries added.
                if (!string.Equals(header, "Cylelor for Windows - Schematic Library Editor Binary File Version 1.2 - 2.0", StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                // The fields below are read only to move the stream position forward to the
                // component table; their values are discarded.
                string emptyValue = string.Empty;
                int weightValue = 0;
                serializer.Import_LongInt(ref weightValue, "Weight");
                serializer.Import_DynamicString(ref emptyValue, "Organisation");
                serializer.Import_DynamicString(ref emptyValue, "Address1");
                serializer.Import_DynamicString(ref emptyValue, "Address2");
                serializer.Import_DynamicString(ref emptyValue, "Address3");
                serializer.Import_DynamicString(ref emptyValue, "Address4");
                serializer.Import_DynamicString(ref emptyValue, "Title");
                serializer.Import_DynamicString(ref emptyValue, "DocNum");
                serializer.Import_DynamicString(ref emptyValue, "Revision");

                serializer.Import_ShortInt(ref weightValue, "SheetNum");
                serializer.Import_ShortInt(ref weightValue, "SheetCount");

                // The font table sits between the sheet fields and the component table, so it has
                // to be consumed before the component count.
                SchDataImporterExporterUtils.ImportFontTableV40(serializer);

                int componentCount = 0;
                serializer.Import_ShortInt(ref componentCount, "ComponentCount");
                for (int i = 0; i < componentCount; i++)
                {
                    string name = string.Empty;
                    int FilePosition = 0;
                    serializer.Import_LongInt(ref FilePosition, "FilePosition");
                    int AliasCount = 0;
                    serializer.Import_ShortInt(ref AliasCount, "AliasCount");
                    // Aliases are numbered from 1 in the field names; the first alias is the
                    // component name for every entry of that component, and a component with an
                    // alias count of 0 adds no entries.
                    for (int j = 1; j <= AliasCount; j++)
                    {
                        string componentName = string.Empty;
                        serializer.Import_String(ref componentName, "Alias" + j.ToString());
                        if (j == 1)
                        {
                            name = componentName;
                        }

                        SchDataComponentInfo componentInfo = new SchDataComponentInfo(multiPartNamingMethod);
                        componentInfoList.Add(componentInfo);
                        // Every alias entry of a component stores the same file position, so the
                        // second pass reads that component's record once for each of its entries.
                        componentInfo.Offset = FilePosition;
                        componentInfo.ComponentName = name;
                        componentInfo.AliasName = componentName;
                    }
                }
                // Second pass: seeks to each entry's stored offset to read fields that are not in
                // the table; entries added here are in table order.
                for (int i = 0; i < componentInfoList.Count; i++)
                {
                    SchDataComponentInfo componentInfo = componentInfoList[i];
                    serializer.Seek(componentInfo.Offset);
                    serializer.Import_String(ref emptyValue, "LibraryPath");

                    string description = string.Empty;
                    serializer.Import_String(ref description, "ComponentDescription");
                    componentInfo.Description = description;

                    // Four footprint fields and eight library fields are read and discarded to
                    // reach the designator and part count.
                    for (int ii = 0; ii < 4; ii++)
                    {
                        serializer.Import_String(ref emptyValue, "Footprint" + ii.ToString());
                    }
                    for (int iii = 0; iii < 8; iii++)
                    {
                        serializer.Import_String(ref emptyValue, "LibraryField" + iii.ToString());
                    }
                    serializer.Import_String(ref emptyValue, "Designator");
                    serializer.Import_String(ref emptyValue, "SheetPartFileName");

                    int itemCount = 0;
                    serializer.Import_ShortInt(ref itemCount, "PartCount");
                    // One is added to the stored part count; a stored value of 1 gives a PartCount
                    // of 2.
                    componentInfo.PartCount = itemCount + 1;

                }
            }
        }

        #endregion
    }
}
