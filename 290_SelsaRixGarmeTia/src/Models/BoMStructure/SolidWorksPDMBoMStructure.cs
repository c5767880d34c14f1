/*
 * A variant BoM layout whose document reuses the common document but overrides Init, so
 * generationParams holds a derived GenerationParams with extra layout, vault, file and
 * file-version strings. It does not inherit the common wrapper and declares its own bomdocument
 * list.
 */
using static SelsaRix.GarmeTia.JSONSerializer;
using System.Collections.Generic;

namespace SelsaRix.GarmeTia.Models.BoMStructure
{
	public class SolidWorksPDMBoMStructure
	{
		public class BoMDocument : CommonBoMStructure.BoMDocument
		{
			public class GenerationParams : CommonBoMStructure.BoMDocument.GenerationParams
			{
                public string bomLayout;
                public string vaultId;
                public string fileId;
                public string fileVersion;
			}

            /// <summary>
            /// This runs from the base constructor, so the field holds the derived type from
            /// construction on. The field is still declared with the base type, so code must cast
            /// it to reach the extra members.
            /// </summary>
            protected override void Init()
            {
                generationParams = new GenerationParams();
            }
		} 

        public List<BoMDocument> bomdocument;
	}
}
