/*
 * Turns a parsed Zuken CR5000 footprint library, given as an EDIF node tree, into the objects of a
 * PCBFootprintLibrary document. Build finds the 'ftf' node and hands each child to a builder. The
 * footprint container part fills shared library collections in turn: padstack group names, pads,
 * padstacks, and then footprints with their pins and layout primitives. Later builders look up
 * earlier results by name in Library.Pads, Library.Padstacks and Library.Layers, so the order of
 * nodes in the source affects what resolves. Problems are mostly logged as warnings or errors and
 * the node is skipped, so one bad element does not stop the import.
 */
using CRLib.PCB;
using EDIF;
using SDKImporter.Common;
using System;
using System.Linq;

namespace SDKImporter.Zuken.CR5000.PCB
{
    /// <summary>
    /// Each Build method checks its node's name with CheckName and then sorts the node's children
    /// by name. Children it does not recognise are logged rather than thrown, so new or unsupported
    /// keywords in a file lower the import's detail but do not end it.
    /// </summary>
    internal class FootprintsLibraryBuilder : PCBDocumentBuilder
    {
        public FootprintsLibraryBuilder(PCBDocument document, EDIFNode rootNode)
            : base(document, rootNode)
        {
        }

        /// <summary>
        /// Typed view of the base Document. The cast throws InvalidCastException on access unless
        /// the document passed to the constructor is a PCBFootprintLibrary, and every builder below
        /// goes through it.
        /// </summary>
        PCBFootprintLibrary Library
        {
            get
            {
                return (PCBFootprintLibrary)Document;
            }
        }

        /// <summary>
        /// Method runs after document creating and parameters setting.
        /// Here you need to place all objects to PCB document.
        /// </summary>
        /// <returns>true if building was succesful, otherwise false.</returns>
        public override bool Build()
        {
            try
            {
                // The whole library hangs under a single 'ftf' node. Without it there is nothing
                // to import, so the method throws ZukenException here rather than returning false
                // straight away.
                EDIFNode ftfNode = GetNodeChildByName(RootNode, "ftf", -1);

                if (ftfNode == null)
                {
                    throw new ZukenException("'ftf' node not found in document.");
                }

                // Build children
                ftfNode.IterateChilds((node, child) =>
                {
                    if (child.NameIs("header", StringComparison.OrdinalIgnoreCase))
                    {
                        BuildHeader(child);
                    }
                    else if (child.NameIs("technologyContainer", StringComparison.OrdinalIgnoreCase))
                    {
                        BuildTechnologyContainer(child);
                    }
                    else if (child.NameIs("footprintContainer", StringComparison.OrdinalIgnoreCase))
                    {
                        BuildFootprintContainer(child);
                    }
                    else
                    {
                        LogError($"Unknown child '{child}' of '{node}'.");
                    }
                });
                return true;
            }
            catch (ImporterException ex)
            {
                // The message keeps the source file name and the exception text on separate
                // indented lines, for example "Document building critical error", then " File :
                // lib.ftf", then the exception message. Returning false tells the caller the
                // document is incomplete.
                string errorMessage = $"Document building critical error\n" +
                    $" File : {Document.SrcFileName}\n" +
                    $" {ex.Message}";
                LogError(errorMessage);
                return false;
            }
        }

        private void BuildFootprintContainer(EDIFNode footprintContainerNode)
        {
            footprintContainerNode.CheckName("footprintContainer");

            // Lookups by name in later steps find only entries already added. The pads node has to
            // be handled before padSet entries and fPad elements that name pads, and padstacks
            // before fpadstack elements that name padstacks.
            footprintContainerNode.IterateChilds((node, child) =>
            {
                // The empty branch keeps commonParameters out of the unknown-child warning. Its
                // content is not read.
                if (child.NameIs("commonParameters", StringComparison.OrdinalIgnoreCase))
                {

                }
                else if (child.NameIs("padstackGroups", StringComparison.OrdinalIgnoreCase))
                {
                    BuildPadstackGroups(child);
                }
                else if (child.NameIs("pads", StringComparison.OrdinalIgnoreCase))
                {
                    BuildPads(child);
                }
                else if (child.NameIs("padstacks", StringComparison.OrdinalIgnoreCase))
                {
                    BuildPadstacks(child);
                }
                else if (child.NameIs("footprints", StringComparison.OrdinalIgnoreCase))
                {
                    BuildFootprints(child);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of node '{node}'.");
                }
            });
        }

