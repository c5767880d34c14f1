/*
 * Handles only the fill-auto-junction event for V5 sheet saves, through the shared base method;
 * every other code returns false.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers;

public class SchSheetV5SaveEventHandler : SchSheetSaveEventHandler
	{
	/// <summary>
	/// Fixed at construction and false unless the caller passes true.
	/// </summary>
	public bool AsTemplate { get; }

	public SchSheetV5SaveEventHandler(bool provideStatus, bool asTemplate = false) :
		base(provideStatus)
	{
		AsTemplate = asTemplate;
	}
		
	public override bool HandleEvent(int argCode, ISchDataEvent argEvent)
	{
		if (argEvent == null)
			{
			return false;
			}
		
		switch (argCode)
			{
				case RT_SchDataModel.Consts.cSchDataEventCodeFillAutoJunctionList:
					return HandleFillAutoJunctionListEvent(argEvent as ISchDataFillAutoJunctionListEvent);
			default:
				return false;
		}
	}
}
