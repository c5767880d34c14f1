
/*
 * Turns a loaded node tree into typed lists of sheet objects and answers part queries from them.
 * The loader assigns Root, and Build then walks the database and sheet branches, filling the
 * property, box, line, polygon, text, circle and pin lists. It then links each property to its
 * display box and works out pin rotations from the polyline end points. PinIO, PropertyByName and
 * PartName read only the Properties and Pins lists, so before Build runs they return their
 * empty-string defaults. Build runs its work once per instance and returns at once on later calls.
 */
namespace SDKImporter.SMB
{
    /// <summary>
    /// Represents SMB data
    /// </summary>
    internal class SMBData : Zuken.CR5000.ZukenFileData
    {
        /// <summary>
        /// Set only at the end of Build, so a second call returns early instead of appending every
        /// object to the lists again.
        /// </summary>
        private bool build;

        public SMBData(string fileName)
        {
            FileName = fileName;
            // Root stays null until the loader assigns it; Build reads Root.Childs, so the tree
            // must be loaded before Build is called.
            Root = null;
            Properties = new List<PropertySMB>();
            Boxes = new List<BoxSMB>();
            Lines = new List<LineSMB>();
            Arcs = new List<ArcSMB>();
            Circles = new List<CircleSMB>();
            Polygons = new List<PolygonSMB>();
            Texts = new List<TextSMB>();
            Pins = new List<PinSMB>();
            build = false;
        }

        // Root
        public SMBNode Root { get; set; }

        // Lists
        public List<PropertySMB> Properties { get; }
        /// <summary>
        /// Each list starts empty and is filled only by Build, in the order the nodes appear in the
        /// file.
        /// </summary>
        public List<BoxSMB> Boxes { get; }
        public List<LineSMB> Lines { get; }
        public List<ArcSMB> Arcs { get; }
        public List<CircleSMB> Circles { get; }
        public List<PolygonSMB> Polygons { get; }
        public List<TextSMB> Texts { get; }
        public List<PinSMB> Pins { get; }

