/*
 * Flags a net that mixes items with two given connection codes. The code pair drives suppression
 * through the net's connection-pair settings and through NoERC directives, and the reporting level
 * comes from the pair as well. ViolationManager's suppress parameters use the same pair for this
 * type.
 */
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Related object 0 is the net. The items that carry either code follow it. The scan checks
    /// every item of the net. When a matching item exists, the location comes
    /// from the first of them.
    /// </summary>
    internal class Violation_DifferentConnectionCodesOnNet : Violation
    {
        public Violation_DifferentConnectionCodesOnNet(Connective aDocument, Net aNet, TConnectionCode aConnectionCode1, TConnectionCode aConnectionCode2) : base(aDocument, TErrorKind.eNetItemConnectionCode)
        {
            Net = aNet;
            ConnectionCode1 = aConnectionCode1;
            ConnectionCode2 = aConnectionCode2;
            AddRelatedObject(Net);
            for (int i = 0, loopTo = Net.NetItems.Count; i < loopTo; i++)
            {
                NetItem ni = (NetItem)Net.NetItems[i];
                if (ni != null)
                {
                    // An item is kept if its code matches either member of the pair, whatever the
                    // order.
                    TConnectionCode cc = ni.GetState_ConnectionCode();
                    if (cc == ConnectionCode1 || cc == ConnectionCode2)
                    {
                        AddRelatedObject(ni);
                    }
                }
            }

            if (RelatedObjects.Count > 1)
            {
                Location = ((Connective)RelatedObjects[1]).Location;
            }
        }

        public Net Net { get; private set; }

        public TConnectionCode ConnectionCode1 { get; private set; }

        public TConnectionCode ConnectionCode2 { get; private set; }

        public override string GetState_ErrorDetails()
        {
            string str_cc1 = cConnectionCodeStrings[ConnectionCode1];
            string str_cc2 = cConnectionCodeStrings[ConnectionCode2];
            // The loop starts at 1 to skip the net. A comma goes between item names but not after
            // the last, e.g. net N1 with items X and Y gives "N1 contains <code1> and <code2>
            // objects (X,Y)", and a net with no matching items ends in "()".
            string lDetailString = Net.GetState_FullNetName() + " contains " + str_cc1 + " and " + str_cc2 + " objects (";
            for (int i = 1, loopTo = RelatedObjects.Count; i < loopTo; i++)
            {
                lDetailString += ((NetItem)RelatedObjects[i]).GetState_TreeDescriptorString();
                if (i != RelatedObjects.Count - 1)
                {
                    lDetailString += ",";
                }
            }

            lDetailString += ")";
            return lDetailString;
        }

        /// <summary>
        /// Asks the net whether the ordered pair (ConnectionCode1, ConnectionCode2) is suppressed.
        /// </summary>
        protected override bool IsSuppressed()
        {
            return Net.IsConnectionPairSuppressed(ConnectionCode1, ConnectionCode2);
        }

        /// <summary>
        /// Only directives whose SCH entity is a NoERC entity count. Their suppressed-pair string
        /// is loaded into a code-by-code matrix and read at [ConnectionCode1, ConnectionCode2], so
        /// only that order is checked. ViolationRecord calls this for each saved directive on a
        /// suppressed net.
        /// </summary>
        public override bool IsNoERCASuppressor(Directive aDirective)
        {
            bool[,] cpl = new bool[17, 17];
            bool result = false;
            if (aDirective.SCHEntity != null && ((DirectiveSCHEntity)aDirective.SCHEntity).IsNoERC)
            {
                WorkspaceUtils.SetConnectionPairArrayFromString(ref cpl, ((DirectiveSCHEntity)aDirective.SCHEntity).StrConnectionPairsToSuppress);
                result = cpl[(int)ConnectionCode1, (int)ConnectionCode2];
            }

            return result;
        }

        /// <summary>
        /// The level depends on the net and the code pair, not on a fixed value for the kind.
        /// </summary>
        public override TErrorLevel ErrorLevel()
        {
            return GetReportingLevelForConnection(Net, ConnectionCode1, ConnectionCode2);
        }
    }
}
