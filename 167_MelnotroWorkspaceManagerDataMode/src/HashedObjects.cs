/*
 * Builds trees of hashed objects that mirror PCB and schematic primitives, so content changes can
 * be found by comparing hashes. Each object keeps a hash of its own exported fields and a total
 * that also adds the totals of its contained objects. A total is computed by
 * UpdateObjectFieldHashCodes on each object first and then UpdateCalculatedHashCodes from the
 * root, which recurses bottom-up. The PCB and schematic subclasses export a primitive's
 * parameters, remove parameters that identify or select the object rather than describe it, and
 * hash what remains. The PCB subclass also keeps that string, and cross-probing walks up the owner
 * chain to open the enclosing library footprint.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Melnotro.DotNetSupport.Core;
    using Melnotro.Framework;
    using INIFileParser;

    using Melnotro.WorkspaceManager.Core;

    internal class HashedObject : Connective
    {
        /// <summary>
        /// Children added through DoAddContainedObject; each child's OwnerHashedObject points back
        /// at this object.
        /// </summary>
        protected List<HashedObject> fContainedObjects;
        /// <summary>
        /// Hash of this object's own fields alone, set by UpdateObjectFieldHashCodes; it stays 0
        /// until then.
        /// </summary>
        protected int fHashFieldsOnly;
        /// <summary>
        /// Sum of the children's Hash_Total values from the last UpdateCalculatedHashCodes call.
        /// </summary>
        protected int fHashContainedObjectsTotal;

        public int Hash_Total { get; protected set; }
        public rt_basic.TRect BoundingRectangle { get; protected set; }
        public string Description { get; protected set; }
        public string Identifier { get; protected set; }
        public int Kind { get; protected set; }
        public HashedObject OwnerHashedObject { get; protected set; }

        public HashedObject(Connective aDocument) : base(aDocument)
        {
            OwnerHashedObject = null;
            fContainedObjects = new List<HashedObject>();
            fHashFieldsOnly = 0;
            fHashContainedObjectsTotal = 0;
            Hash_Total = 0;
            Identifier = string.Empty;
            Description = string.Empty;
            BoundingRectangle = new rt_basic.TRect() { Left = 0, Top = 0, Right = 0, Bottom = 0 };
            Kind = 0;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter() { return new HashedObjectAdapter(this); }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new HashedObject(aDocument);
        }

        /// <summary>
        /// Sets the back link before adding, so owner-chain walks such as the one in DoCrossProbe
        /// can reach this object from the child.
        /// </summary>
        protected void DoAddContainedObject(HashedObject aHashedObject)
        {
            aHashedObject.OwnerHashedObject = this;
            fContainedObjects.Add(aHashedObject);
        }
        /// <summary>
        /// The field hash must be set before the total is recalculated, because the total adds
        /// fHashFieldsOnly to the children's totals.
        /// </summary>
        public void UpdateAllHashCodes(object aObject)
        {
            UpdateObjectFieldHashCodes(aObject);
            UpdateCalculatedHashCodes();
        }

        public void UpdateObjectFieldHashCodes(object aObject)
        {
            fHashFieldsOnly = GenerateHashCode(aObject);
        }

        /// <summary>
        /// The base returns 0, so an object that does not override this contributes only its
        /// children's totals.
        /// </summary>
        protected virtual int GenerateHashCode(object aObject)
        {
            return 0;
        }

        /// <summary>
        /// Recomputes every descendant's total before reading it, so one call on the root refreshes
        /// the whole tree. The children's field hashes are not regenerated here. Example: own field
        /// hash 10 and two leaf children with field hashes 3 and 4 gives 10 + 3 + 4 = 17.
        /// </summary>
        public void UpdateCalculatedHashCodes()
        {
            fHashContainedObjectsTotal = 0;
            for (int lCnt = 0, lCntLim = ContainedObjectCount; lCnt < lCntLim; lCnt++)
            {
                HashedObject lHashedObject = ContainedObject(lCnt);
                lHashedObject.UpdateCalculatedHashCodes();
                fHashContainedObjectsTotal += lHashedObject.Hash_Total;
            }
            Hash_Total = fHashFieldsOnly + fHashContainedObjectsTotal;
        }

        public int ContainedObjectCount
        {
            get
            {
                return fContainedObjects.Count;
            }
        }

        public HashedObject ContainedObject(int aIndex)
        {
            return fContainedObjects[aIndex];
        }

        public override string GetState_TreeDescriptorString()
        {
            return Description;
        }
    }

    internal class HashedPCBObject : HashedObject
    {
        /// <summary>
        /// Filled from fParameters only when FillObjectContentParameters is called; until then it
        /// is an empty list.
        /// </summary>
        private DXP.ParameterList fPCBObjectContent;
        /// <summary>
        /// Set as a side effect of GenerateHashCode, so it is unset until the hashes have been
        /// updated.
        /// </summary>
        private string fParameters;

        // Constructor
        public HashedPCBObject(Connective aDocument, RT_PCB.IPCB_Primitive aPCBObject) : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdHashedPCBObject;
            CreatePCBEntity(aPCBObject);
            Identifier = aPCBObject.GetState_Identifier();
            Description = aPCBObject.GetState_DescriptorString();
            Kind = (int)aPCBObject.GetState_ObjectID();
            // Selection state and bounding rectangle are taken from the primitive when the object
            // is built; later changes to the primitive are not reflected here.
            WasSelected = aPCBObject.GetState_Selected();
            Basic.TCoordRect lCoordRect = aPCBObject.BoundingRectangle();
            BoundingRectangle = new rt_basic.TRect() { Left = lCoordRect.Left, Top = lCoordRect.Top, Right = lCoordRect.Right, Bottom = lCoordRect.Bottom };
            fPCBObjectContent = new DXP.ParameterList();
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter() { return new HashedPCBObjectAdapter(this); }

        /// <summary>
        /// Unlike the schematic version, this computes the child's hashes at once, before linking
        /// it under this object. This object's own total still needs UpdateCalculatedHashCodes.
        /// </summary>
        public HashedPCBObject AddContainedObject(Connective aDocument, RT_PCB.IPCB_Primitive aPCBObject)
        {
            HashedPCBObject lHashedPCBObject = new HashedPCBObject(aDocument, aPCBObject);
            lHashedPCBObject.UpdateAllHashCodes(aPCBObject);
            DoAddContainedObject(lHashedPCBObject);
            return lHashedPCBObject;
        }

        /// <summary>
        /// Depends on fParameters, so call it only after the hashes have been generated; the
        /// parameter list then matches the string that was hashed.
        /// </summary>
        public void FillObjectContentParameters()
        {
            fPCBObjectContent.SetParameters(fParameters);
        }

        public int PCBParameterCount
        {
            get
            {
                return fPCBObjectContent.Count;
            }
        }

        public DXP.Parameter PCBParameter(int aIndex)
        {
            return fPCBObjectContent[aIndex];
        }

        protected override int GenerateHashCode(object aObject)
        {
			// Primitives that support the serialize interface export straight into a parameter
			// list. Other primitives export text with fast parameter mode enabled. Anything that
			// is not a primitive hashes an empty string.
			if(aObject is RT_PCB.IPCB_Primitive lIPCB_Primitive)
			{
				if(aObject is RT_PCB.IPCB_PrimitiveSerialize lIPCB_PrimitiveOXP)
				{
					EDP.ParameterList lParameterList = new EDP.ParameterList();
					lIPCB_PrimitiveOXP.ExportToParameters(lParameterList);
					
					// Selection, union membership and unique id are removed so that selecting or
					// regrouping an object does not change its hash.
					lParameterList.RemoveParameter("Selection");
					lParameterList.RemoveParameter("UnionIndex");
					lParameterList.RemoveParameter("UniqueID");
					
					fParameters = lParameterList.ToString();
				}
				else
				{
					StringBuilder lBuilder = new StringBuilder();
					
					PCB.GlobalVars.PCBServer.EnableFastParams();
					// The finally block switches fast parameter mode off again, even when the
					// export throws.
					try
					{
						lIPCB_Primitive.Export_ToParameters(lBuilder);
					}
					finally
					{
						PCB.GlobalVars.PCBServer.DisableFastParams();
					}
					
					DXP.ParameterList lParameterList = new DXP.ParameterList(lBuilder.ToString());
					
					lParameterList.RemoveParameter("Selection");
					lParameterList.RemoveParameter("UnionIndex");
					lParameterList.RemoveParameter("UniqueID");
					
					// This to ensure that changes in the state of an irrelevant polygon is not detected as a change since
					// the comparator ultimately only cares about changes in connectivity. Unfortunately we don't have an
					// easy way to figure out if a polygon is relevant, at least from the API we have exposed. Doing so would
					// require expanding the API to enable comparison between Net objects and polygons.
					if(lIPCB_Primitive.GetState_ObjectID() == RT_PCB.TObjectId.ePolyObject)
					{
						lParameterList.RemoveParameter("InvertedTTTextBorder");
					}
					
					fParameters = lParameterList.ToString();
				}
			}
			else
			{
				fParameters = string.Empty;
			}
			
			// The hash comes only from the filtered parameter string, so two primitives with
			// identical remaining parameters get the same field hash.
			return DXP.RtUtils.GetHashID_ForString(fParameters);
        }

        public override void DoCrossProbe()
        {
            // Expects this object to have an owner hashed object, because the document is read
            // through that owner. The data model is held for reading throughout the lookup and
            // released in the finally block.
            if (PCB.GlobalVars.PCBServer is null) return;
            SourceDocument lOwnerDocument = (SourceDocument)OwnerHashedObject.OwnerDocument;
            if (lOwnerDocument is null) return;
            if (lOwnerDocument.DataModel is null) return;
            lOwnerDocument.DataModel.BeginRead();
            try
            {
                // When this object is itself a library component, no footprint is opened and only
                // the base cross-probe runs.
                bool lIsLibComponent = !(PCBEntity is null) && lOwnerDocument.DataModel.SupportsInterface(PcbHandle(), out object lItf) && lItf is RT_PCB.IPCB_LibComponent;
                if (!lIsLibComponent)
                {
                    HashedObject lHashedObject = OwnerHashedObject;
                    // Walks up from the owner until it reaches an object whose PCB entity is a
                    // library component, or until the chain ends.
                    while (!((lHashedObject is null) || (!(lHashedObject.PCBEntity is null) && lOwnerDocument.DataModel.SupportsInterface(lHashedObject.PcbHandle(), out object lItf2) && lItf2 is RT_PCB.IPCB_LibComponent)))
                    {
                        lHashedObject = lHashedObject.OwnerHashedObject;
                    }
                    // Stays null when the walk ran off the top of the chain, and in that case
                    // nothing is opened.
                    RT_PCB.IPCB_LibComponent lIPCB_LibComponent = (!(lHashedObject is null) && lOwnerDocument.DataModel.SupportsInterface(lHashedObject.PcbHandle(), out object lItf3)) ? (lItf3 as RT_PCB.IPCB_LibComponent) : null;
                    if (!(lHashedObject is null) && !(lIPCB_LibComponent is null))
                    {
                        // Loads the desired footprint into the PCB editor.
                        ((SourceDocument)lHashedObject.OwnerDocument).LoadDocument();
                        RT_ClientServerInterface.IServerDocument lServerdocument = DXP.GlobalVars.Client.GetDocumentByPath(lHashedObject.GetState_OwnerDocumentFullPath());
                        DXP.GlobalVars.Client.ShowDocument(lServerdocument);
                        DXP.ParameterList lMessageParameters = new DXP.ParameterList();
                        lMessageParameters.AddOrReplaceParameter("FootPrint", lIPCB_LibComponent.GetState_Pattern());
                        var lInputMessage = lMessageParameters.ToString();
                        DXP.Utils.MessageRouterSendCommandToModule("PCB:GotoLibraryComponent", ref lInputMessage, DXP.GlobalVars.Client.GetCurrentView());
                    }
                }
            }
            finally
            {
                lOwnerDocument.DataModel.EndRead();
            }
            // Runs whatever the footprint lookup did, including when nothing was opened.
            base.DoCrossProbe();
        }

        public override int ImageIndex()
        {
            var lResult = base.ImageIndex();
            if (!(PCBEntity is null))
            {
                // Chooses the icon by the PCB entity's object id; without an entity the base icon
                // is kept.
                lResult = WMBasicUtils.GetImageIndexFromPcbObject(PCBEntity.GetObjectId());
            }

            return lResult;
        }
    }


    internal class HashedSCHObject : HashedObject
    {
        // constructor
        public HashedSCHObject(Connective aDocument, Rt_Schematic.ISch_BasicContainer aSchObject) : base(aDocument)
        {
            // Only objects that are graphical get their selection and bounding rectangle set
            // below; for the others the rectangle keeps the zero values from the base constructor.
            CreateSCHEntity(aSchObject, true);
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdHashedSCHObject;
            Identifier = aSchObject.GetState_IdentifierString();
            if (aSchObject is Rt_Schematic.ISch_Parameter)
            {
                // Parameters are prefixed with their name so that parameters sharing a description
                // can be told apart in the tree.
                Description = ((Rt_Schematic.ISch_Parameter)aSchObject).GetState_Name() + " " + aSchObject.GetState_DescriptionString();
            }
            else if (aSchObject is Rt_Schematic.ISch_Polygon)
            {
                Description = GetPolygonExtendedDesciption((Rt_Schematic.ISch_Polygon)aSchObject);
            }
            else
            {
                Description = aSchObject.GetState_DescriptionString();

            }
            Kind = (int)aSchObject.GetState_ObjectId();

            if (aSchObject is Rt_Schematic.ISch_GraphicalObject lGraphicalObject)
            {
                WasSelected = lGraphicalObject.GetState_Selection();
                var coord = lGraphicalObject.BoundingRectangle();
                BoundingRectangle = new rt_basic.TRect() { Left = coord.Left, Top = coord.Top, Right = coord.Right, Bottom = coord.Bottom };
            }
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter() { return new HashedSchObjectAdapter(this); }

        /// <summary>
        /// Only builds and links the child; the caller must still call UpdateAllHashCodes on it for
        /// its hashes to be set.
        /// </summary>
        public HashedSCHObject AddContainedObject(Connective aDocument, Rt_Schematic.ISch_BasicContainer aSchObject)
        {
            HashedSCHObject lHashedSchObject = new HashedSCHObject(aDocument, aSchObject);
            DoAddContainedObject(lHashedSchObject);
            return lHashedSchObject;
        }

        /// <summary>
        /// Adds the vertex locations, in the document's unit, to the description. For description
        /// "Polygon" with three vertices this gives "Polygon|" followed by the three location
        /// strings with no separator between them. With no vertices the description is returned
        /// unchanged, and with an empty description no "|" is added.
        /// </summary>
        private string GetPolygonExtendedDesciption(Rt_Schematic.ISch_Polygon aSchPolygon)
        {
            var lbasicDesc = aSchPolygon.GetState_DescriptionString();
            if (aSchPolygon.GetState_VerticesCount() == 0) { return lbasicDesc; }

            var lUnit = EDP.RtSchUtils.GetSchObjectOwnerDocumentUnit(aSchPolygon);

            if (!String.IsNullOrEmpty(lbasicDesc)) { lbasicDesc += "|"; }

            // Vertices are numbered from 1 to the vertex count, inclusive.
            for (int i = 1, hi = aSchPolygon.GetState_VerticesCount(); i <= hi; i++)
            {
                lbasicDesc += EDP.RtSchUtils.GetStateString_LocationUnit(aSchPolygon.GetState_Vertex(i), lUnit);
            }
            return lbasicDesc;
        }

        protected override int GenerateHashCode(object aObject)
        {
            string param;
            if (aObject is Rt_Schematic.ISch_BasicContainer lISCH_BasicContainer)
            {
                param = lISCH_BasicContainer.ExportToParameters();
                DXP.ParameterList lParameterList = new DXP.ParameterList(param);
                // Removes owner index, unique id and the library and vault link parameters, so the
                // hash follows only the object's own content and not its identity or source links.
                lParameterList.RemoveParameter("OwnerIndex");
                lParameterList.RemoveParameter("UNIQUEID");
                lParameterList.RemoveParameter("COMPONENTDESCRIPTION");
                lParameterList.RemoveParameter("LIBREFERENCE");
                lParameterList.RemoveParameter("DESIGNITEMID");
                lParameterList.RemoveParameter("VAULTGUID");
                lParameterList.RemoveParameter("ITEMGUID");
                lParameterList.RemoveParameter("REVISIONGUID");
                lParameterList.RemoveParameter("SYMBOLVAULTGUID");
                lParameterList.RemoveParameter("SYMBOLITEMGUID");
                lParameterList.RemoveParameter("SYMBOLREVISIONGUID");

                param = lParameterList.ToString();
            }
            else
            {
                param = string.Empty;
            }
            return DXP.RtUtils.GetHashID_ForString(param);
        }

        public override int ImageIndex()
        {
            var lResult = base.ImageIndex();
            // The schematic icon is used only for graphical objects; any other object keeps the
            // base icon.
            if (SCHEntity != null && SCHEntity.IsGraphicalObject())
            {
                lResult = WMBasicUtils.GetImageIndexFromSchematicObject(SCHEntity.GetObjectId());
            }

            return lResult;
        }
    }
}
