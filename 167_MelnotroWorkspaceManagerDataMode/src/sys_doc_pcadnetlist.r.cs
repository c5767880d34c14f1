/*
 * Imports a PCAD netlist file by having the PCAD importer server build a file structure, then
 * copying its component instances, nets and net classes into the document's Parts, Nets and
 * NetClasses. Two sorted lookup lists tie the passes together: parts are indexed by designator so
 * that net nodes can find them, and nets by name so that net classes can find them, which fixes
 * the order as parts, nets, then net classes. Pins are created only when a net node first names
 * them. Afterwards the importer structure is destroyed and each part's pin array is refreshed.
 */
using Melnotro.WorkspaceManager.Core;
using Melnotro.Dxp.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReaderPCADNetlist : AbstractObject
    {
        private DocumentPCADNetlist fDocument;

        public ReaderPCADNetlist(DocumentPCADNetlist aDocument) : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentCylelorNetlist;

            fDocument = aDocument;
        }

        public void Run()
        {
            // The path and file name are stored before parsing, so they are present even when the
            // structure has no netlist.
            fDocument.AddParameter("SheetFullPath", fDocument.FullPath, RT_Workspace.TParameterKind.eParameterKind_String);
            fDocument.AddParameter("FileName", fDocument.FileName, RT_Workspace.TParameterKind.eParameterKind_String);

            var lStructure = RtImporterUtils.PCADImporterServer().BuildFileStructure(fDocument.FullPath);
            var netlist = lStructure.Get_Netlist();

            if (netlist != null)
            {
                // parts
                var lComponentList = new DXP.TStringList { Sorted = true, Duplicates = DXP.Types.TDuplicates.dupIgnore };
                var lNetList = new DXP.TStringList { Sorted = true, Duplicates = DXP.Types.TDuplicates.dupIgnore };
                for (var i = 0; i < netlist.Get_CompInstCount(); i++)
                {
                    // Add part to the document
                    var pcadPart = netlist.Get_CompInst(i);
                    var index = 0;
                    // A designator seen before is skipped, so only the first component instance
                    // with that designator becomes a Part; the NetlistPartPCAD stored with it
                    // collects that part's pins.
                    if (!lComponentList.Find(pcadPart.Get_Designator(), ref index))
                    {
                        var lPart = new Part(fDocument);
                        lPart.Location = TLocationHelper.CreateLocation(1, pcadPart.Get_LineNumber() + 1);
                        lPart.LogicalDesignator = pcadPart.Get_Designator();
                        lPart.DesignItemID = pcadPart.Get_OriginalName();
                        lPart.SymbolReference = pcadPart.Get_OriginalName();
                        lPart.PartType = pcadPart.Get_CompValue();
                        var attr = pcadPart.GetAttribute("Description");
                        if (attr != null)
                            lPart.Description = attr.Get_Text();
                        lPart.PartID = 1;
                        lPart.MaxPartCount = 1;
                        fDocument.Parts.Add(lPart);
                        lComponentList.AddObject(lPart.LogicalDesignator, new NetlistPartPCAD(lPart));
                    }
                }

                // nets
                for (var i = 0; i < netlist.Get_NetCount(); i++)
                {
                    var pcadNet = netlist.Get_Net(i);
                    var lNet = new Net(fDocument);
                    lNet.Location = TLocationHelper.CreateLocation(1, pcadNet.Get_LineNumber() + 1);
                    lNet.OverrideNetName = pcadNet.Get_Name();
                    for (var n = 0; n < pcadNet.Get_NodeCount(); n++)
                    {
                        var node = pcadNet.Get_Node(n);
                        // find part
                        var lPartIndex = 0;
                        // A node naming a designator that no part has is left out of the net.
                        if (lComponentList.Find(node.Get_CompDesignator(), ref lPartIndex))
                        {
                            var lPart = (NetlistPartPCAD)lComponentList.Objects[lPartIndex];
                            // find pin
                            var lPin = lPart.FindPin(node.Get_PinDesignator());
                            // A pin is created the first time any node names it and is reused by
                            // later nets, so a pin on two nets is one shared Pin object.
                            if (lPin == null)
                            {
                                lPin = new Pin(fDocument);
                                lPin.Location = TLocationHelper.CreateLocation(1, node.Get_LineNumber() + 1);
                                lPin.PartId = 1;
                                lPin.ID = node.Get_PinDesignator();
                                lPin.PinName = node.Get_PinDesignator();
                                lPin.PinNumber = node.Get_PinDesignator();
                                lPin.Part = lPart.Part;
                                lPart.Part.AllPins.Add(lPin);
                                lPart.AddPin(lPin);
                            }
                            lNet.AddNetItem(lPin);
                        }
                    }
                    fDocument.Nets.Add(lNet);
                    // Nets are indexed by override name for the net-class pass; with duplicates
                    // ignored, a second net of the same name stays in Nets but is not added to
                    // this index.
                    lNetList.AddObject(lNet.OverrideNetName, lNet);
                }

                // net classes
                for (var i = 0; i < netlist.Get_NetClassCount(); i++)
                {
                    var pcadClass = netlist.Get_NetClass(i);
                    var lClass = new NetClass(fDocument);
                    lClass.Location = TLocationHelper.CreateLocation(1, pcadClass.Get_LineNumber() + 1);
                    lClass.ClassId = pcadClass.Get_Name();
                    for (var n = 0; n < pcadClass.Get_NetNameCount(); n++)
                    {
                        // find a net
                        var lNetIndex = 0;
                        // Net names that match no indexed net are skipped; matched nets join the
                        // class under their full net name.
                        if (lNetList.Find(pcadClass.Get_NetName(n), ref lNetIndex))
                        {
                            var lTheNet = (Net)lNetList.Objects[lNetIndex];
                            lClass.AddMember(lTheNet.GetState_FullNetName(), lTheNet);
                        }
                    }
                    fDocument.NetClasses.Add(lClass);
                }

                lNetList = null;
                lComponentList = null;
            }
            netlist = null;

            RT_Importer_PCAD.IPCADImporter_Object lStructureObject = lStructure;
            lStructure = null;
            // Local references to the structure are dropped before DestroyObject, which receives
            // the object by reference.
            RtImporterUtils.PCADImporterServer().DestroyObject(ref lStructureObject);

            // Runs after every net has been read, so each part's current pin array includes the
            // pins added during the net pass.
            for (var i = 0; i < fDocument.Parts.Count; i++)
            {
                ((Part)fDocument.Parts[i]).SetStateCurrentPinArray();
            }
        }
    }
}
