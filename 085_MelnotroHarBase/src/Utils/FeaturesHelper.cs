 /*
  * Reports whether the harness-source internal option is on, reading it once and caching the
  * answer.
  */
 #nullable enable
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;

namespace Melnotro.Har.Base.Utils;
public static class FeaturesHelper
{
    private static bool? harnessSourceEnabled;

    public static bool IsHarnessSourceEnabled()
    {
        if (harnessSourceEnabled.HasValue)
            return harnessSourceEnabled.Value;

        const string optionName = "MBS.HarnessSource";
        IInternalOptions? internalOptions = IoCProvider.ResolveOptional<IClient>()?.GetInternalOptions();
        // With no client or options the result is false but is not cached, so the next call checks
        // again.
        if (internalOptions is null)
            return false;
        harnessSourceEnabled = internalOptions.OptionExists(optionName) && internalOptions.ReadBoolean(optionName);
        return harnessSourceEnabled.Value;
    }
}
