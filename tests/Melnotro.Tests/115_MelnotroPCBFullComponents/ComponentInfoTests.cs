using System;
using System.Collections.Generic;
using Melnotro.Edp.Classes.PrimitiveParameterTypes;
using Melnotro.PCB.FullComponents;
using Melnotro.Tests.GalroZo;
using PCBInterfaces;
using RT_PCB;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.PCBFullComponents
{
    /// <summary>
    /// A component's data per design variant, as the full components manager hands it to the host:
    /// its native fields in the default variant and in the variant its own unique id names, that
    /// variant's system parameters in any other.
    /// </summary>
    public class ComponentInfoTests
    {
        [Fact]
        public void EachVariantReadsItsOwnDataAndPlacement()
        {
            string variant = "";
            var systemParameters = new Dictionary<string, string>
            {
                [TSystemParameterHelper.ToString(TSystemParameter.SysParamComment)] = "10k in Lite",
            };
            var comment = HostObject.Of<IPCB_Text>(new Answers { ["GetState_Text"] = a => "10k" });
            // The host's component is also its parameters.
            var component = HostObject.Of<IPCB_Component>(new Answers
            {
                ["GetState_Comment"] = a => comment,
                ["GetState_SourceUniqueId_WithoutVariants"] = a => @"\ABCDEFGH@Fitted",
                ["GetIsDefaultVariant"] = a => variant == "",
                ["GetVariantName"] = a => variant,
                ["SwitchToDefaultVariant"] = a => { variant = ""; return null; },
                ["SwitchToVariantByName"] = a => { variant = (string)a[0]; return null; },
                ["GetValueByNameDef"] = a => variant != "" && systemParameters.TryGetValue((string)a[0], out var value) ? value : a[1],
            }, typeof(IPCB_Component3), typeof(IPCB_PrimitiveParameters));

            var info = (Variants.TPCBComponentInfo)new FullComponentsManager().CreatePCBComponentInfo(component, false);

            Assert.Equal("10k", info.GetComment());
            Assert.True(info.GetIsPlaced());
            info.SwitchToVariantByName("Lite");
            Assert.Equal("10k in Lite", info.GetComment());
            systemParameters[TSystemParameterHelper.ToString(TSystemParameter.SysParamIsComponentPlaced)] = "None";
            Assert.False(info.GetIsPlaced());
            info.SwitchToVariantByName("FITTED");
            Assert.Equal("10k", info.GetComment());
        }
    }
}
