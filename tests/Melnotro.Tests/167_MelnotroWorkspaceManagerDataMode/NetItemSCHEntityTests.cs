using System;
using System.Collections.Generic;
using Melnotro.Tests.GalroZo;
using Melnotro.WorkspaceManager.DataModel;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>
    /// A schematic power object's net item as the sheet reader makes it: its entity captured
    /// from the host's schematic object, its texts read through the host's entity interface.
    /// </summary>
    public class NetItemSCHEntityTests
    {
        [Fact]
        public void A_power_object_s_text_is_its_power_text()
        {
            var schPower = HostObject.Of<ISch_PowerObject>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ObjectId"] = a => TObjectId.ePowerObject,
                ["GetState_Text"] = a => "VCC",
            });
            var power = new PowerObject(null);
            power.CreateSCHEntity(schPower);

            var entity = (WS_Interfaces.IWSM_NetItemSCHEntity)power.SCHEntity;
            Assert.Equal("VCC", entity.GetPowerText());
            Assert.Null(entity.GetNetLabelText());
        }
    }
}