        /// <summary>
        /// Returns the pin IO of the part
        /// </summary>
        /// <returns>Pin IO</returns>
        public override string PinIO()
        {
            // A value comes only from a part with exactly one pin; with zero or several pins the
            // result is "". Among that pin's properties, the first one named IO, compared ignoring
            // case, is used.
            if (Pins.Count == 1)
            {
                foreach (PropertySMB property in Pins[0].Properties)
                {
                    if (property.Name.Equals("IO", StringComparison.OrdinalIgnoreCase))
                    {
                        return property.Value;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the value of a property with name 'name'
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <returns>Values of the property</returns>
        public override string PropertyByName(string name)
        {
            // Only sheet-level properties are searched, in file order, and the first
            // case-insensitive match wins; pin properties are never examined here.
            foreach (PropertySMB property in Properties)
            {
                if (property.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return property.Value;
                }
            }

            return "";
        }

        /// <summary>
        /// Return the value of the 'PartName' property
        /// </summary>
        /// <returns><c>string</c> Value of the 'PartName' property</returns>
        public override string PartName()
        {
            foreach (PropertySMB property in Properties)
            {
                if (property.Name.Equals("PartName", StringComparison.OrdinalIgnoreCase))
                {
                    return property.Value;
                }
            }

            // With no PartName property, a file name such as "C:\lib\res10k.smb" yields "res10k";
            // with no file name at all the result is "".
            if (!string.IsNullOrEmpty(FileName))
            {
                return Path.GetFileNameWithoutExtension(FileName);
            }

            return "";
        }

        /// <summary>
        /// Builds data structure
        /// </summary>
        public bool Build()
        {
            if (build)
            {
                return true;
            }
            // The walk goes root, then database node, then sheet node, then sheet children; at
            // each level both the Lex-prefixed and the $-prefixed names are accepted.
            foreach (SMBNode nodeRoot in Root.Childs)
            {
                if (nodeRoot.Name.Equals("LexDatabase", StringComparison.OrdinalIgnoreCase) || nodeRoot.Name.Equals("$Database", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (SMBNode nodeDatabase in nodeRoot.Childs)
                    {
                        if (nodeDatabase.Name.Equals("LexSheet", StringComparison.OrdinalIgnoreCase) || nodeDatabase.Name.Equals("$Sheet", StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (SMBNode nodeSheet in nodeDatabase.Childs)
                            {
                                // An unnamed sheet child holds $Property and $PropBox nodes
                                // directly, while a named child is a list node whose items are
                                // matched by their own names.
                                if (string.IsNullOrEmpty(nodeSheet.Name))
                                {
                                    foreach (SMBNode node in nodeSheet.Childs)
                                    {
                                        if (node.Name.Equals("$Property", StringComparison.OrdinalIgnoreCase))
                                        {
                                            PropertySMB p = new PropertySMB(node);
                                            Properties.Add(p);
                                        }
                                        if (node.Name.Equals("$PropBox", StringComparison.OrdinalIgnoreCase))
                                        {
                                            BoxSMB p = new BoxSMB(node);
                                            Boxes.Add(p);
                                        }
                                    }
                                }
                                else
                                {
                                    if (nodeSheet.Name.Equals("$LexPropertyList", StringComparison.OrdinalIgnoreCase))
                                    {
                                        foreach (SMBNode node in nodeSheet.Childs)
                                        {
                                            if (node.Name.Equals("LexProperty", StringComparison.OrdinalIgnoreCase))
                                            {
                                                PropertySMB p = new PropertySMB(node);
                                                Properties.Add(p);
                                            }
                                        }
                                    }
                                    if (nodeSheet.Name.Equals("$LexPropBoxList", StringComparison.OrdinalIgnoreCase))
                                    {
                                        foreach (SMBNode node in nodeSheet.Childs)
                                        {
                                            if (node.Name.Equals("LexPropBox", StringComparison.OrdinalIgnoreCase))
                                            {
                                                BoxSMB p = new BoxSMB(node);
                                                Boxes.Add(p);
                                            }
                                        }
                                    }
                                    if (nodeSheet.Name.Equals("$LexPolylineList", StringComparison.OrdinalIgnoreCase) || nodeSheet.Name.Equals("$PolylineList", StringComparison.OrdinalIgnoreCase))
                                    {
                                        foreach (SMBNode node in nodeSheet.Childs)
                                        {
                                            if (node.Name.Equals("LexPolyline", StringComparison.OrdinalIgnoreCase) || node.Name.Equals("$Polyline", StringComparison.OrdinalIgnoreCase))
                                            {
                                                LineSMB p = new LineSMB(node);
                                                Lines.Add(p);
                                            }
                                        }
                                    }
                                    if (nodeSheet.Name.Equals("$LexPolygonList", StringComparison.OrdinalIgnoreCase) || nodeSheet.Name.Equals("$PolygonList", StringComparison.OrdinalIgnoreCase))
                                    {
                                        foreach (SMBNode node in nodeSheet.Childs)
                                        {
                                            if (node.Name.Equals("LexPolygon", StringComparison.OrdinalIgnoreCase) || node.Name.Equals("$Polygon", StringComparison.OrdinalIgnoreCase))
                                            {
                                                PolygonSMB p = new PolygonSMB(node);
                                                Polygons.Add(p);
                                            }
                                        }
                                    }
                                    if (nodeSheet.Name.Equals("$LexTextList", StringComparison.OrdinalIgnoreCase) || nodeSheet.Name.Equals("$TextList", StringComparison.OrdinalIgnoreCase))
                                    {
                                        foreach (SMBNode node in nodeSheet.Childs)
                                        {
                                            // LexText items are parsed with layout 1 and $Text
                                            // items with layout 11, which changes the rows TextSMB
                                            // reads the font, position and text lines from.
                                            if (node.Name.Equals("LexText", StringComparison.OrdinalIgnoreCase))
                                            {
                                                TextSMB p = new TextSMB(node, 1);
                                                Texts.Add(p);
                                            }
                                            else if (node.Name.Equals("$Text", StringComparison.OrdinalIgnoreCase))
                                            {
                                                TextSMB p = new TextSMB(node, 11);
                                                Texts.Add(p);
                                            }
                                        }
                                    }
                                    if (nodeSheet.Name.Equals("$LexCircleList", StringComparison.OrdinalIgnoreCase) || nodeSheet.Name.Equals("$CircleList", StringComparison.OrdinalIgnoreCase))
                                    {
                                        foreach (SMBNode node in nodeSheet.Childs)
                                        {
                                            if (node.Name.Equals("LexCircle", StringComparison.OrdinalIgnoreCase) || node.Name.Equals("$Circle", StringComparison.OrdinalIgnoreCase))
                                            {
                                                CircleSMB p = new CircleSMB(node);
                                                Circles.Add(p);
                                            }
                                        }
                                    }
                                    if (nodeSheet.Name.Equals("$LexPinList", StringComparison.OrdinalIgnoreCase) || nodeSheet.Name.Equals("$PinList", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // The index restarts at zero for each pin list and counts
                                        // only pin nodes, so pins are numbered 1, 2, 3 and so on;
                                        // PinSMB falls back to this number in PinLabel and
                                        // PinNumber.
                                        int index = 0;
                                        foreach (SMBNode node in nodeSheet.Childs)
                                        {
                                            if (node.Name.Equals("LexSymbPin", StringComparison.OrdinalIgnoreCase) || node.Name.Equals("$Pin", StringComparison.OrdinalIgnoreCase))
                                            {
                                                index += 1;
                                                PinSMB p = new PinSMB(node, index);
                                                Pins.Add(p);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Find Box for Property
            foreach (PropertySMB p in Properties)
            {
                // Each property gets the first box whose PropertyName matches its name ignoring
                // case; later boxes with the same name are not linked, and a property with no
                // match keeps a null Box.
                foreach (BoxSMB b in Boxes)
                {
                    if ( b.PropertyName.Equals(p.Name, StringComparison.OrdinalIgnoreCase) )
                    {
                        p.Box = b;
                        break;
                    }
                }
            }


            foreach (PinSMB pin in Pins)
            {
                // Find Box for Pin Property
                foreach (PropertySMB p in pin.Properties)
                {
                    // Pin properties are matched only against the boxes of the same pin, never
                    // against sheet-level boxes.
                    foreach (BoxSMB b in pin.Boxes)
                    {
                        if (b.PropertyName.Equals(p.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            p.Box = b;
                            break;
                        }
                    }
                }


                // Find pin rotation
                foreach (LineSMB l in Lines)
                {
                    // The rotation comes from a line with an end point exactly on the pin
                    // position: that end point is fPoint and its neighbour on the line is sPoint,
                    // so the segment between them points along the pin.
                    rt_basic.TLocation? fPoint = null;
                    rt_basic.TLocation? sPoint = null;

                    for (int iPoint = 0; iPoint < l.Points.Count; iPoint++)
                    {
                        if ( l.Points[iPoint].X == pin.Position.X && l.Points[iPoint].Y == pin.Position.Y )
                        {
                            fPoint = l.Points[iPoint];
                            if ( l.Points.Count < 2 )
                            {
                                continue;
                            }
                            if ( iPoint == 0 )
                            {
                                // A line with only one point has no neighbour and is skipped
                                // above, so this index is in range.
                                sPoint = l.Points[1];
                            }
                            else if (iPoint == l.Points.Count - 1)
                            {
                                sPoint = l.Points[l.Points.Count-2];
                            }
                            else
                            {
                                // A matching interior point has no single neighbour that shows a
                                // direction, so the scan moves on to later points.
                                continue;
                            }
                            if ( fPoint.Value.X != sPoint.Value.X || fPoint.Value.Y != sPoint.Value.Y )
                            {
                                break;
                            }
                            // A neighbour equal to the end point is a zero-length segment and
                            // gives no direction, so sPoint is cleared and the scan continues.
                            sPoint = null;
                        }
                    }

                    if (fPoint != null && sPoint != null)
                    {
                        // Worked example: a pin at (0,100) whose neighbour is (0,0) has equal X
                        // and a larger Y, so Rot becomes eRotate90; with the neighbour at (0,200)
                        // it becomes eRotate270.
                        if (fPoint.Value.X == sPoint.Value.X)
                        {
                            if (fPoint.Value.Y > sPoint.Value.Y)
                            {
                                pin.Rot = TRotationBy90.eRotate90;
                            }
                            else
                            {
                                pin.Rot = TRotationBy90.eRotate270;
                            }
                            // Breaking out of the line loop keeps the first rotation found; later
                            // lines are not examined for this pin.
                            break;
                        }
                        // A horizontal segment running right of the pin, such as pin (0,0) and
                        // neighbour (100,0), gives eRotate180. A segment running left, or a
                        // diagonal one, sets nothing and the next line is tried, so such a pin
                        // keeps its current Rot.
                        if (fPoint.Value.Y == sPoint.Value.Y && fPoint.Value.X < sPoint.Value.X)
                        {
                            pin.Rot = TRotationBy90.eRotate180;
                            break;
                        }
                    }
                }
            }

            // The flag is set only after the lists and the property-box links are complete.
            build = true;
            return true;
        }
    }
}
