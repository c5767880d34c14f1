/*
 * Sorts a design's cutouts by whether they are route tool path cutouts, depending on the BuildRTP
 * setting. With BuildRTP off, GetRouteToolPathCutouts and GetAllCutouts split the cutouts between
 * them with no overlap; with it on, the first is empty and the second returns every cutout.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Properties;
using Melnotro.Designer.Mechatronic.Utils;

using IErrorHandlingService = Melnotro.Designer.Mechatronic.Contracts.IErrorHandlingService;

namespace Melnotro.Designer.Mechatronic.Core.Windows.Utils
{
    public static class RouteToolPathUtils
    {

        public static IEnumerable<BoardCutout> GetRouteToolPathCutouts(this IDesignData designData)
        {
            return !LocalSettingsUtils.BuildRTP
                ? designData.Cutouts.Where(c => c.IsRouteToolPathCutout())
                : Enumerable.Empty<BoardCutout>();
        }

        public static IEnumerable<BoardCutout> GetAllCutouts(this IDesignData designData)
        {
            // The setting is read once, when the method is called, but the returned sequence is
            // lazy, so Cutouts is walked only when the caller enumerates it.
            var filter = LocalSettingsUtils.BuildRTP
                ? new System.Predicate<BoardCutout>(c => true)
                : new System.Predicate<BoardCutout>(c => !c.IsRouteToolPathCutout());

            return designData.Cutouts.Where(c => filter(c));
        }

        public static void DisplayRouteToolPathInfo(IErrorHandlingService errorHandlingService, IDesignData designData)
        {
            if (!LocalSettingsUtils.BuildRTP)
            {
                return;
            }

            // Reached only with BuildRTP on; the message is logged only if at least one cutout is
            // a route tool path cutout.
            var containsAnyRpt = designData.Cutouts.Any(c => c.IsRouteToolPathCutout());
            if (!containsAnyRpt)
            {
                return;
            }

            errorHandlingService.LogError(LocalizedStrings.InformationBuildRTPisON, null, LogEntry.LogType.GenericInfo);
        }
    }
}
