namespace CRLib.PCB
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Library footprint; the primitives it contains use coordinates relative to the footprint.
    /// </summary>
    internal class PCBFootprint : PCBContainer
    {
        /// <summary>
        /// [OPTIONAL]
        /// Asterisk at the beginning of a line that is complemented with TEST, HOLE, PAD, etc. 
        /// When this character is placed 
        ///	as the first character of a Library Footprint Name or Library Pad Name, 
        ///	outside layers can be placed on an outside layer of the Pad setting 
        ///	without losing the relationship with inside layers. 
        ///	If this character is used for a through hole pad at the part creation stage, 
        ///	"IS-THROUGH-PAD" is written in the SET file. 
        /// That means, when this pad moves from the PWB to a schematic, 
        ///	"PIN-THROUGH" attribute is added to PIN. 
        ///	In this manner, a through hole pad can be distinguished for processing 
        ///	through iteration and other functions. 
        ///	If ALL is selected when you use the Generate Silkscreen function of ECAD, 
        ///	this asterisk is added to Pad Names. 
        /// By selecting "SELECT/CUSTOM/SHAPE NAME", 
        ///	you can see the Footprint Name without the asterisk. 
        /// $TEST: This line indicates that example pad will be applied. 
        /// $HOLE: When HOLE_PAD is specified in HIDE/UNHIDE-PART, 
        ///	you can hide or show pins greater than or equal 
        ///	to the New Hole Diameter specified in the CUSTOM PAD SETUP. 
        ///	If the Pad property corresponding 
        ///	to the Footprint Name has "TEST" specified, 
        ///	that line is invalid. 
        /// GT(Gate) information for each Pin of each Part 
        ///	can be imported to a "LIBRARY FILE". 
        ///	GateNumberInfo (gt2, gt3, gt4, etc.), 
        ///	is added between the "Library Pad Name" and 
        ///	"Newly Created Hole Diameter" in the PCB data of .pad 
        ///	or SET file in a .lib (library) file. 
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// [OPTIONAL? #unittest]
        /// Version of FOOTPRINT
        /// </summary>
        public int? Uver { get; set; }

        /// <summary>
        /// [OPTIONAL? #unittest]
        /// Rectangle that shows the placement range of FOOTPRINT, 
        ///	Package outline originates from AREA. 
        /// </summary>
        public CoordRect Area { get; set; }

        /// <summary>
        /// [OPTIONAL? #unittest]
        /// Defines FOOTPRINT origin 
        ///	from which coordinates of all FOOTPRINT entities are specified.
        /// </summary>
        public CoordPoint Grid { get; set; }

        /// <summary>
        /// [OPTIONAL? #unittest]]
        /// Rectangle of Package outline. 
        /// </summary>
        public CoordRect MinRect { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// Pad can be flipped vertically and still retain correct rotation mark.
        /// </summary>
        public bool Polarity { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// CAD import file for panelization.
        /// </summary>
        public bool PanelUse { get; set; }

        /// <summary>
        /// [OPTIONAL? #unittest]
        /// Rectangle of Thermal Via smallest on parts pattern in Reverse side. 
        /// </summary>
        public CoordRect HeelprintMinRect { get; set; }

        public PCBFootprintLibrary Library { get; private set; }

        public PCBFootprint(PCBFootprintLibrary library, int tag)
            : base(tag)
        {
            Library = library;
        }

        public override string ToString() => $"Footprint {Name}";
    }

    // This class holds footprints in associative collection where key is name of the footprint. 
    internal class PCBFootprintList : Dictionary<string, PCBFootprint>
    {
        public void Add(PCBFootprint footprint){
            base.Add(footprint.Name, footprint);
        }
    }
} // namespace CRLib.PCB
