/*
 * Placed symbol instance whose reference, value and footprint come from field objects created in
 * the constructor. Orientation arrives as four integers: SetOrientation looks them up among eight
 * stored arrays and turns the match into Rotation and Mirror. The Transform property maps those
 * two back to a SchOrientation each time it is read.
 */
using System.Collections.Generic;

namespace KiCadLib.SCH
{
    class SchCmpInstance : SchCmpBase
    {
        #region Constructor.....................................................
        public SchCmpInstance(string version)
        {
            KicadVersion = version;
            ReferenceField = new SymField(version, 0);
            ValueField = new SymField(version, 1);
            PcbFootprintField = new SymField(version, 2);
            UserDocLinkField = new SymField(version, 3);
            UnitNumber = 1;
            AlternateNumber = 1;
            UserFields = new List<SymField>();
            Pins = new List<SchCmpInstancePin>();
        }
        #endregion

        #region Properties......................................................
        public string KicadVersion { get; set; }

        /// <summary>
        /// Reads come from ReferenceField, as Value and Footprint below come from their fields. To
        /// change them, edit the field objects, because the inherited setter stores into the base
        /// property, which these getters do not read.
        /// </summary>
        public override string Reference
        {
            get { return ReferenceField.Value;  }
        }

        public override string Value
        {
            get { return ValueField.Value; }
        }

        public override string Footprint
        {
            get { return PcbFootprintField.Value; }
        }

        public int UnitNumber { get; set; }
        public int AlternateNumber { get; set; }

        public bool IncludeInBom { get; set; }
        public bool IncludeOnBoard { get; set; }

        public Pt Position { get; set; }

        public SymField ReferenceField { get; set; }
        public SymField ValueField { get; set; }
        public SymField PcbFootprintField { get; set; }
        public SymField UserDocLinkField { get; set; }
        public List<SymField> UserFields { get; set; }

        public int Rotation { get; set; }
        public bool Mirror { get; set; }
        public Transform Transform { get { return GetTransform(); } }
        public List<SchCmpInstancePin> Pins { get; set; }

        public List<SchAlternateRef> AltRefs { get; } =
            new List<SchAlternateRef>();

        // Is Position and Orientation determined automatically, for instance
        // because of anchored instance text or pin label etc., that might
        // break the placement of the symbol.
        public bool FieldsAutoplaced { get; set; }

        #endregion

        #region Orientations....................................................
        /// <summary>
        /// Each array holds x0, x1, y0, y1 in SetOrientation's argument order; all eight differ, so
        /// at most one can match.
        /// </summary>
        private static readonly int[] Rotate0 = { 1, 0, 0, -1 };
        private static readonly int[] Rotate90 = { 0, -1, -1, 0 };
        private static readonly int[] Rotate180 = { -1, 0, 0, 1 };
        private static readonly int[] Rotate270 = { 0, 1, 1, 0 };
        private static readonly int[] Rotate0Mirror = { 1, 0, 0, 1 };
        private static readonly int[] Rotate90Mirror = { 0, -1, 1, 0 };
        private static readonly int[] Rotate180Mirror = { -1, 0, 0, -1 };
        private static readonly int[] Rotate270Mirror = { 0, 1, -1, 0 };

        /// <summary>
        /// Order carries meaning: indices 0 to 3 are the unmirrored 0, 90, 180 and 270 cases, and 4
        /// to 7 are the mirrored ones in the same order, which the index arithmetic in
        /// SetOrientation relies on.
        /// </summary>
        private List<int[]> orientations = new List<int[]>
        {
             Rotate0, Rotate90, Rotate180, Rotate270,
             Rotate0Mirror, Rotate90Mirror, Rotate180Mirror, Rotate270Mirror
        };
        #endregion

        #region Public methods..................................................
        public void SetOrientation(int x0, int x1, int y0, int y1)
        {
            // Reset first so that four values matching no entry yield 0 degrees, unmirrored.
            Rotation = 0;
            Mirror = false;
            for (int i = 0; i < orientations.Count; i++)
            {
                if (x0 == orientations[i][0] && x1 == orientations[i][1] &&
                    y0 == orientations[i][2] && y1 == orientations[i][3])
                {
                    // Example: (0, -1, 1, 0) matches index 5, giving Rotation 90 and Mirror true.
                    Rotation = (i % 4) * 90;
                    if (i > 3)
                    {
                        Mirror = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new Transform on every read; Origin shares the Position object rather than
        /// copying it, and both scale points start at (0, 0).
        /// </summary>
        private Transform GetTransform()
        {
            Transform transform = new Transform();
            transform.Origin = Position;
            transform.ScaleX = new Pt(0, 0);
            transform.ScaleY = new Pt(0, 0);

            // Mirrored 0 maps to MX and mirrored 180 to MY; mirrored 90 and 270 map to MXR90 and
            // MYR90. Rotation is publicly settable, so any value other than these four angles
            // gives UNKNOWN.
            switch (Rotation)
            {
                case 0:
                    transform.Orientation = Mirror ? 
                        SchOrientation.MX :
                        SchOrientation.R0;
                    break;
                case 90:
                    transform.Orientation = Mirror ? 
                        SchOrientation.MXR90 :
                        SchOrientation.R90;
                    break;
                case 180:
                    transform.Orientation = Mirror ? 
                        SchOrientation.MY :
                        SchOrientation.R180;
                    break;
                case 270:
                    transform.Orientation = Mirror ? 
                        SchOrientation.MYR90 :
                        SchOrientation.R270;
                    break;
                default:
                    transform.Orientation = SchOrientation.UNKNOWN;
                    break;
            }
            return transform;
        }
        #endregion
    }
}