        private void BuildPadstackGroups(EDIFNode padstackGroupsNode)
        {
            padstackGroupsNode.CheckName("padstackGroups");

            // Each padstackGroup child adds only its name, the value at index 1, as a plain
            // string. Other children are warned about and skipped.
            padstackGroupsNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("padstackGroup", StringComparison.OrdinalIgnoreCase))
                {
                    string name = GetNodeValue(child, 1);
                    Library.PadstackGroups.Add(name);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of node '{node}'.");
                }
            });
        }

        private void BuildPads(EDIFNode padsNode)
        {
            padsNode.CheckName("pads");

            // A pad that BuildPad rejects, which happens when it has no usable geometry, is
            // reported as an error with the node's tag. It does not reach Library.Pads, so later
            // lookups of that pad name fail.
            padsNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("pad", StringComparison.OrdinalIgnoreCase))
                {
                    PCBFootprintPad pad = BuildPad(child);

                    if (pad != null)
                    {
                        Library.Pads.Add(pad);
                    }
                    else
                    {
                        LogError($"Cannot build footprint pad at {child.Tag}");
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
                // NodeProcessed is called for every child, including unknown ones and pads that
                // failed to build.
                NodeProcessed(child);
            });
        }

        private void BuildPadstacks(EDIFNode padstacksNode)
        {
            padstacksNode.CheckName("padstacks");

            // Padstacks are added to Library.Padstacks, where BuildFpadstack later finds them by
            // name. A null result is logged as an error with the node's tag.
            padstacksNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("padstack", StringComparison.OrdinalIgnoreCase))
                {
                    PCBFootprintPadstack padstack = BuildPadstack(child);

                    if (padstack != null)
                    {
                        Library.Padstacks.Add(padstack);
                    }
                    else
                    {
                        LogError($"Cannot build footprint padstack at {child.Tag}.");
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
                NodeProcessed(child);
            });
        }

        private void BuildFootprints(EDIFNode footprintsNode)
        {
            footprintsNode.CheckName("footprints");

            // Each built footprint becomes a primitive of the library's Container. The footprint's
            // own children, pins and layout are attached to the footprint itself and not to the
            // library.
            footprintsNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("footprint", StringComparison.OrdinalIgnoreCase))
                {
                    var footprint = BuildFootprint(child);
                    if (footprint != null)
                    {
                        Library.Container.AddPrimitive(footprint);
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
                NodeProcessed(child);
            });
        }

        private PCBFootprint BuildFootprint(EDIFNode footprintNode)
        {
            footprintNode.CheckName("footprint");

            // The footprint is created with the library and the node's tag before its name is
            // known. A missing name only logs a warning, and the footprint is still built and
            // returned.
            var footprint = new PCBFootprint(Library, footprintNode.Tag);

            string nodeName = GetNodeValue(footprintNode, 1);

            if (nodeName != null)
            {
                footprint.Name = nodeName;
            }
            else
            {
                LogWarning($"Cannot read the name of footprint from node: {footprintNode}.");
            }

            // Empty branches for grid, polarity and panelUse keep those keywords silent without
            // reading them. Any name not listed is offered to TryProcessNodeAsObjectProperty, and
            // a warning is logged only if that also fails.
            footprintNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("uver", StringComparison.OrdinalIgnoreCase))
                {
                    footprint.Uver = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("dimensionParameters", StringComparison.OrdinalIgnoreCase))
                {
                    // Overall values. Skipping.
                }
                else if (child.NameIs("area", StringComparison.OrdinalIgnoreCase))
                {
                    // Only a nested box is read for area and minRect. If the box is absent, the
                    // property is left unset without any message.
                    var areaNode = GetNodeChildByName(child, "box", -1);
                    if (areaNode != null)
                    {
                        footprint.Area = ConstructBoxFromNode(areaNode);
                    }
                }
                else if (child.NameIs("grid", StringComparison.OrdinalIgnoreCase))
                {
                }
                else if (child.NameIs("minRect", StringComparison.OrdinalIgnoreCase))
                {
                    var boxNode = GetNodeChildByName(child, "box", -1);
                    if (boxNode != null)
                    {
                        footprint.MinRect = ConstructBoxFromNode(boxNode);
                    }
                }
                else if (child.NameIs("polarity", StringComparison.OrdinalIgnoreCase))
                {
                }
                else if (child.NameIs("panelUse", StringComparison.OrdinalIgnoreCase))
                {
                }
                else if (child.NameIs("heelprint", StringComparison.OrdinalIgnoreCase))
                {
                    // Heelprint carries the footprint's drawn layout and bounding rectangle.
                    // Toeprint carries its pins. Both write into the same footprint object.
                    BuildHeelprint(child, footprint);
                }
                else if (child.NameIs("toeprint", StringComparison.OrdinalIgnoreCase))
                {
                    BuildToeprint(child, footprint);
                }
                else if (!TryProcessNodeAsObjectProperty(child, footprint))
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });

            return footprint;
        }

        private void BuildToeprint(EDIFNode toeprintNode, PCBFootprint footprint)
        {
            toeprintNode.CheckName("toeprint");

            // Each pin child gets the footprint as its container, so a built pin becomes a
            // primitive of the footprint.
            toeprintNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("pin", StringComparison.OrdinalIgnoreCase))
                {
                    BuildPin(child, footprint);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });
        }

        private void BuildHeelprint(EDIFNode heelprintNode, PCBFootprint footprint)
        {
            heelprintNode.CheckName("heelprint");

            heelprintNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("minRect", StringComparison.OrdinalIgnoreCase))
                {
                    var boxNode = GetNodeChildByName(child, "box", -1);
                    if (boxNode != null)
                    {
                        footprint.HeelprintMinRect = ConstructBoxFromNode(boxNode);
                    }
                }
                else if (child.NameIs("layout", StringComparison.OrdinalIgnoreCase))
                {
                    BuildHeelprintLayout(child, footprint);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });
        }

        private void BuildHeelprintLayout(EDIFNode layoutNode, PCBFootprint footprint)
        {
            layoutNode.CheckName("layout");

            // Each layer child of the heelprint layout is built on its own by BuildLayoutLayer,
            // which adds the primitives it creates directly to the footprint.
            layoutNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase))
                {
                    BuildLayoutLayer(child, footprint);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of node '{node}'.");
                }
            });
        }

        private void BuildPin(EDIFNode pinNode, PCBContainer container)
        {
            pinNode.CheckName("pin");

            // The pin is built in full before it is attached. BuildPinLayout adds pads and shapes
            // to the pin itself, and the pin is added to the container only at the end.
            var pin = new PCBFootprintPin(pinNode.Tag);

            // The pin name is the value at index 1. If it cannot be read, a warning is logged and
            // the pin keeps whatever default name PCBFootprintPin gives it.
            string nodeName = GetNodeValue(pinNode, 1);

            if (nodeName != null)
            {
                pin.Name = nodeName;
            }
            else
            {
                LogWarning($"Cannot read the name of pin from node: {pinNode}.");
            }

            pinNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
                {
                    pin.Pt = ConstructPtFromNode(child);
                }
                else if (child.NameIs("minRect", StringComparison.OrdinalIgnoreCase))
                {
                    var boxNode = GetNodeChildByName(child, "box", -1);
                    if (boxNode != null)
                    {
                        pin.MinRect = ConstructBoxFromNode(boxNode);
                    }
                }
                else if (child.NameIs("layout", StringComparison.OrdinalIgnoreCase))
                {
                    BuildPinLayout(child, pin);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of node '{node}'.");
                }
            });

            // A pin is kept only if its layout produced at least one primitive. For example, a pin
            // with only pt and minRect children is dropped with an error and never added to the
            // footprint.
            if (!pin.Primitives.Any())
            {
                LogError($"Cannot import {pin} at {pin.Tag} because it is not contains any elements.");
                return;
            }

            container.AddPrimitive(pin);
        }

        private void BuildPinLayout(EDIFNode layoutNode, PCBFootprintPin pin)
        {
            layoutNode.CheckName("layout");

            // Only layer children are expected. Each one goes to BuildPinLayer with the same pin,
            // so primitives from several layers end up in one pin.
            layoutNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase))
                {
                    BuildPinLayer(child, pin);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of node '{node}'.");
                }
            });
        }

        /// <summary>
        /// Build pin layer
        /// </summary>
        private void BuildPinLayer(EDIFNode layerNode, PCBFootprintPin pin)
        {
            layerNode.CheckName("layer");

            // These locals hold the layer currently in effect for one layer node. Children are
            // handled in sequence, so a layer-naming child must come before the children that use
            // it.
            PCBSystemLayer padstackLayer = null;
            PCBFootprintLayer footprintLayer = null;

            layerNode.IterateChilds((node, child) =>
            {
                // The comparison is case-sensitive, so an uppercase FPADSTACK child, whose own
                // node name is looked up as a system layer, is told apart from a lowercase
                // fpadstack placement. If no FPADSTACK came first, padstackLayer is still null and
                // BuildFpadstack logs an error and builds nothing.
                if (child.NameIs("FPADSTACK",StringComparison.InvariantCulture))
                {
                    if (padstackLayer == null)
                    {
                        string name = child.Name;
                        // The as cast leaves padstackLayer null if the name matches a layer that
                        // is not a PCBSystemLayer. A later FPADSTACK child then retries the lookup
                        // instead of being warned about.
                        padstackLayer = Library.Layers.GetByName(LayerClass.System, name) as PCBSystemLayer;
                    }
                    else
                    {
                        LogWarning($"More than one {child} node in {node}.");
                    }
                }
                else if (child.NameIs("fpadstack", StringComparison.InvariantCulture))
                {
                    BuildFpadstack(child, pin, padstackLayer);
                }
                else if (child.NameIs("footLayer", StringComparison.OrdinalIgnoreCase))
                {
                    // The first footLayer child that resolves fixes the footprint layer for this
                    // node. Later ones are warned about and ignored.
                    if (footprintLayer == null)
                    {
                        string footprintLayerName = GetNodeValue(child, 1);
                        footprintLayer = Library.Layers.GetByName(LayerClass.Footprint, footprintLayerName) as PCBFootprintLayer;
                    }
                    else
                    {
                        LogWarning($"More than one '{child}' in '{node}'.");
                    }
                }
                else if (child.NameIs("fPad", StringComparison.OrdinalIgnoreCase))
                {
                    // fPad, line and surface receive whatever footprintLayer holds at that moment.
                    // If footLayer appears after them in the node, they are built with a null
                    // layer.
                    BuildFpad(child, pin, footprintLayer);
                }
                else if (child.NameIs("line", StringComparison.OrdinalIgnoreCase))
                {
                    BuildLine(child, pin, footprintLayer);
                }
                else if (child.NameIs("surface", StringComparison.OrdinalIgnoreCase))
                {
                    BuildSurface(child, pin, footprintLayer);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });
        }

        /// <summary>
        /// Builds one placed padstack, adds it to the container and returns it. It returns null
        /// without adding anything when the layer is missing or no point is given. The layer
        /// builders do not use the return value.
        /// </summary>
        private PCBFootprintFpadstack BuildFpadstack(EDIFNode fpadstackNode, PCBContainer container, PCBLayer layer)
        {
            fpadstackNode.CheckName("fpadstack");

            if (layer == null)
            {
                LogError($"Cannot build fpadstack from node '{fpadstackNode}' at {fpadstackNode.Tag} because layer is undefined.");
                return null;
            }
            PCBFootprintFpadstack fpad = new PCBFootprintFpadstack(layer, fpadstackNode.Tag);
            // Pin is set only when the container is a PCBPin. When the caller passes a footprint,
            // the as cast yields null.
            fpad.Pin = container as PCBPin;

            fpadstackNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("padstackGroup", StringComparison.OrdinalIgnoreCase))
                {
                    // A padstackGroup child carries both the group name, its value at index 1, and
                    // a nested padstack node whose value names the library padstack. If no
                    // padstack of that name exists yet, FootprintPadstack stays null and only a
                    // warning follows below.
                    fpad.PadstackGroup = GetNodeValue(child, 1);
                    var padstackNode = GetNodeChildByName(child, "padstack", -1);
                    fpad.FootprintPadstackName = GetNodeValue(padstackNode, 1);

                    var footprintPadstack = Library.Padstacks.GetByName(fpad.FootprintPadstackName);
                    if (footprintPadstack != null)
                    {
                        fpad.FootprintPadstack = footprintPadstack;
                    }
                }
                else if (child.NameIs("angle", StringComparison.OrdinalIgnoreCase))
                {
                    fpad.Angle = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
                {
                    fpad.Pt = ConstructPtFromNode(child);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });

            // A placement without a pt child cannot be positioned, so it is logged as an error and
            // discarded. A missing padstack reference, on the other hand, still lets the element
            // be added.
            if (fpad.Pt == null)
            {
                LogError($"Cannot import {fpad} at {fpadstackNode.Tag}.");
                return null;
            }

            if (fpad.FootprintPadstack == null)
            {
                LogWarning($"Reference not found in library for {fpad}.");
            }

            container.AddPrimitive(fpad);

            return fpad;
        }

        private void BuildLayoutLayer(EDIFNode layerNode, PCBFootprint footprint)
        {
            layerNode.CheckName("layer");

            PCBFootprintLayer footprintLayer = null;
            PCBSystemLayer padstackLayer = null;

            // Same layer-tracking rules as BuildPinLayer, with the same case-sensitive
            // FPADSTACK/fpadstack split and first-footLayer-wins handling. Here the container is
            // the footprint, and every other child goes to BuildPrimitive instead of a fixed list.
            layerNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("FPADSTACK", StringComparison.InvariantCulture))
                {
                    if (padstackLayer == null)
                    {
                        string name = child.Name;
                        padstackLayer = Library.Layers.GetByName(LayerClass.System, name) as PCBSystemLayer;
                    }
                    else
                    {
                        LogWarning($"More than one {child} node in {node}.");
                    }
                }
                else if (child.NameIs("fpadstack", StringComparison.InvariantCulture))
                {
                    BuildFpadstack(child, footprint, padstackLayer);
                }
                else if (child.NameIs("footLayer", StringComparison.OrdinalIgnoreCase))
                {
                    if (footprintLayer == null)
                    {
                        string footprintLayerName = GetNodeValue(child, 1);
                        footprintLayer = Library.Layers.GetByName(LayerClass.Footprint, footprintLayerName) as PCBFootprintLayer;
                    }
                    else
                    {
                        LogWarning($"More than one {child} node in {node}.");
                    }
                }
                else
                {
                    // Children that are not layer markers go to BuildPrimitive with the current
                    // footprint layer, and names it does not know are warned about there.
                    BuildPrimitive(child, footprint, footprintLayer);
                }
            });
        }

        /// <summary>
        /// Chooses the builder by node name and returns what that builder returns, which may be
        /// null. hole and ovalHole ignore the layer argument, because BuildFootprintHole does not
        /// take one.
        /// </summary>
        private PCBPrimitive BuildPrimitive(EDIFNode primitiveNode, PCBContainer container, PCBLayer layer)
        {
            if (primitiveNode.NameIs("line", StringComparison.OrdinalIgnoreCase))
            {
                return BuildLine(primitiveNode, container, layer);
            }
            else if (primitiveNode.NameIs("area", StringComparison.OrdinalIgnoreCase))
            {
                return BuildArea(primitiveNode, container, layer);
            }
            else if (primitiveNode.NameIs("text", StringComparison.OrdinalIgnoreCase))
            {
                return BuildText(primitiveNode, container, layer);
            }
            else if (primitiveNode.NameIs("fPad", StringComparison.OrdinalIgnoreCase))
            {
                return BuildFpad(primitiveNode, container, layer);
            }
            else if (primitiveNode.NameIs("surface", StringComparison.OrdinalIgnoreCase))
            {
                return BuildSurface(primitiveNode, container, layer);
            }
            else if (primitiveNode.NameIs("dimension", StringComparison.OrdinalIgnoreCase))
            {
                return BuildDimension(primitiveNode, container, layer);
            }
            else if (primitiveNode.NameIs("hole", StringComparison.OrdinalIgnoreCase)
                || primitiveNode.NameIs("ovalHole", StringComparison.OrdinalIgnoreCase))
            {
                return BuildFootprintHole(primitiveNode, container);
            }
            else
            {
                LogWarning($"Cannot build unknown primitive: {primitiveNode}.");
                return null;
            }
        }

        private PCBFootprintFpad BuildFpad(EDIFNode fpadNode, PCBContainer container, PCBLayer layer)
        {
            fpadNode.CheckName("fPad");

            PCBFootprintFpad fpad = new PCBFootprintFpad(layer, fpadNode.Tag);
            // The pad is found by the node's value at index 1 in Library.Pads. It resolves only if
            // the pads node was built earlier and that pad passed BuildPad's geometry check.
            fpad.FootprintPad = Library.Pads.GetByName(GetNodeValue(fpadNode, 1));

            fpadNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
                {
                    fpad.Pt = ConstructPtFromNode(child);
                }
                else if (child.NameIs("angle", StringComparison.OrdinalIgnoreCase))
                {
                    fpad.Angle = GetNodeValueAsCoord(child, 1);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });

            // The fpad is rejected when it has no point, when its pad name did not resolve, or
            // when the pad's first geometry is null. A rejected fpad is not added to the
            // container.
            if (fpad.Pt == null || fpad.FootprintPad == null || fpad.FootprintPad.GeometryList == null || fpad.FootprintPad.GeometryList.First() == null)            {
                LogError($"Cannot import {fpad} at {fpadNode.Tag}.");
                return null;
            }
            container.AddPrimitive(fpad);
            // NodeProcessed is reached only on success, so rejected fPad nodes are not marked
            // here.
            NodeProcessed(fpadNode);

            return fpad;
        }

        private PCBFootprintPadstack BuildPadstack(EDIFNode padstackNode)
        {
            padstackNode.CheckName("padstack");

            // The padstack is built without a tag, and BuildPadstack never returns null. A missing
            // name only logs a warning.
            var padstack = new PCBFootprintPadstack();
            string nodeName = GetNodeValue(padstackNode, 1);
            if (nodeName != null)
            {
                padstack.Name = nodeName;
            }
            else
            {
                LogWarning($"Cannot read the name of footpint padstack.");
            }

            padstackNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("uver", StringComparison.OrdinalIgnoreCase))
                {
                    padstack.Uver = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("area", StringComparison.OrdinalIgnoreCase))
                {
                    var boxNode = GetNodeChildByName(child, "box", -1);
                    if (boxNode != null)
                    {
                        padstack.Area = ConstructBoxFromNode(boxNode);
                    }
                }
                else if (child.NameIs("type", StringComparison.OrdinalIgnoreCase))
                {
                    // A value of 0 from StrToFootprintPadstackType means the type string was not
                    // recognised. The padstack is kept with that value and a warning is logged.
                    padstack.PadstackType = StrToFootprintPadstackType(GetNodeValue(child, 1));
                    if (padstack.PadstackType == 0)
                    {
                        LogWarning("Padstack type is unknown.");
                    }
                }
                else if (child.NameIs("throughMode", StringComparison.OrdinalIgnoreCase))
                {
                    padstack.ThroughMode = StrToFootprintThroughMode(GetNodeValue(child, 1));
                }
                else if (child.NameIs("panelUse", StringComparison.OrdinalIgnoreCase))
                {
                    padstack.PanelUse = GetNodeValueAsBool(child, 1);
                }
                else if (child.NameIs("padSet", StringComparison.OrdinalIgnoreCase))
                {
                    // Pad set entries are written into the padstack's existing PadSet object, not
                    // into a new collection.
                    AddPadSetItems(child, padstack.PadSet);
                }
                else if (child.NameIs("hole", StringComparison.OrdinalIgnoreCase))
                {
                    // BuildPadstackHole may return null when the hole has no circular geometry,
                    // which leaves Hole null on an otherwise built padstack.
                    padstack.Hole = BuildPadstackHole(child);
                }
                else if (child.NameIs("isBuildupVia", StringComparison.OrdinalIgnoreCase))
                {
                    padstack.IsBuildupVia = GetNodeValueAsBool(child, 1);
                }
                else if (!TryProcessNodeAsObjectProperty(child, padstack))
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });

            return padstack;
        }

        private PCBFootprintHole BuildPadstackHole(EDIFNode holeNode)
        {
            holeNode.CheckName("hole");

            var padstackHole = new PCBFootprintHole();

            // The hole's footLayer, holeType and geometry are read in any order. Only the geometry
            // decides whether the hole is kept.
            holeNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("footLayer", StringComparison.OrdinalIgnoreCase))
                {
                    string layerName = GetNodeValue(child, 1);
                    padstackHole.FootLayer = (PCBFootprintLayer)Library.Layers.GetByName(LayerClass.Footprint, layerName);
                }
                else if (child.NameIs("holeType", StringComparison.OrdinalIgnoreCase))
                {
                    padstackHole.HoleType = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
                {
                    var geometryNode = GetNodeSingleChild(child);
                    if (geometryNode != null)
                    {
                        // The as cast keeps only Circle geometry. Any other shape leaves Circle
                        // null, and the check below then discards the whole hole with a warning.
                        padstackHole.Circle = ConstructGeometryFromNode(geometryNode) as Circle;
                    }
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });

            if (padstackHole.Circle == null)
            {
                LogWarning($"Cannot build padstack hole from {holeNode}.");
                return null;
            }

            return padstackHole;
        }

        private PCBHole BuildFootprintHole(EDIFNode holeNode, PCBContainer container)
        {
            // hole and ovalHole are parsed the same way. The shape difference comes only from
            // whatever geometry node they contain.
            holeNode.CheckName(new[] { "hole", "ovalHole" });

            var hole = new PCBHole(null, holeNode.Tag);

            holeNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("holeType", StringComparison.OrdinalIgnoreCase) && hole != null)
                {
                    hole.HoleType = GetNodeValueAsInt(child, 1).Value;
                }
                else if (child.NameIs("DrillType", StringComparison.OrdinalIgnoreCase) && hole != null)
                {
                    hole.DrillType = StrToDrillType(GetNodeValue(child, 1));
                }
                else if (child.NameIs("geometry", StringComparison.OrdinalIgnoreCase) && hole != null)
                {
                    var geometryNode = GetNodeSingleChild(child);
                    if (geometryNode != null)
                    {
                        hole.Geometry = ConstructGeometryFromNode(geometryNode);
                    }
                }
                else if (child.NameIs("fromTo", StringComparison.OrdinalIgnoreCase) && hole != null)
                {
                    hole.FromTo = ConstructFromToFromNode(child);
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });

            // A hole without geometry is dropped with a warning and returns null, so
            // BuildPrimitive passes null back to its caller.
            if (hole.Geometry == null)
            {
                LogWarning($"Cannot build padstack hole from {holeNode}.");
                return null;
            }

            // With a null container the hole is still built and returned, just not attached to
            // anything.
            if (container != null)
            {
                container.AddPrimitive(hole);
            }

            return hole;
        }

        private void AddPadSetItems(EDIFNode padsetNode, PCBFootprintPadSet padSet)
        {
            padsetNode.CheckName("padSet");

            // The pad set's layer comes from its first footLayer child. Connection entries read
            // before that child, or when the name did not resolve, find layer null and are
            // reported below as errors.
            PCBFootprintLayer layer = null;

            padsetNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("footLayer", StringComparison.OrdinalIgnoreCase))
                {
                    if (layer == null)
                    {
                        string layerName = GetNodeValue(child, 1);
                        layer = (PCBFootprintLayer)Library.Layers.GetByName(LayerClass.Footprint, layerName);
                    }
                    else
                    {
                        LogWarning($"Layer found more than 1 times in node: {node}.");
                    }
                }
                else if (child.NameIn(new[] { "connect", "noconnect", "thermal", "clearance" }))
                {
                    // The child's own keyword, one of connect, noconnect, thermal or clearance,
                    // sets the connection status. The pad name comes from the value at index 1 of
                    // its nested pad node.
                    var connectStatus = StrToPadstackLayerConnectStatus(child.Name);
                    var padNode = GetNodeChildByName(child, "pad", -1);
                    string padNodeValue = GetNodeValue(padNode, 1);
                    PCBFootprintPad pad = Library.Pads.GetByName(padNodeValue);
                    // An entry is added only when both the pad and the layer are known. The error
                    // message names only the pad, even when the missing layer is the reason for
                    // failure.
                    if (pad != null && layer != null)
                    {
                        padSet.Add(pad, layer, connectStatus);
                    }
                    else
                    {
                        LogError("FootprintPad not found by name: " + padNodeValue);
                    }
                }
                else
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });
        }

        private PCBFootprintPad BuildPad(EDIFNode padNode)
        {
            padNode.CheckName("pad");

            var pad = new PCBFootprintPad();

            // The pad name is the value at index 1. A null name is logged, but the pad is still
            // built and, if it has geometry, stored with a null name.
            pad.Name = GetNodeValue(padNode, 1);
            if (pad.Name == null)
            {
                LogWarning("Cannot read pad name.");
            }

            padNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("uver", StringComparison.OrdinalIgnoreCase))
                {
                    pad.Uver = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("area", StringComparison.OrdinalIgnoreCase))
                {
                    var boxNode = GetNodeChildByName(child, "box", -1);
                    if (boxNode != null)
                    {
                        pad.Area = ConstructBoxFromNode(boxNode);
                    }
                }
                else if (child.NameIs("grid", StringComparison.OrdinalIgnoreCase))
                {
                }
                else if (child.NameIs("photo", StringComparison.OrdinalIgnoreCase))
                {
                }
                else if (child.NameIs("panelUse", StringComparison.OrdinalIgnoreCase))
                {
                    pad.PanelUse = GetNodeValueAsBool(child, 1);
                }
                else if (child.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
                {
                    // Every child of geometry is converted, and those ConstructGeometryFromNode
                    // returns null for are skipped. For example, a geometry node with a circle and
                    // one unsupported shape gives a GeometryList of one entry.
                    foreach (var geometryNode in child.Childs)
                    {
                        var geometry = ConstructGeometryFromNode(geometryNode);
                        if (geometry != null)
                        {
                            pad.GeometryList.Add(geometry);
                        }
                    }
                }
                else if (!TryProcessNodeAsObjectProperty(child, pad))
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });

            // A pad with no supported geometry returns null, which BuildPads reports as an error.
            // Any fPad that names that pad later fails its lookup.
            if (!pad.GeometryList.Any())
            {
                LogWarning($"Pad '{pad.Name}' could not be imported as do not have supported geometries.");
                return null;
            }

            return pad;
        }

        protected override void BuildTechnologyContainer(EDIFNode technologyContainerNode)
        {
            // The base class handles its part of the technology container first. This override
            // then adds the footprint layer pool found under each technology child.
            base.BuildTechnologyContainer(technologyContainerNode);

            technologyContainerNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("technology", StringComparison.OrdinalIgnoreCase))
                {
                    // Each technology child is expected to hold a footprintLayer node, which
                    // BuildFootprintLayerPool builds from. If it is missing, a warning is logged
                    // and the technology is skipped.
                    EDIFNode footprintLayersNode = GetNodeChildByName(child, "footprintLayer", -1);

                    if (footprintLayersNode != null)
                    {
                        BuildFootprintLayerPool(footprintLayersNode);
                    }
                    else
                    {
                        LogWarning($"Cannot build footprint layers pool.");
                    }
                }
                else if (!TryProcessNodeAsObjectProperty(child, Document.Container))
                {
                    LogWarning($"Unknown child '{child}' of '{node}'.");
                }
            });
        }
    }
}
