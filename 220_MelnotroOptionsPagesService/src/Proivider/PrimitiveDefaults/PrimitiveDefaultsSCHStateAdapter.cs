/*
 * Binds two schematic preferences to the "OverrideLibraryPrimitive" property. One is bound on the
 * Designator primitive page, the other on the Comment page. The getter and setter lambdas reach
 * the preferences lazily through the server module resolved by the base class.
 */
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;

public class PrimitiveDefaultsSCHStateAdapter : PrimitiveDefaultsStateAdapter<ISch_ServerInterface>
{
    /// <summary>
    /// The base constructor calls GetStateDescriptions. That is harmless here because the lambdas
    /// read Preferences only when invoked, never while the adapter is built.
    /// </summary>
    public PrimitiveDefaultsSCHStateAdapter(string serverName) : base(serverName)
    { }

    private ISch_Preferences Preferences =>
        preferences ?? (preferences = ServerModule.GetState_SchPreferences());

    private ISch_Preferences preferences = null;

    protected override IEnumerable<PrimitiveDefaultsStateDescription> GetStateDescriptions()
    {
        // The setter casts with (bool), so the view model must hold a boxed bool for this property
        // when changes are applied.
        yield return new PrimitiveDefaultsStateDescription("Designator", "OverrideLibraryPrimitive",
            () => Preferences.Get_DefaultPrimOverridesLibraryDesignator(),
            (val) => Preferences.Set_DefaultPrimOverridesLibraryDesignator((bool)val));

        yield return new PrimitiveDefaultsStateDescription("Comment", "OverrideLibraryPrimitive",
            () => Preferences.Get_DefaultPrimOverridesLibraryComment(),
            (val) => Preferences.Set_DefaultPrimOverridesLibraryComment((bool)val));
    }
}
