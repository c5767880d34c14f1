/*
 * A schematic sheet that shows an electronics system design document and keeps the superscript
 * labels of its functional connection lines in step with the interfaces in the project's design
 * document. UpdateDisplayForLogicalSheet drives the refresh. It finds the design document through
 * the project reference service. It writes each matching interface name onto the lines that
 * interface references and clears the label on every other line. It then resizes and repaints the
 * sheet. Editing also depends on a system feature flag, and coordinate conversions are forwarded
 * to the typed data object.
 */
using Melnotro.Dxp.Interfaces.Classes;
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Commands;
using Melnotro.Sch.DataModel.Config.Defaults;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Configurations;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.FileIO;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.DataModel.SelectionFilter;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using EDP.SRL;
using RT_PreferencesInterfaces;
using RT_ProductFeatureInterfaces;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_TidInterfaces;
using RT_Workspace;
using Rt_Schematic;
using SCHApplication;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using TPIntegration;

namespace Melnotro.Sch.DataModel.EngineObjects.ElectronicsSystemDesign
{
    public class SchElectronicsSystemDesignDocument : SchSheet, ISch_ElectronicsSystemDesignDocument, ISchElectronicsSystemDesignDocument, ISchCoordinatesConverter
    {
        /// <summary>
        /// Typed view of the base data object; the cast yields null when the base holds an object
        /// of another type.
        /// </summary>
        private SchDataElectronicsSystemDesignDocument DataObject => base.DataObject as SchDataElectronicsSystemDesignDocument;

        private SchElectronicsSystemDesignDocument(SchDataElectronicsSystemDesignDocument dataObject) : base(dataObject)
        {

        }

        /// <summary>
        /// The constructor is private, so this is the only way to get an instance, and Init always
        /// runs right after construction; CreateInstance also routes through here.
        /// </summary>
        public static SchElectronicsSystemDesignDocument Create(SchDataElectronicsSystemDesignDocument dataObject)
        {
            var instance = new SchElectronicsSystemDesignDocument(dataObject);
            instance.Init();
            return instance;
        }

        protected override ISch_SelectionFilter CreateSelectionFilter()
        {
            return new ElectronicsSystemDesignDocumentSelectionFilter();
        }

        public override TObjectId GetState_ObjectId() => TObjectId.eElectronicsSystemDesignDocument;

        protected override SchBasicContainer CreateInstance(object dataObject) => Create(dataObject as SchDataElectronicsSystemDesignDocument);

        /// <summary>
        /// Labels are updated before the size is recomputed, and the repaint comes last so it shows
        /// both changes.
        /// </summary>
        public override void UpdateDisplayForLogicalSheet()
        {
            UpdateSuperScriptString_InterfacesNames();
            SetState_xSizeySize();
            GraphicallyInvalidate();
        }

        private void UpdateSuperScriptString_InterfacesNames()
        {
            // Resolves the project that holds this document, then that project's design document;
            // with no design document the method returns and leaves every existing superscript as
            // it is.
            var esdDocumentPath = GetState_DocumentName();
            var projectReference = IoCProvider.Resolve<IProjectReference>();
            string esdProjectPath = projectReference.FindProject(esdDocumentPath);
            IElectronicsSystemDesignDocument esdDocument = projectReference.GetElectronicsSystemDesignDocument(esdProjectPath);

            if (esdDocument == null)
            {
                return;
            }

            var esdInterfaces = ListUtils.GetObjects(esdDocument.DM_InterfacesCount(), esdDocument.DM_Interface);

            // Case-insensitive set of every element id named by an interface of this sheet; the
            // second pass uses it to find lines that no interface claims.
            HashSet<string> interfacesElementsGuids = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach(var esdInterface in esdInterfaces)
            {
                // The interface's schematic handle decodes into a document id and a '#'-separated
                // list of element unique ids.
                SchDataUtils.DecodeHandle(esdInterface.DM_SchHandle(), out var esdInterfaceDocument, out var interfaceElements);

                // Interfaces that point at another document are skipped; the id comparison ignores
                // case.
                if (!GetState_UniqueId().EqualsIgnoreCase(esdInterfaceDocument))
                {
                    continue;
                }

                var interfaceDesignator = esdInterface.DM_Name();
                var elementGuidsCollection = interfaceElements.Split('#');

                foreach (var element in elementGuidsCollection)
                {
                    // An id counts only if it resolves to an object owned by a functional
                    // connection line; unknown ids and other owners change nothing but are still
                    // recorded below.
                    var schElement = DataObject?.GetObjectByUniqueId(element)?.GetOwner() as SchFunctionalConnectionLine;
                    if (schElement != null)
                    {
                        schElement.GetState_Designator().SetState_SuperscriptString(interfaceDesignator);
                        schElement.GraphicallyInvalidate();
                    }

                    interfacesElementsGuids.Add(element);
                }
            }

            // Add returns true only for ids not yet in the set, so only lines no interface
            // referenced get cleared. Example: interfaces cover lines A and B, so line C gets an
            // empty superscript.
            var esdInterfaceLines = SchIterator.GetObjects<SchFunctionalConnectionLine>(DataObject);
            foreach (var esdInterfaceLine in esdInterfaceLines)
            {
                if (interfacesElementsGuids.Add(esdInterfaceLine.GetState_UniqueId()))
                {
                    esdInterfaceLine.GetState_Designator().SetState_SuperscriptString(string.Empty);
                    esdInterfaceLine.GraphicallyInvalidate();
                }
            }
        }

        protected bool IsElectronicsSystemDesignViewOnly()
        {
            var systemFeatures = IoCProvider.Resolve<ISystemFeatures>();
            return systemFeatures.ElectronicsSystemDesignViewOnly();
        }

        /// <summary>
        /// Editable only when the base sheet allows it and the view-only feature is off.
        /// </summary>
        public override bool GetState_IsEditable()
        {
            return base.GetState_IsEditable() && !IsElectronicsSystemDesignViewOnly();
        }

        /// <summary>
        /// The four converters map between int internal coordinates and double original coordinates
        /// by delegating to the data object.
        /// </summary>
        public double ConvertXCoordinateToOriginal(int intXCoord)
        {
            return DataObject.ConvertXCoordinateToOriginal(intXCoord);
        }

        public double ConvertYCoordinateToOriginal(int intYCoord)
        {
            return DataObject.ConvertYCoordinateToOriginal(intYCoord);
        }

        public int ConvertXCoordinateToInternal(double origXCoord)
        {
            return DataObject.ConvertXCoordinateToInternal(origXCoord);
        }

        public int ConvertYCoordinateToInternal(double origYCoord)
        {
            return DataObject.ConvertYCoordinateToInternal(origYCoord);
        }
    }
}
