/*
 * Adds no state or behaviour of its own; both constructors only pass the note data, or the note
 * being copied, on to HarnessTextFrameBase.
 */
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Base.Design;

public abstract class HarnessNoteBase : HarnessTextFrameBase {

	protected HarnessNoteBase(Layer2Id id, ISchDataNote dataObject) : base(id, dataObject) {
        
    }

	protected HarnessNoteBase(HarnessNoteBase harnessNote) : base(harnessNote) {
        
    }

	#region Methods
	
	

	#endregion

	#region Utility

	#endregion
	#region Internal Details

	#endregion
}
