/*
 * Imports a single component from a version 5 serializer into a given component object, filling
 * the base warehouses that the base class processes. The base read reads the "FileHeader" stream,
 * applies a non-empty unique ID to the component, and imports each record either into that
 * component (code 1) or into a new object made from the record's code. The additional read uses
 * the optional "Additional" stream and attaches each object to the additional or base list. Both
 * reads convert objects through UpdateObjectAfterImport, and both add null placeholders for
 * records they cannot use, so list positions keep matching record positions. Base processing then
 * validates each imported component.
 */
using System;
using System.Linq;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Serialization;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport
{
    // SchDataImporterComponentV5 ------------------------
    public class SchDataImporterComponentV5 : SchDataImporterBaseV5
    {
        #region Fields
        /// <summary>
        /// Receives the records with code 1, and is added to the additional list for code 42; it
        /// gets no owner list from the base read.
        /// </summary>
        private readonly ISchDataComponent component;
        #endregion

        #region Imports
        public SchDataImporterComponentV5(ISchDataComponent component, ISchDataSerializer serializer)
            : base(null, "FakeFileName", serializer, null)
        {
            this.component = component;
        }
        #endregion

        #region Reads

        protected override void ReadBaseWarehouse()
        {
            Serializer.StartStream(string.Empty, "FileHeader");

            byte fileHeaderRecord = 0;
            Serializer.Import_Instruction(ref fileHeaderRecord, "RECORD");

            string header = string.Empty;
            Serializer.Import_String(ref header, "HEADER");

            int weightValue = 0;
            Serializer.Import_LongInt(ref weightValue, "Weight");
            int minorVersion = 0;
            // The minor version is read only to reach the unique ID field that follows it.
            Serializer.Import_LongInt(ref minorVersion, "MinorVersion");
            string uniqueId = string.Empty;
            Serializer.Import_String(ref uniqueId, "UniqueID");

            // An empty unique ID leaves the component's ID unchanged; the ID is applied only when
            // the component implements IUniqueIdOwner.
            if (!string.IsNullOrEmpty(uniqueId))
            {
                if (component is IUniqueIdOwner target)
                {
                    target.UpdateUniqueId(uniqueId);
                }
            }

            for (int i = 0; i < weightValue; i++)
            {
                int instructionEA = 0;
                //ImportBase
                Serializer.Import_Instruction(ref fileHeaderRecord, "RECORD");
                // Instruction 254 means the real object code is stored as an extended value after
                // it; any other instruction is the code itself.
                if (fileHeaderRecord == 254)
                {
                    Serializer.Import_InstructionEx(ref instructionEA, "RECORDEX");
                }
                else
                {
                    instructionEA = fileHeaderRecord;
                }
                // Code 1 imports into the supplied component; other codes go through the factory,
                // which may return null.
                ISchDataObject obj = instructionEA != 1
                    ? FileFormatUtils.CreateObjectByBinaryCode(instructionEA, SchDataUtils.GetUnitSystem(Document))
                    : component;
                if (obj != null)
                {
                    FileFormat.ImportFromFile(Serializer, obj);

                    if (obj.GetIgnoreOnLoad())
                    {
                        // Objects marked ignore-on-load and null objects add a null entry, so
                        // index i in BaseWarehouse still matches the i-th record.
                        BaseWarehouse.Add(null);
                    }
                    else
                    {
                        obj = UpdateObjectAfterImport(obj);
                        BaseWarehouse.Add(obj);

                        // Every object except the supplied component gets BaseWarehouse as its
                        // owner.
                        if (obj != component)
                        {
                            obj.UpdateOwner(BaseWarehouse);
                        }
                    }
                }
                else
                {
                    BaseWarehouse.Add(null);
                }
            }

            Serializer.EndStream();
        }

        protected override void ReadAdditionalWareHouse()
        {
            try
            {
                // A missing "Additional" stream makes StartStream throw; the pass then ends the
                // stream and adds nothing.
                Serializer.StartStream(string.Empty, "Additional");
            }
            catch
            {
                // if no storage then return
                Serializer.EndStream();
                return;
            }

            byte fileHeaderRecord = 0;
            Serializer.Import_Instruction(ref fileHeaderRecord, "RECORD");
            {
                string header = string.Empty;
                Serializer.Import_String(ref header, "HEADER");
            }
            int weightValue = 0;
            Serializer.Import_LongInt(ref weightValue, "Weight");

            for (int i = 0; i < weightValue; i++)
            {
                int instructionEA = 0;
                //ImportBase
                Serializer.Import_Instruction(ref fileHeaderRecord, "RECORD");
                if (fileHeaderRecord == 254)
                {
                    Serializer.Import_InstructionEx(ref instructionEA, "RECORDEX");
                }
                else
                {
                    instructionEA = fileHeaderRecord;
                }
                // Code 42 adds the supplied component to the list without reading a record body.
                if (instructionEA != 42)
                {
                    ISchDataObject obj = FileFormatUtils.CreateObjectByBinaryCode(instructionEA, SchDataUtils.GetUnitSystem(Document));
                    if (obj != null)
                    {
                        FileFormat.ImportFromFile(Serializer, obj);

                        if (obj.GetIgnoreOnLoad())
                        {
                            AdditionalWarehouse.Add(null);
                        }
                        else
                        {
                            obj = UpdateObjectAfterImport(obj);

                            // The object's flag decides which list owns it; the base processing of
                            // the additional list later moves only objects owned by BaseWarehouse.
                            ISchDataObjectList list = obj.GetOwnerIndexForSaveAdditionalList() ? AdditionalWarehouse : BaseWarehouse;
                            obj.UpdateOwner(list);

                            // An object that gets no owner container from UpdateOwner is replaced
                            // by a null entry.
                            if (obj.GetOwnerContainer() == null)
                            {
                                // error we can't add object to additional list and this obj will be ignore
                                AdditionalWarehouse.Add(null);
                            }
                            else
                            {
                                AdditionalWarehouse.Add(obj);
                            }
                        }
                    }
                    else
                    {
                        AdditionalWarehouse.Add(null);
                    }
                }
                else
                {
                    AdditionalWarehouse.Add(component);
                }
            }

            Serializer.EndStream();
        }

        private ISchDataObject UpdateObjectAfterImport(ISchDataObject obj) // Fill MultiComponenst and ImageParameters
        {
            if (obj is SchDataComponent comp)
            {
                // A component with a part count above 2 is replaced by a SchDataMultiComponent
                // built from it; with 3 parts it is wrapped, with 2 it is returned unchanged.
                if (comp.GetPartCount() > 2)
                {
                    return new SchDataMultiComponent(comp);
                }
            }
            else if (obj is SchDataParameter para)
            {
                // A parameter marked as an image parameter is replaced by an image parameter built
                // from it; all other objects pass through unchanged.
                if (para.GetIsImageParameter())
                {
                    return ImportExportUtils.CreateImageParameterFromParameter(para);
                }
            }

            return obj;
        }

        protected override void ProcessImportedBaseWarehouse()
        {
            int list0_Count = BaseWarehouse.Count();
            for (int i = 0; i < list0_Count; i++)
            {
                ISchDataObject tragetObject = BaseWarehouse.Get(i);
                // Null placeholders and non-component objects are skipped.
                if (tragetObject != null && tragetObject.GetObjectID() == TObjectId.eSchComponent)
                {
                    if (tragetObject is ISchDataComponent target)
                    {
                        target.ValidateImplementationsCurrentState();

                        // Primitive accessibility is updated only when the serializer's GetIsBOC
                        // returns false; validation runs in both cases.
                        if (!Serializer.GetIsBOC())
                        {
                            target.UpdatePrimitivesAccessibility();
                        }
                    }
                }
            }
        }
        #endregion

        #region Updates
        protected override TFileFormatVersion GetVersion()
        {
            return TFileFormatVersion.FFV_V5;
        }
        #endregion
    }
}
