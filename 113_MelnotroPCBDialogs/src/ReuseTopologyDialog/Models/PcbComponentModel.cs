/*
 * Wraps a PCB component and copies its name, library reference, comment and pattern into read-only
 * strings when it is built. Two models are equal when their wrapped components are equal, whatever
 * the copied strings hold.
 */
using System;
using Melnotro.Plugins.ReuseTopology.PcbPrimitives;
using Melnotro.Data.Dimensional;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Models
{
    public class PcbComponentModel
    {                             
        public static bool operator ==(PcbComponentModel a, PcbComponentModel b)
        {
            // Checking references first makes two nulls equal; the null check after it keeps a
            // single null from reaching Equals.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }
            return a.Equals(b);
        }
        public static bool operator !=(PcbComponentModel a, PcbComponentModel b) => !(a == b);

        internal PcbComponentModel(PcbComponent pcbComponent)
        {
            // A null component throws at the next line, when its Name is read.
            this.Component = pcbComponent;
            this.Designator = pcbComponent.Name;
            this.DesignItemId = pcbComponent.SourceLibReference;
            this.Comment = pcbComponent.Comment;
            this.Footprint = pcbComponent.Pattern;
        }

        public PcbComponent Component { get; }
        public string Designator { get; }
        public string DesignItemId { get; }
        public string Comment { get; }
        public string Footprint { get; }

        public override bool Equals(object obj)
        {
            // Comparing exact types means an instance of a subclass never equals a base instance.
            if (obj is null || GetType() != obj.GetType())
            {
                return false;
            }
            PcbComponentModel selected = (PcbComponentModel)obj;
            return Equals(this.Component, selected.Component);
        }
        /// <summary>
        /// The hash follows Component so that equal models hash alike. A null component falls back
        /// to the object's own identity hash.
        /// </summary>
        public override int GetHashCode() => Component?.GetHashCode() ?? base.GetHashCode();
    }    
}
