/*
 * Reuse item built from only a name and description, with empty creator names and
 * DateTime.MinValue dates. Callers add its parameters and models to the lists afterwards, and its
 * kind follows the first model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.DesignReuse.Contracts.Enums;
using RT_ClientServerInterface;
using IReuseItem = Melnotro.DesignReuse.Contracts.Interfaces.Models.IReuseItem;
using IReuseItemParameter = Melnotro.DesignReuse.Contracts.Interfaces.Models.IReuseItemParameter;
using ISnippet = Melnotro.DesignReuse.Contracts.Interfaces.Models.ISnippet;

namespace Melnotro.DesignReuse.Contracts.Models
{
    public class LocalReuseItem : DesignReuseTreeItem, IReuseItem
    {
        public LocalReuseItem(string name, string description)
            : base(name, description, string.Empty, DateTime.MinValue, string.Empty, DateTime.MinValue)
        {
        }

        public List<IReuseItemParameter> ParameterList { get; } = new List<IReuseItemParameter>();

        public List<ISnippet> ModelList { get; } = new List<ISnippet>();

        public override TreeItemType ItemType
        {
            get
            {
                // Schematic and PCB snippet kinds map directly, and any other kind counts as a
                // reuse block. ModelList must hold at least one entry, because the first element
                // is dereferenced.
                switch (ModelList.FirstOrDefault().Kind)
                {
                    case TReuseModelKind.SchSnippet:
                        return TreeItemType.SchSnippet;
                    case TReuseModelKind.PCBSnippet:
                        return TreeItemType.PcbSnippet;
                    default:
                        return TreeItemType.ReuseBlock;
                }
            }
        }
    }
}
