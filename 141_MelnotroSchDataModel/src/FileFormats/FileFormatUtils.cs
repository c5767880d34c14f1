/*
 * Works out which schematic or harness file format a path holds by reading its contents, maps a
 * detected kind to a serializer type and format version, and builds default data objects from the
 * numeric object codes used in binary files. Each probe reads one of these: the first text line
 * (ascii formats), the raw leading bytes (binary V4 sheets), a HEADER string read through
 * SchDataSerializerBinary (binary V4 libraries), or a FileHeader stream inside a structured
 * storage file (binary V5 and harness formats). GetFileKindFromFileName runs the probes in a fixed
 * order and returns the first match, as a TFileKind that
 * GetSerializerTypeAndFileFormatVersionFromFileKind accepts. Probes turn read and parse failures
 * into a plain "no match". The only shared state is constant header text and a long-path flag read
 * once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Common;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects._Utils;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Serialization;
using DXP;
using Rt_Schematic;
using RT_ProductFeatureInterfaces;
using RT_SchDataModel;
using TFileKind = Rt_Schematic.TFileKind;
using TFileFormatVersion = RT_SchDataModel.TFileFormatVersion;

namespace Melnotro.Sch.DataModel.FileFormats
{
    public static class FileFormatUtils
    {
        /// <summary>
        /// Exact header texts. The binary probes compare them whole, case-insensitively, with the
        /// HEADER field of the FileHeader stream. The two ascii harness texts are instead searched
        /// for inside the file's first line.
        /// </summary>
        private const string CylelorLibraryV50Header = "Cylelor for Windows - Schematic Library Editor Binary File Version 5.0";
        private const string CylelorBinaryFileV50Header = "Cylelor for Windows - Schematic Capture Binary File Version 5.0";
        private const string CylelorBinaryHarnessLibraryFileV10Header = "Melnotro Designer - Harness Library Binary File Version 1.0";
        private const string CylelorBinaryHarnessWiringDiagramFileV10Header = "Melnotro Designer - Harness Wiring Diagram Binary File Version 1.0";
        private const string CylelorAsciiHarnessWiringDiagramFileV10Header = "Melnotro Designer - Harness Wiring Diagram Ascii File Version 1.0";
        private const string CylelorBinaryHarnessLayoutDrawingFileV10Header = "Melnotro Designer - Harness Layout Drawing Binary File Version 1.0";
        private const string CylelorAsciiHarnessLayoutDrawingFileV10Header = "Melnotro Designer - Harness Layout Drawing Ascii File Version 1.0";

        /// <summary>
        /// Leading bytes that IsStructuredStorageFile compares with the file's first bytes when it
        /// cannot use the ole32 call.
        /// </summary>
        private static readonly byte[] StructuredStorageSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        /// <summary>
        /// Static readonly, so ISystemFeatures is resolved once, when the class is first used.
        /// Every later call to IsStructuredStorageFile uses that one answer.
        /// </summary>
        private static readonly bool IsLongPathsSupported = IoCProvider.Resolve<ISystemFeatures>()
            .LongPathsSupport();

        /// <summary>
        /// Win32 StgIsStorageFile returns an HRESULT. Only a zero result is treated as "is a
        /// storage file" below.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ole32.dll")]
        private static extern int StgIsStorageFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string pwcsName);

        private static bool IsStructuredStorageFile(string filePath)
        {
            // Without long-path support the check goes through ole32. With it, the file's first
            // bytes are compared in managed code instead.
            if (!IsLongPathsSupported)
            {
                return StgIsStorageFile(filePath) == 0; //S_OK
            }

            return CheckSignature(filePath, StructuredStorageSignature);
        }

        /// <summary>
        /// True only when the file opens and its first signature.Length bytes equal signature byte
        /// for byte. Example: a 5-byte file checked against the 8-byte signature reads 5 bytes, so
        /// the count test fails and the result is false.
        /// </summary>
        private static bool CheckSignature(string filePath, byte[] signature)
        {
            try
            {
                // Opening with ReadWrite and Delete sharing lets the probe read a file that
                // another handle holds open for writing or deleting.
                using (var s = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    var count = signature.Length;
                    var data = new byte[count];
                    if (s.Read(data, 0, count) != count)
                    {
                        return false;
                    }
                    return data.SequenceEqual(signature);
                }
            }
            catch
            {
                // A missing file, a denied access or any other exception counts as "no signature
                // match" rather than an error.
                return false;
            }
        }

        /// <summary>
        /// Opens the file with the binary serializer and reads its HEADER string. It then needs
        /// both "Binary" and "Library" plus either "1.2" or "2.0", all matched case-insensitively
        /// anywhere in the text. Any exception while opening or reading means the file is not this
        /// kind.
        /// </summary>
        private static bool IsCylelorBinarySchematicLibraryFileV40(string filePath)
        {
            string header = string.Empty;
            try
            {
                using (var sch = new SchDataSerializerBinary(filePath, 0))
                {
                    sch.Import_String(ref header, "HEADER");
                }
            }
            catch
            {
                return false;
            }
            // A null HEADER is replaced with an empty string, which then fails the word checks
            // instead of throwing inside LineContainsWords.
            header = header ?? string.Empty;
            return LineContainsWords(header, new[] { "Binary", "Library" },
                new[] { "1.2", "2.0" });
        }

        /// <summary>
        /// Reads up to the first 255 bytes as ASCII text and looks for "Binary" and "Schematic"
        /// plus "1.2" or "2.0" anywhere in them. No line parsing is done, so the words may be
        /// spread over several lines of that prefix.
        /// </summary>
        private static bool IsCylelorBinarySchematicFileV40(string fileName)
        {
            string header;
            using (var fs = FileHelper.FileAccessSafe(() => new FileStream(fileName, FileMode.Open, FileAccess.Read), true))
            {
                // The null case is handled here so that a file that could not be opened returns
                // false instead of throwing.
                if (fs == null)
                {
                    return false;
                }
                // Caps the read at 255 bytes, or less for shorter files. Example: a 100-byte file
                // gives a 100-byte buffer.
                var headersize = (int)Math.Min(255, fs.Length);
                var buffer = new byte[headersize];
                headersize = fs.Read(buffer, 0, headersize);
                // An empty file yields no header text and is rejected at once.
                if (headersize == 0)
                {
                    return false;
                }
                header = System.Text.Encoding.ASCII.GetString(buffer);
            }
            return LineContainsWords(header, new[] { "Binary", "Schematic" }, new[] { "1.2", "2.0" });
        }

        /// <summary>
        /// Returns the HEADER text from the FileHeader stream of a structured storage file, or null
        /// if the file is not one or the stream cannot be read. The binary V5 sheet, V5 library and
        /// harness probes all call this one method. minorVersion starts at 0 and is only changed
        /// once the MinorVersion field has been read.
        /// </summary>
        private static string GetCylelorBinarySchematicFileV50Header(string filePath, out int minorVersion)
        {
            minorVersion = 0;

            try
            {
                // Checking for structured storage first keeps plain or ascii files from being
                // opened with the parameter serializer.
                if(!IsStructuredStorageFile(filePath))
                {
                    return null;
                }

                using (var schDS = new SchDataSerializerParam(filePath, 0))
                {
                    schDS.StartStream(string.Empty, "FileHeader");
                    byte streamRecordType = 0;
                    // The record type is read and thrown away. Only the HEADER and MinorVersion
                    // fields are used.
                    schDS.Import_Instruction(ref streamRecordType, "RECORD");
                    string header = string.Empty;
                    schDS.Import_String(ref header, "HEADER");
                    schDS.Import_LongInt(ref minorVersion, "MinorVersion");
                    return header;
                }
            }
            catch
            {
                // ignored
            }
            // Reached only through the catch, so any failure while reading the stream gives a null
            // header.
            return null;
        }

        private static bool IsCylelorBinarySchematicLibraryFileV50(string fileName, out int minorVersion)
        {
            // Whole-string comparison that ignores case. A null header from the reader never
            // equals the constant, so it gives false.
            return string.Equals(GetCylelorBinarySchematicFileV50Header(fileName, out minorVersion),
                CylelorLibraryV50Header, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsCylelorBinarySchematicFileV50(string fileName, out int minorVersion)
        {
            return string.Equals(GetCylelorBinarySchematicFileV50Header(fileName, out minorVersion), CylelorBinaryFileV50Header,
                StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsCylelorBinaryHarnessLibraryFileV10(string fileName, out int minorVersion)
        {
            return string.Equals(GetCylelorBinarySchematicFileV50Header(fileName, out minorVersion), CylelorBinaryHarnessLibraryFileV10Header,
                StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Decided by the file extension helper alone. The contents are not read, and minorVersion
        /// is always 0.
        /// </summary>
        private static bool IsMelnotroJsonElectronicsSystemDesignDocumentFileV10(string fileName, out int minorVersion)
        {
            minorVersion = 0;
            return FileExtensionsHelper.IsElectronicsSystemDesignDocument(fileName);
        }

        /// <summary>
        /// Returns the first line of the file when it ends in CR LF within the first 200
        /// characters, and an empty string otherwise. An unopened file leaves sr null, so count
        /// becomes 0 and the line check below gives an empty string.
        /// </summary>
        private static string ReadCylelorAsciiSchematicFileHeader(string fileName)
        {
            var count = 200;
            var chs = new char[count];
            using (var sr = FileHelper.FileAccessSafe(() => File.OpenText(fileName), true))
            {
                count = sr?.Read(chs, 0, count) ?? 0;
            }
            // The LF must sit inside the characters actually read. Example: with count 50 and CR
            // at index 49, index >= count - 1 holds, so the line is rejected and chs[50] is never
            // read.
            var index = Array.IndexOf(chs, '\r');
            if (index < 0 || index >= count - 1 || chs[index+1] != '\n')
            {
                return string.Empty;
            }
            // The returned line stops before the CR, so it never contains the line break.
            return new string(chs, 0, index);
        }

        /// <summary>
        /// Both tests are case-insensitive substring searches. A null list means "no condition". An
        /// empty all list always passes, while an empty any list never does. Example: the line
        /// "Ascii Schematic 2.0" with all = {Ascii, Schematic} and any = {1.2, 2.0} gives true. The
        /// callers here never pass a null line.
        /// </summary>
        private static bool LineContainsWords(string line, IEnumerable<string> all, IEnumerable<string> any)
        {
            return (all == null || all.All(w => line.IndexOf(w, StringComparison.OrdinalIgnoreCase) != -1)) &&
                   (any == null || any.Any(w => line.IndexOf(w, StringComparison.OrdinalIgnoreCase) != -1));
        }

        /// <summary>
        /// Same word rule as the binary V4 check, but with "Ascii" in place of "Binary", applied to
        /// the first text line only.
        /// </summary>
        private static bool IsCylelorAsciiSchematicFileV40(string fileName)
        {
            return LineContainsWords(ReadCylelorAsciiSchematicFileHeader(fileName), new[] { "Ascii", "Schematic" },
                new[] { "1.2", "2.0" });
        }

        /// <summary>
        /// Needs "Ascii", "Schematic" and "5.0" in the first line. The minor version is only parsed
        /// from the MinorVersion parameter of that line when the header matches.
        /// </summary>
        private static bool IsCylelorAsciiSchematicFileV50(string fileName, out int minorVersion)
        {
            minorVersion = 0;
            var header = ReadCylelorAsciiSchematicFileHeader(fileName);
            var result = LineContainsWords(header, new[] { "Ascii", "Schematic", "5.0" }, null);

            if (result)
            {
                // If the parameter is missing or not a whole number, TryParse leaves minorVersion
                // at 0.
                int.TryParse(Melnotro.Edp.Classes.StringParameters.ParameterUtils.GetParamValueString(header, "MinorVersion"), out minorVersion);
            }

            return result;
        }

        /// <summary>
        /// Turns a serializer type and format version into a display string for the format.
        /// Example: eSerializeAsciiArray with either version gives the ascii string. Any pair not
        /// listed, such as Power or Fast with FFV_V5, or any other version value, throws
        /// ApplicationException.
        /// </summary>
        public static string GetDataFormatByParameters(TSerializerType serializerType, TFileFormatVersion version)
        {
            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    switch (serializerType)
                    {
                        case TSerializerType.Native:
                        case TSerializerType.Power:
                            return "Advanced Schematic binary v4.0 (*.sch)";
                        case TSerializerType.eSerializeAsciiArray:
                        case TSerializerType.Fast:
                            return "Advanced Schematic ascii(*.asc)";
                        case TSerializerType.eSerializeParamJSON:
                            return "Advanced Schematic json(*.json)";
                        default:
                            throw new ApplicationException(string.Format("Serializer type {0} is not supported", serializerType));
                    }

                case TFileFormatVersion.FFV_V5:
                    switch (serializerType)
                    {
                        case TSerializerType.eSerializeBinary:
                        case TSerializerType.Native:
                            return "Advanced Schematic binary v5.0 (*.sch)";
                        case TSerializerType.eSerializeAsciiArray:
                            return "Advanced Schematic ascii(*.asc)";
                        case TSerializerType.eSerializeParamJSON:
                            return "Advanced Schematic json(*.json)";
                        default:
                            throw new ApplicationException(string.Format("Serializer type {0} is not supported", serializerType));
                    }

                default:
                    throw new ApplicationException(string.Format("File format version {0} is not supported", version));
            }
        }

        /// <summary>
        /// Returns null for a code with no mapping, and then skips SetDefault. A caller must
        /// therefore handle a null result.
        /// </summary>
        public static ISchDataObject CreateObjectByBinaryCode(int code, TUnitSystem unitSystem)
        {
            var dataObject = CreateObjectByBinaryCodeInternal(code);
            dataObject?.SetDefault(unitSystem);
            return dataObject;
        }

        /// <summary>
        /// Maps a binary object code to a new object with no container. Some codes share a type: 1
        /// and 42 both give SchDataComponent with eSchComponent, and 16 and 221 both give a sheet
        /// entry. 15 and 220 both give SchDataSheetSymbol, but with different object ids. The casts
        /// on null choose the constructor overload that takes ISch_BasicContainer.
        /// </summary>
        private static ISchDataObject CreateObjectByBinaryCodeInternal(int code)
        {
            switch (code)
            {
                case 39:
                    return new SchDataTemplate(null, TObjectId.eTemplate);
                case 14:
                    return new SchDataRectangle(null, TObjectId.eRectangle);
                case 13:
                    return new SchDataLine(null, TObjectId.eLine);
                case 37:
                    return new SchDataBusEntry(null, TObjectId.eBusEntry);
                case 12:
                    return new SchDataArc(null, TObjectId.eArc);
                case 11:
                    return new SchDataEllipticalArc(null, TObjectId.eEllipticalArc);
                case 10:
                    return new SchDataRoundRectangle(null, TObjectId.eRoundRectangle);
                case 30:
                    return new SchDataImage(null, TObjectId.eImage);
                case 9:
                    return new SchDataPie(null, TObjectId.ePie);
                case 28:
                    return new SchDataTextFrame(null, TObjectId.eTextFrame);
                case 209:
                    return new SchDataNote(null, TObjectId.eNote);
                case 240:
                    return new SchDataRichTextDocument(null, TObjectId.eRichTextDocument);
                case 211:
                    return new SchDataCompileMask(null, TObjectId.eCompileMask);
                case 210:
                    return new SchDataProbe(null, TObjectId.eProbe);
                case 8:
                    return new SchDataEllipse(null, TObjectId.eEllipse);
                case 29:
                    return new SchDataJunction(null, TObjectId.eJunction);
                case 7:
                    return new SchDataPolygon(null, TObjectId.ePolygon);
                case 6:
                    return new SchDataPolyline(null, TObjectId.ePolyline);
                case 27:
                    return new SchDataWire(null, TObjectId.eWire);
                case 26:
                    return new SchDataBus(null, TObjectId.eBus);
                case 4:
                    return new SchDataLabel((ISch_BasicContainer)null, TObjectId.eLabel);
                case 226:
                    return new SchDataHyperlink(null, TObjectId.eHyperlink);
                case 32:
                    return new SchDataSheetName(null, TObjectId.eSheetName);
                case 33:
                    return new SchDataSheetFileName(null, TObjectId.eSheetFileName);
                case 25:
                    return new SchDataNetLabel(null, TObjectId.eNetLabel);
                case 3:
                    return new SchDataSymbol(null, TObjectId.eImportedSymbol);
                case 22:
                    return new SchDataNoERC(null, TObjectId.eNoERC);
                case 23:
                    return new SchDataErrorMarker(null, TObjectId.eErrorMarker);
                case 2:
                    return new SchDataPin(null, TObjectId.ePin);
                case 43:
                    return new SchDataParameterSet(null, TObjectId.eParameterSet);
                case 18:
                    return new SchDataPort((ISch_BasicContainer)null, TObjectId.ePort);
                case 17:
                    return new SchDataPower((ISch_BasicContainer)null, TObjectId.ePowerObject);
                case 16:
                    return new SchDataSheetEntry((ISch_BasicContainer)null, TObjectId.eSheetEntry);
                case 15:
                    return new SchDataSheetSymbol(null, TObjectId.eSheetSymbol);
                case 1:
                    return new SchDataComponent((ISch_BasicContainer)null, TObjectId.eSchComponent);
                case 42:
                    return new SchDataComponent((ISch_BasicContainer)null, TObjectId.eSchComponent);
                case 41:
                    return new SchDataParameter(null, TObjectId.eParameter);
                case 34:
                    return new SchDataDesignator(null, TObjectId.eDesignator);
                case 44:
                    return new SchDataImplementationList(null, TObjectId.eImplementationsList);
                case 45:
                    return new SchDataImplementation(null, TObjectId.eImplementation);
                case 46:
                    return new SchDataImplementationMap(null, TObjectId.eImplementationMap);
                case 47:
                    return new SchDataMapDefiner(null, TObjectId.eMapDefiner);
                case 48:
                    return new SchDataParameterList(null, TObjectId.eParameterList);
                case 215:
                    return new SchDataHarnessConnector(null, TObjectId.eHarnessConnector);
                case 217:
                    return new SchDataHarnessConnectorType(null, TObjectId.eHarnessConnectorType);
                case 216:
                    return new SchDataHarnessEntry(null, TObjectId.eHarnessEntry);
                case 218:
                    return new SchDataSignalHarness(null, TObjectId.eSignalHarness);
                case 220:
                    return new SchDataSheetSymbol(null, TObjectId.eDeviceSheetSymbol);
                case 221:
                    return new SchDataSheetEntry((ISch_BasicContainer)null, TObjectId.eSheetEntry);
                case 222:
                    return new SchDataSheetName(null, TObjectId.eSheetName);
                case 223:
                    return new SchDataSheetFileName(null, TObjectId.eSheetFileName);
                case 225:
                    return new SchDataBlanket(null, TObjectId.eBlanket);
                case 241:
                    return new SchDataRTFLink(null, TObjectId.eRTFLink);
                case 5:
                    return new SchDataBezier(null, TObjectId.eBezier);
                case 106:
                    return new Objects.Harness.SchDataHarnessComponent(null, TObjectId.eHarnessComponent);
                case 107:
                    return new SchDataHarnessWire(null, TObjectId.eHarnessWire);
                case 108:
                    return new SchDataHarnessSplice(null, TObjectId.eHarnessSplice);
                case 109:
                    return new SchDataHarnessLayoutLabel(null, TObjectId.eHarnessLayoutLabel);
                case 110:
                    return new SchDataHarnessLayoutConnectionPoint(null, TObjectId.eHarnessLayoutConnectionPoint);
                case 111:
                    return new SchDataHarnessBundle(null, TObjectId.eHarnessBundle);
                case 112:
                    return new SchDataHarnessLogicalSignal(null, TObjectId.eHarnessLogicalSignal);
                case 113:
                    return new SchDataHarnessPin(null, TObjectId.eHarnessPin);
                case 114:
                    return new SchDataHarnessWireLabel(null, TObjectId.eHarnessWireLabel);
                case 115:
                    return new SchDataHarnessWireData(null, TObjectId.eHarnessWireData);
                case 116:
                    return new SchDataHarnessSpliceData(null, TObjectId.eHarnessSpliceData);
                case 117:
                    return new SchDataHarnessShield(null, TObjectId.eHarnessShield);
                case 118:
                    return new SchDataHarnessTwist(null, TObjectId.eHarnessTwist);
                case 119:
                    return new SchDataHarnessNoConnect(null, TObjectId.eHarnessNoConnect);
                case 120:
                    return new SchDataHarnessNoConnectData(null, TObjectId.eHarnessNoConnectData);
                case 121:
                    return new SchDataHarnessShieldData(null, TObjectId.eHarnessShieldData);
                case 122:
                    return new SchDataHarnessTwistData(null, TObjectId.eHarnessTwistData);
                case 123:
                    return new SchDataHarnessCable(null, TObjectId.eHarnessCable);
                case 124:
                    return new SchDataHarnessCableData(null, TObjectId.eHarnessCableData);
                case 125:
                    return new SchDataHarnessAssociatedParts((ISch_BasicContainer)null, TObjectId.eHarnessAssociatedParts);
                case 126:
                    return new SchDataLineView(null, TObjectId.eLineView);
                case 128:
                    return new SchDataHarnessLayoutCovering(null, TObjectId.eHarnessCovering);
                case 129:
                    return new SchDataObjectDefinition((ISch_BasicContainer)null, TObjectId.eObjectDefinition);
                case 130:
                    return new SchDataHarnessWireBreak(null, TObjectId.eHarnessWireBreak);
                case 131:
                    return new SchDataAssociatedObjects((ISch_BasicContainer)null, TObjectId.eAssociatedObjects);
                
                // Codes 132 to 135 ask ISystemFeatures on every call. When electronics system
                // design is not available they give null, just like an unknown code.
                case 132:
                    if (!IoCProvider.Resolve<ISystemFeatures>().ElectronicsSystemDesignAvailable())
                    {
                        return null;
                    }
                    return new SchDataElectronicsSystemDesignDocument(null, TObjectId.eElectronicsSystemDesignDocument);
                case 133:
                    if (!IoCProvider.Resolve<ISystemFeatures>().ElectronicsSystemDesignAvailable())
                    {
                        return null;
                    }
                    return new SchDataFunctionalBlock(null, TObjectId.eFunctionalBlock);
                case 134:
                    if (!IoCProvider.Resolve<ISystemFeatures>().ElectronicsSystemDesignAvailable())
                    {
                        return null;
                    }
                    return new SchDataFunctionalConnectionLine(null, TObjectId.eFunctionalConnectionLine);
                case 135:
                    if (!IoCProvider.Resolve<ISystemFeatures>().ElectronicsSystemDesignAvailable())
                    {
                        return null;
                    }
                    return new SchDataFunctionalTextFrame(null, TObjectId.eFunctionalTextFrame);
                case 136:
                    return new SchDataSchematicBlock(null, TObjectId.eSchematicBlock);
                case 137:
                    return new SchDataReuseSheetSymbol(null, TObjectId.eReuseSheetSymbol);
                case 138:
                    return new SchDataReuseBlockImplementationInfo((ISch_BasicContainer)null, TObjectId.eReuseBlockImplementationInfo);
                // final object id is 138, if some default id will be changed - update all ids above!
            }
            // Reached for every code not listed above, so unknown codes give null rather than an
            // exception.
            return null;
        }

        /// <summary>
        /// The serializer and format version a file of the kind GetFileKindFromFileName tells is
        /// read with: ascii or binary sheets and libraries of version 4 or 5, the system design
        /// document in JSON. False for a kind no sheet is read from.
        /// </summary>
        public static bool GetSerializerTypeAndFileFormatVersionFromFileKind(TFileKind fileKind, out TSerializerType serializerType, out TFileFormatVersion version)
        {
            switch (fileKind)
            {
                // Ascii documents, of either version, use the ascii array serializer.
                case TFileKind.SchDoc_5:
                    (serializerType, version) = (TSerializerType.eSerializeAsciiArray, TFileFormatVersion.FFV_V5);
                    return true;
                case TFileKind.SchDoc_4:
                    (serializerType, version) = (TSerializerType.eSerializeAsciiArray, TFileFormatVersion.FFV_V4);
                    return true;
                // Binary V5 sheets and libraries use eSerializeBinary, while the V4 ones below use
                // Native.
                case TFileKind.Sch_5:
                case TFileKind.SchLib_5:
                    (serializerType, version) = (TSerializerType.eSerializeBinary, TFileFormatVersion.FFV_V5);
                    return true;
                case TFileKind.Sch_4:
                case TFileKind.SchLib_4:
                    (serializerType, version) = (TSerializerType.Native, TFileFormatVersion.FFV_V4);
                    return true;
                // The JSON system design document is paired with FFV_V5.
                case TFileKind.ElectronicsSystemDesignDocument_Json_1:
                    (serializerType, version) = (TSerializerType.eSerializeParamJSON, TFileFormatVersion.FFV_V5);
                    return true;
                // Kinds such as HarnessConnectorLibrary and eUnknownFile end up here. Both out
                // values are set to their defaults and the method returns false.
                default:
                    (serializerType, version) = (default, default);
                    return false;
            }
        }

        public static TFileKind GetFileKindFromFileName(string fileName)
        {
            // The minor version found while probing is thrown away by this public overload.
            int _;
            return GetFileKindFromFileName(fileName, out _);
        }

        /// <summary>
        /// Runs the probes in a fixed order and returns the first match, so the order decides the
        /// result when more than one probe would accept a file. minorVersion holds whatever the
        /// last probe run wrote to it, which is not always the probe that matched.
        /// </summary>
        private static TFileKind GetFileKindFromFileName(string fileName, out int minorVersion)
        {
            // A missing file gives eUnknownFile with minor version 0, and no probe runs.
            if (!DXP.Utils.FileExists(fileName))
            {
                minorVersion = 0;
                return TFileKind.eUnknownFile;
            }

            // The ascii V5 probe runs before the ascii V4 one. Its keyword set includes "5.0",
            // which the V4 set does not check for.
            if (IsCylelorAsciiSchematicFileV50(fileName, out minorVersion))
            {
                return TFileKind.SchDoc_5;
            }

            if (IsCylelorAsciiSchematicFileV40(fileName))
            {
                return TFileKind.SchDoc_4;
            }

            if (IsCylelorBinarySchematicFileV50(fileName, out minorVersion))
            {
                return TFileKind.Sch_5;
            }

            if (IsCylelorBinarySchematicLibraryFileV40(fileName))
            {
                return TFileKind.SchLib_4;
            }

            if (IsCylelorBinarySchematicLibraryFileV50(fileName, out minorVersion))
            {
                return TFileKind.SchLib_5;
            }

            if (IsCylelorBinarySchematicFileV40(fileName))
            {
                return TFileKind.Sch_4;
            }
            
            // Harness connector libraries are only tried after every schematic kind has failed to
            // match.
            if (IsCylelorBinaryHarnessLibraryFileV10(fileName, out minorVersion))
            {
                return TFileKind.HarnessConnectorLibrary;
            }
            
            // This last check uses only the file extension, so it runs after every content-based
            // probe.
            if (IsMelnotroJsonElectronicsSystemDesignDocumentFileV10(fileName, out minorVersion))
            {
                return TFileKind.ElectronicsSystemDesignDocument_Json_1;
            }

			return TFileKind.eUnknownFile;
        }
        
        /// <summary>
        /// True if any encoding probe matches. The JSON probe always reports false.
        /// </summary>
        /// <summary>
        /// The serializer and format version a harness document's file is read with, from its
        /// header: a binary or an ascii wiring diagram or layout drawing (both V5). False for a
        /// file of neither kind.
        /// </summary>
        public static bool GetHarnessSerializerFromFileName(string fileName, out TFileFormatVersion fileVersion, out TSerializerType serializerType)
        {
            // The file version is always reported as FFV_V5. The serializer type starts as binary
            // and is switched to ascii only if both binary probes fail.
            fileVersion = TFileFormatVersion.FFV_V5;
            serializerType = TSerializerType.eSerializeBinary;
            if (IsHarnessWiringDiagramBinaryHeaderV1(fileName, out _) || IsHarnessLayoutDrawingBinaryHeaderV1(fileName, out _))
            {
                return true;
            }

            // When the method returns false, serializerType is still left as eSerializeAsciiArray.
            serializerType = TSerializerType.eSerializeAsciiArray;
            return IsHarnessWiringDiagramAsciiHeaderV1(fileName, out _) || IsHarnessLayoutDrawingAsciiHeaderV1(fileName, out _);
        }

        /// <summary>
        /// True if the binary or ascii wiring-diagram probe matches. The JSON probe it also calls
        /// always returns false.
        /// </summary>
        public static bool IsHarnessWiringDiagramDocument(string fileName)
        {
            int minorVersion;
            return 
                IsHarnessWiringDiagramBinaryHeaderV1(fileName, out minorVersion) ||
                IsHarnessWiringDiagramAsciiHeaderV1(fileName, out minorVersion) ||
                IsHarnessWiringDiagramJSONHeaderV1(fileName, out minorVersion);
        }
        
        /// <summary>
        /// Same structure as IsHarnessWiringDiagramDocument, but with the layout-drawing probes.
        /// </summary>
        public static bool IsHarnessLayoutDrawingDocument(string fileName)
        {
            int minorVersion;
            return 
                IsHarnessLayoutDrawingBinaryHeaderV1(fileName, out minorVersion) ||
                IsHarnessLayoutDrawingAsciiHeaderV1(fileName, out minorVersion) ||
                IsHarnessLayoutDrawingJSONHeaderV1(fileName, out minorVersion);
        }
        
        /// <summary>
        /// Needs a structured storage file whose FileHeader HEADER equals the binary wiring-diagram
        /// text, ignoring case.
        /// </summary>
        private static bool IsHarnessWiringDiagramBinaryHeaderV1(string fileName, out int minorVersion)
        {
            return string.Equals(GetCylelorBinarySchematicFileV50Header(fileName, out minorVersion), CylelorBinaryHarnessWiringDiagramFileV10Header,
                StringComparison.OrdinalIgnoreCase);
        }
        
        /// <summary>
        /// minorVersion is set to 1 whether or not the header matches.
        /// </summary>
        private static bool IsHarnessWiringDiagramAsciiHeaderV1(string fileName, out int minorVersion)
        {            
            var header = ReadCylelorAsciiSchematicFileHeader(fileName);
            minorVersion = 1;
            
            // The first line must contain the whole ascii wiring-diagram header text and also
            // "1.0". Example: a first line equal to that header text passes both, because the text
            // itself ends in "Version 1.0".
            return 
                LineContainsWords(header, new [] { CylelorAsciiHarnessWiringDiagramFileV10Header }, new[] { "1.0" });
        }
        
        /// <summary>
        /// Never matches, and leaves minorVersion at 0.
        /// </summary>
        private static bool IsHarnessWiringDiagramJSONHeaderV1(string fileName, out int minorVersion)
        {
            minorVersion = 0;
            return false;
        }
        
        /// <summary>
        /// Same as the wiring-diagram binary probe, but compared with the binary layout-drawing
        /// header text.
        /// </summary>
        private static bool IsHarnessLayoutDrawingBinaryHeaderV1(string fileName, out int minorVersion)
        {
            return string.Equals(GetCylelorBinarySchematicFileV50Header(fileName, out minorVersion), CylelorBinaryHarnessLayoutDrawingFileV10Header,
                StringComparison.OrdinalIgnoreCase);
        }
        
        /// <summary>
        /// Reads the first line the same way as the wiring-diagram ascii probe, and also sets
        /// minorVersion to 1 whether or not the header matches.
        /// </summary>
        private static bool IsHarnessLayoutDrawingAsciiHeaderV1(string fileName, out int minorVersion)
        {
            var header = ReadCylelorAsciiSchematicFileHeader(fileName);
            minorVersion = 1;
            
            // The first line must contain the whole ascii layout-drawing header text plus "1.0". A
            // file without CR LF in its first 200 characters gives an empty line and fails.
            return 
                LineContainsWords(header, new [] { CylelorAsciiHarnessLayoutDrawingFileV10Header }, new[] { "1.0" });
        }
        
        /// <summary>
        /// Never matches, and leaves minorVersion at 0.
        /// </summary>
        private static bool IsHarnessLayoutDrawingJSONHeaderV1(string fileName, out int minorVersion)
        {
            minorVersion = 0;
            return false;
        }
    }
}
