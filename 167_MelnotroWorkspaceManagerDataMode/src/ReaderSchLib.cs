/*
 * Reads a schematic library document and adds one Part to that document for each schematic
 * component it contains. Run checks that the schematic server and the document's data model exist,
 * then wraps loading and reading in a BeginRead/EndRead pair. ReadLibrary walks the library's
 * components and passes each to ProcessComponent. ProcessComponent fills a Part from the
 * component's comment text, parameters, implementations, aliases and pins, runs the Part's pin
 * checks, and registers it with the document.
 */
using System;

using Melnotro.Dxp.Interfaces.External;
using Melnotro.Edp.Interfaces.External;
using Melnotro.Edp.Interfaces.External.Rt_Schematic.Generic;
using Melnotro.Edp.Interfaces.External.Rt_Schematic.Rt_Schematic;
using Melnotro.WorkspaceManager.Core;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{


    /// <summary>
    /// Reader of schematic library documents
    /// </summary>
    internal class ReaderSCHLIB : AbstractObject
    {


        /// <summary>
        /// Constructor
        /// </summary>
        public ReaderSCHLIB(DocumentSCHLIB aDocument) : base(null)
        {
            // The reader is tagged with the schematic library document kind; the base is
            // constructed with null.
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentSCHLIB;
            document = aDocument;
        }

        /// <summary>
        /// Читает документ схемной библиотеки
        /// </summary>
        public void Run()
        {
            if (SCH.GlobalVars.SchServer == null) return;
            if (document.DataModel == null) return;
            // EndRead in the finally block pairs with this call, so it still runs after the early
            // returns below or an exception.
            document.DataModel.BeginRead();
            try
            {
                // If the document cannot be loaded, nothing is read, but EndRead still runs.
                if (!document.SmartLoad())
                    return;

                object o;
                ISch_Lib aSchLib = null;
                // The library interface comes only from the data model for this document's ID; any
                // other object type leaves aSchLib null and triggers the error.
                if (document.DataModel.SupportsDocumentInterface(document.DocumentID, out o)) aSchLib = o as ISch_Lib;
                if (aSchLib == null)
                {
                    DXP.Utils.ShowError("Schematic Library not loaded:" + document.FileName, "");
                    return;
                }

                // The compiler status display is updated when multi-threaded compilation is off,
                // or when this code is already on the main thread.
                if (!EDP.GlobalVars.ProductFeatures.GetWSMFeatures().GetMultiThreadedCompilation() || DXP.Utils.IsMainThread)
                    BasicUtils.TheWorkspace.DialogManager.CompilerStatus().ShowDocument(document.FileName);

                ReadLibrary(aSchLib);

            }
            finally
            {
                document.DataModel.EndRead();
            }
        }

        void ReadLibrary(ISch_Lib schLib)
        {
            var iterator = schLib.SchLibIterator_Create();
            try
            {
                // The filter limits the iterator to component objects, so each cast below sees
                // only components.
                var objectSet = new TObjectSet(new TObjectId[] { TObjectId.eSchComponent });
                iterator.AddFilter_ObjectSet(ref objectSet);
                ISch_Component component = (ISch_Component)iterator.FirstSchObject();
                while (component != null)
                {
                    ProcessComponent(component.GetState_LibReference(), component, false);
                    component = (ISch_Component)iterator.NextSchObject();
                }
            }
            finally
            {
                // The iterator is destroyed in finally, so it is released even if processing a
                // component throws.
                schLib.SchIterator_Destroy(ref iterator);
            }
        }


        /// <summary>
        /// Обрабатывает схемный компонент
        /// </summary>
        /// <param name="aComponentName"> Имя компонента </param>
        /// <param name="aComponent"> Компонент </param>
        /// <param name="aIncludeHiddenPins"> Включать скрытые выводы </param>
        private void ProcessComponent(String aComponentName, ISch_Component aComponent, Boolean aIncludeHiddenPins)
        {
            Part part = new Part(document);
            // Alias parameters are numbered from 1: with two aliases, index 0 and 1 give "Alias1"
            // and "Alias2".
            void AddAlias(int index, string name)
            {
                part.AddParameter($"Alias{index + 1}", name, RT_Workspace.TParameterKind.eParameterKind_String);
            }
            void ProcessPin(ISch_Pin aSchPin)
            {
                // Only objects whose ID is ePin become pins; anything else in the pin list is
                // skipped.
                if (aSchPin.GetState_ObjectId() == TObjectId.ePin)
                {
                    var p = CreateSpatialPinFromPin(aSchPin);
                    if (p != null)
                    {
                        p.Part = part;
                        // Each pin gets the PartId of the sub-part it belongs to in the symbol.
                        p.PartId = aSchPin.GetState_OwnerPartId();
                        p.DisplayMode = aSchPin.GetState_OwnerPartDisplayMode();
                        p.CreateSCHEntity(aSchPin, true);
                        part.AllPins.Add(p);
                        // A second iterator, filtered to parameter objects, copies each parameter
                        // owned by this pin onto the new Pin.
                        ISch_Iterator j = aSchPin.SchIterator_Create();
                        var parameterSet = new TObjectSet(new TObjectId[] { TObjectId.eParameter });
                        j.AddFilter_ObjectSet(ref parameterSet);
                        ISch_Parameter parameter = j.FirstSchObject() as ISch_Parameter;
                        while (parameter != null)
                        {
                            p.AddParameter(parameter);
                            parameter = j.NextSchObject() as ISch_Parameter;
                        }
                        aSchPin.SchIterator_Destroy(ref j);
                    }
                }
            }

            // Заполняем поля
            part.LogicalDesignator = aComponentName;
            part.DesignItemID = aComponentName;
            part.SymbolReference = aComponentName;

            SetFieldsFromComponent(part, aComponent);

            for (int i = 0, n = aComponent.GetState_AliasCount(); i < n; i++) AddAlias(i, aComponent.GetState_AliasAt(i));

            RT_InterfaceListAdapter.IInterfaceListAdapter pins;
            pins = EDP.RtSchUtils.GetState_AllPins(aComponent);
            for (int i = 0, n = pins.GetCount(); i < n; i++)
            {
                if (pins.Get(i) is ISch_Pin pin)
                {
                    ProcessPin(pin);
                }
            }
            pins = null;

            // These calls run only after every pin of the component has been added to AllPins.
            part.SetStateCurrentPinArray();
            part.CheckCommonPins();
            part.CheckPinIntegrity();

            part.MaxPartCount = aComponent.GetState_PartCountNoPart0();

            part.Description = aComponent.GetState_ComponentDescription();
            part.ComponentKind = aComponent.GetState_ComponentKind();
            part.CreateSCHEntity(aComponent, true);

            // Virtual parameters are added after every other field is set, and the Part is added
            // to the document last.
            part.AddVirtualParameters(true);
            document.AddPart(part);
        }

        private Pin CreateSpatialPinFromPin(ISch_Pin aSchPin)
        {
            Pin spatialPin = null;
            // A null schematic pin yields null, which ProcessPin checks before using the result.
            if (aSchPin != null)
            {
                spatialPin = new Pin(document);
                if (spatialPin != null)
                {
                    // ID and PinNumber both take the pin designator; PinName takes the pin's name.
                    spatialPin.ID = aSchPin.GetState_Designator();
                    spatialPin.PinName = aSchPin.GetState_Name();
                    spatialPin.PinNumber = aSchPin.GetState_Designator();
                    spatialPin.PinPackageLength = aSchPin.GetState_PinPackageLength();
                    spatialPin.Electric = aSchPin.GetState_Electrical();
                    spatialPin.Location = aSchPin.GetState_Location();
                    spatialPin.IsHidden = aSchPin.GetState_IsHidden();
                    spatialPin.HiddenNetName = aSchPin.GetState_HiddenNetName();
                    spatialPin.PropagationDelay = aSchPin.GetState_PropagationDelay();
                }
            }
            return spatialPin;
        }

        private void SetFieldsFromComponent(Part aPart, ISch_Component aComponent)
        {

            // The part type is the text of the component's comment object.
            aPart.PartType = aComponent.GetState_SchComment().GetState_Text();
            // The component is cast to ISch_BasicContainer to fetch its parameters; each item that
            // is an ISch_Parameter is copied onto the Part.
            RT_InterfaceListAdapter.IInterfaceListAdapter parameters = EDP.RtSchUtils.GetState_AllParameters((ISch_BasicContainer)aComponent);
            for (int i = 0, n = parameters.GetCount(); i < n; i++)
            {
                if (parameters.Get(i) is ISch_Parameter parameter)
                {
                    aPart.AddParameter(parameter);
                }
            }
            parameters = null;
            // Each implementation of the component is copied onto the Part, skipping items that
            // are not ISch_Implementation.
            RT_InterfaceListAdapter.IInterfaceListAdapter implementations = EDP.RtSchUtils.GetState_AllImplementations(aComponent);
            for (int i = 0, n = implementations.GetCount(); i < n; i++)
            {
                if (implementations.Get(i) is ISch_Implementation impl)
                {
                    aPart.AddImplementationFrom(impl);
                }
            }
            implementations = null;
            aPart.DisplayMode = aComponent.GetState_DisplayMode();
        }


        /// <summary>
        /// Set once in the constructor; every Part and Pin is created against this document, and
        /// each finished Part is added to it.
        /// </summary>
        private DocumentSCHLIB document;
    }

}
