namespace ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// The board the rules are edited against (the data provider's board provider on a board
    /// document): the host's board, or another board document chosen by its path.
    /// </summary>
    public interface IPcbBoardProvider
    {
        string BoardDocumentName { get; }

        RT_PCB.IPCB_Board GetBoard(bool skipVerification = false);

        void SetBaseBoard(RT_PCB.IPCB_Board board);
    }
}
