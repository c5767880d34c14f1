namespace Melnotro.Sch.DataModel.Utils.RecordReplayTool
{
    /// <summary>
    /// What a recorded drag holds: the kind of drag, the clicked position and how the drag started.
    /// Its text is the host's parameter form (Name=Value pairs joined by '|').
    /// </summary>
    public class ObjectDraggerRRDtO
    {
        public string ActionName { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public bool ChooseLocation { get; set; }

        public bool ClickAndHold { get; set; }

        public override string ToString()
            => $"ActionName={ActionName}|X={X}|Y={Y}|ChooseLocation={ChooseLocation}|ClickAndHold={ClickAndHold}";
    }
}
