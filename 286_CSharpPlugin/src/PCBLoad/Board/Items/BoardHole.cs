namespace CSharpPlugin.PCBLoad.Board.Items
{
    /// <summary>
    /// отверстие (переходное отверстие, монтажное отверстие, отверстие под корпус,  технологическое отверстие)
    /// </summary>
    public class BoardHole
    {
        /// <summary>
        /// координаты центра отверстия
        /// </summary>
        public BoardPoint Location { get; set; }

        /// <summary>
        /// угол поворота
        /// </summary>
        public double Rotation { get; set; }

        /// <summary>
        /// диаметр отверстия
        /// </summary>
        public int HoleDiameter { get; set; }

        /// <summary>
        /// диаметр слоя полигона меди
        /// </summary>
        public int CopperDiameter { get; set; }

        /// <summary>
        /// если пазы, то ширина и высота их
        /// </summary>
        public BoardPoint Size { get; set; }

        /// <summary>
        /// тип отверстия
        /// </summary>
        public HoleType HoleType { get; set; }

        /// <summary>
        /// слой начала
        /// </summary>
        public uint StartLayerV7ID { get; set; }

        /// <summary>
        /// слой конца
        /// </summary>
        public uint EndLayerV7ID { get; set; }

        /// <summary>
        /// если медн полигон по отверстию, то истина
        /// </summary>
        public bool IsPlated { get; set; }

        /// <summary>
        /// если отверстие относится к цепи, то идентификатор цепи, для сквозных и глухих переходных отверстий и медного покрытия внутри сквозных монтажных отверстий
        /// </summary>
        public int InternalNetID { get; set; }

        /// <summary>
        /// Region this hole is assigned to.
        /// </summary>
        public int RegionID { get; set; }


        /// <summary>
        /// является ли это отверстие переходным
        /// </summary>
        public bool IsVia { get; set; }


        /// <summary>
        /// Tenting flags for the top and bottom sides.
        /// </summary>
        public bool IsTentingTop { get; set; }


        public bool IsTentingBottom { get; set; }

        /// <summary>
        /// тип переходного отверстия, если оно является простым
        /// </summary>
        public RT_PCB.TDrillLayerPairType ViaType { get; set; }
    }
}
