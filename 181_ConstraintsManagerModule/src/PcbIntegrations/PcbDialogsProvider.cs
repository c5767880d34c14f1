/*
 * Opens the PCB expression builder and expression helper dialogs against the board that the
 * injected repository reports as the source board. It also reports that the class explorer is
 * supported. Both dialog methods return false when the source board is not an IPCB_BoardEx, and
 * then leave their default result.
 */
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.Services;

namespace ConstraintsManager.Module.PcbIntegrations;

internal class PcbDialogsProvider : BaseDialogProvider
{
    private readonly IDataProviderRepository dataProviderRepository;

    public PcbDialogsProvider(IDataProviderRepository dataProviderRepository)
    {
        this.dataProviderRepository = dataProviderRepository;
    }

    public override bool OpenExpressionBuilder(out string result)
    {
        result = string.Empty;
        if (dataProviderRepository.GetSourceBoard() is not RT_PCB.IPCB_BoardEx board)
        {
            return false;
        }

        return board.GetExpressionManager().ShowExpressionBuilder(board as RT_PCB.IPCB_Board, out result);
    }

    public override bool OpenExpressionHelper(string initialExpression, out string result)
    {
        // Seeding result with the input means that a missing board hands the caller back its
        // expression unchanged.
        result = initialExpression;
        if (dataProviderRepository.GetSourceBoard() is not RT_PCB.IPCB_BoardEx board)
        {
            return false;
        }

        return board.GetExpressionManager().ShowExpressionHelper(initialExpression, board as RT_PCB.IPCB_Board, out result);
    }

    public override bool SupportClassExplorer()
    {
        return true;
    }
}
