/*
 * Supplies the multiboard tree view model with a fixed set of sample items for design mode.
 * CreateTestViewModels yields sixteen flat items, each wrapping a data object, and the hierarchy
 * is expressed only through ParentId values. There is one assembly with two sub-assemblies under
 * it, each holding a layer and components, plus four step files directly under the assembly. The
 * constructor passes the iterator to MultiboardTreeViewModel, so the items are created when the
 * base class enumerates it.
 */
using Melnotro.OptionsPages.Service.Models.MultiboardAssembly;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly;

public class MutiboardTreeViewModelDesignMode : MultiboardTreeViewModel
{
    /// <summary>
    /// An iterator, so every enumeration builds new view model instances rather than reusing
    /// earlier ones.
    /// </summary>
    private static IEnumerable<IMultiboardAssemblyTreeItemViewModel> CreateTestViewModels()
    {
        var assembly = new MultiboardAssemblyViewModel(new MultiboardAssemblyData
        {
            Id = "77B9A581 - 0F0E-4B74 - 8D36 - 96C0D12A586B",
            Name = "PCB assembly A",
            IsVisible = true,
            IsLocked = false,
            ParentId = ""
        })
        {
            // The assembly, sub-assemblies, layers and components are all set expanded; the step
            // files keep their default.
            IsExpanded = true
        };
        yield return assembly;

        // ParentId is read from the parent view model's Id property, which links this sub-assembly
        // to the assembly yielded above.
        var pcbSubAssemblyA = new MultiboardSubAssemblyViewModel(new MultiboardSubAssemblyData
        {
            Id = "F4CAAC6F - 2721 - 4488 - 8A15 - 4E06445A4839",
            Name = "PCB sub-assembly A",
            IsVisible = true,
            IsLocked = false,
            ParentId = assembly.Id
        })
        {
            IsExpanded = true
        };
        yield return pcbSubAssemblyA;

        // This layer and the six components below all name sub-assembly A as parent, against one
        // layer and one component under sub-assembly B.
        yield return new MultiboardLayerViewModelBase(new MultiboardLayerData
        {
            Id = "1",
            Name = "PCB base A",
            IsVisible = true,
            IsLocked = true,
            ParentId = pcbSubAssemblyA.Id
        })
        {
            IsExpanded = true
        };

        // Components A to F under sub-assembly A cover all four visible/locked combinations: A, B
        // and D are visible and locked, C is hidden and locked, E is hidden and unlocked, and F is
        // visible and unlocked.
        yield return new MultiboardComponentViewModel(new MultiboardComponentData
        {
            Id = "2",
            Name = "Component A",
            IsVisible = true,
            IsLocked = true,
            ParentId = pcbSubAssemblyA.Id
        })
        {
            IsExpanded = true
        };

        yield return new MultiboardComponentViewModel(new MultiboardComponentData
        {
            Id = "3",
            Name = "Component B",
            IsVisible = true,
            IsLocked = true,
            ParentId = pcbSubAssemblyA.Id
        })
        {
            IsExpanded = true
        };

        yield return new MultiboardComponentViewModel(new MultiboardComponentData
        {
            Id = "4",
            Name = "Component C",
            IsVisible = false,
            IsLocked = true,
            ParentId = pcbSubAssemblyA.Id
        })
        {
            IsExpanded = true
        };

        yield return new MultiboardComponentViewModel(new MultiboardComponentData
        {
            Id = "5",
            Name = "Component D",
            IsVisible = true,
            IsLocked = true,
            ParentId = pcbSubAssemblyA.Id
        })
        {
            IsExpanded = true
        };

        yield return new MultiboardComponentViewModel(new MultiboardComponentData
        {
            Id = "6",
            Name = "Component E",
            IsVisible = false,
            IsLocked = false,
            ParentId = pcbSubAssemblyA.Id
        })
        {
            IsExpanded = true
        };

        yield return new MultiboardComponentViewModel(new MultiboardComponentData
        {
            Id = "7",
            Name = "Component F",
            IsVisible = true,
            IsLocked = false,
            ParentId = pcbSubAssemblyA.Id
        })
        {
            IsExpanded = true
        };

        var pcbSubAssemblyB = new MultiboardSubAssemblyViewModel(new MultiboardSubAssemblyData
        {
            Id = "AC8232E6 - 3901 - 4AD5 - 8412 - 2FAC94A875AB",
            Name = "PCB sub-assembly B",
            IsVisible = true,
            IsLocked = false,
            ParentId = assembly.Id
        })
        {
            IsExpanded = true
        };
        yield return pcbSubAssemblyB;

        // Layer B is the only layer that is hidden and unlocked.
        yield return new MultiboardLayerViewModelBase(new MultiboardLayerData
        {
            Id = "8",
            Name = "PCB base B",
            IsVisible = false,
            IsLocked = false,
            ParentId = pcbSubAssemblyB.Id
        })
        {
            IsExpanded = true
        };

        // Reuses the name Component A with a different Id, so names are not unique across the
        // sample; only the Ids tell the two apart.
        yield return new MultiboardComponentViewModel(new MultiboardComponentData
        {
            Id = "9",
            Name = "Component A",
            IsVisible = true,
            IsLocked = false,
            ParentId = pcbSubAssemblyB.Id
        })
        {
            IsExpanded = true
        };

        // The four step files share one name and the same settings and differ only by Id; they sit
        // directly under the assembly and set no IsExpanded.
        yield return new MultiboardStepFileViewModel(new MultiboardStepFileData
        {
            Id = "10",
            Name = "Step File",
            IsVisible = true,
            IsLocked = true,
            ParentId = assembly.Id
        });

        yield return new MultiboardStepFileViewModel(new MultiboardStepFileData
        {
            Id = "11",
            Name = "Step File",
            IsVisible = true,
            IsLocked = true,
            ParentId = assembly.Id
        });

        yield return new MultiboardStepFileViewModel(new MultiboardStepFileData
        {
            Id = "12",
            Name = "Step File",
            IsVisible = true,
            IsLocked = true,
            ParentId = assembly.Id
        });

        yield return new MultiboardStepFileViewModel(new MultiboardStepFileData
        {
            Id = "13",
            Name = "Step File",
            IsVisible = true,
            IsLocked = true,
            ParentId = assembly.Id
        });

    }

    /// <summary>
    /// The base class receives the lazy sequence rather than a list, so no sample item is built
    /// until it is enumerated.
    /// </summary>
    public MutiboardTreeViewModelDesignMode() : base(CreateTestViewModels())
    {
    }
}
