/*
 * Provides helpers that set numeric attributes on schematic objects and open a browser for
 * released items through the client's EDesignData server module. SetFloatAttribute writes a double
 * straight to an arc angle or a pin delay. SetCoordAttributeFromString parses text in the owning
 * document's unit system and passes the result to SetOrdinalAttribute.
 */
using OccProxy;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Utilities;
using Rt_EDMS;
using Rt_EDMSInterfaces;
using Rt_Schematic;
using SCHInterfaces;
using Rt_EDesignData;
using EDP;
using Melnotro.Sch.Base.Analytics;
using Rt_RationalVelocity;
using Rt_SchematicSheetObjects;
using System.Collections.Concurrent;
using NLog;
using RT_ClientServerInterface;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {

        private static bool BrowseReleasedItems(ref string vaultGuid, ref string itemGuid, ref string revisionGuid, string caption, TBrowseItemsOptionSet options)
        {
            // With no IClient registered, it returns false at once and the ref GUIDs keep their
            // incoming values.
            var client = IoCProvider.ResolveOptional<IClient>();
            if (client == null) return false;
            // The using block disposes the wrapper only after the browse call has returned its
            // result.
            using (var eDesignDataWrapper = new ComWrapperExt<IEDesignDataInterface>(client.GetServerModuleByName("EDesignData") as IEDesignDataInterface, client, false))
            {
            IEDesignDataInterface edesignInterface = eDesignDataWrapper.Value;
            // A null interface or release manager makes the result false through the trailing ??
            // false.
            return edesignInterface?.GetState_ReleaseManager()?.BrowseReleasedItems(ref vaultGuid, ref itemGuid, ref revisionGuid, caption, options, "CB22DA24-E317-11DF-B822-12313F0024A2", "CA9FB298-E317-11DF-B822-12313F0024A2|28E8A24F-56A4-4384-93B1-BEC0FB2687AD", string.Empty) ?? false;
            }
        }

        public static void SetFloatAttribute(IBasicContainer basicContainer, TObjectAttribute attribute, double value)
        {
            // Any other attribute value, or a container of the wrong type, is ignored without an
            // error.
            switch ((int)attribute)
            {
                case 17:
                    if (basicContainer is IArc arc)
                    {
                        arc.SetState_StartAngle(value);
                    }
                    break;
                case 18:
                    if (basicContainer is IArc arc2)
                    {
                        arc2.SetState_EndAngle(value);
                    }
                    break;
                case 171:
                    if (basicContainer is ISchPin pin)
                    {
                        pin.SetState_PropagationDelay(value);
                    }
                    break;
            }
        }

        public static void SetCoordAttributeFromString(IBasicContainer basicContainer, TObjectAttribute attribute, string value)
        {
            // The unit is passed by ref, so the parse call can change it, but the code does not
            // read it afterwards.
            RT_PCB.TUnit unit = (RT_PCB.TUnit)(byte)(int)basicContainer.GetOwnerDocumentUnitSystem();
            EDP.Utils.StringToCoordUnit(value, out var value2, ref unit);
            SetOrdinalAttribute(basicContainer, attribute, value2);
        }
    }
}
