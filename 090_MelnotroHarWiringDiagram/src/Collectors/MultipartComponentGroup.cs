/*
 * Gathers harness components that share a designator into one multipart group, capping the group
 * at a given number of parts and allowing at most one component per part id. Callers ask
 * CanAddComponent before AddComponent, because AddComponent enforces neither limit.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.WiringDiagram.Collectors
{
    public class MultipartComponentGroup
    {
        private readonly List<HarnessComponent> parts = [];
        private readonly HashSet<int> occupiedParts = [];
        private readonly int maxPartCount;

        public string Designator { get; }
        public IList<HarnessComponent> Parts => parts;

        public MultipartComponentGroup(string designator, int maxPartCount)
        {
            Designator = designator;
            this.maxPartCount = maxPartCount;
        }

        public bool CanAddComponent(HarnessComponent harnessComponent)
        {
            // A designator containing '?' admits exactly one component, whatever maxPartCount is
            // or what part id the component has.
            if (Designator.Contains('?'))
            {
                return parts.Count < 1;
            }

            return parts.Count < maxPartCount && !occupiedParts.Contains(harnessComponent.CurrentPartId);
        }

        /// <summary>
        /// The part id is recorded so that later CanAddComponent and IsOccupiedParts calls reject
        /// or report it.
        /// </summary>
        public void AddComponent(HarnessComponent harnessComponent)
        {
            parts.Add(harnessComponent);
            occupiedParts.Add(harnessComponent.CurrentPartId);
        }

        public bool IsOccupiedParts(int id)
        {
            return occupiedParts.Contains(id);
        }
    }
}
