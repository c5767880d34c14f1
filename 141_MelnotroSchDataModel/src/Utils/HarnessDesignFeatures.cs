/*
 * Snapshots the two harness design feature flags from GlobalVars.ProductFeatures once, in the
 * constructor. Later changes to the product features are not seen by an existing instance.
 */
using System;

namespace Melnotro.Sch.DataModel.Utils;

using EDP;
using RT_ProductFeatureInterfaces;

public class HarnessDesignFeatures : IHarnessDesignFeatures
{
    private bool projectReleaser;
    private bool embed3DModel;
    
    public HarnessDesignFeatures()
    {
        Init();
    }

    private void Init()
    {
        var harnessDesignFeatures = GlobalVars.ProductFeatures?.GetHarnessDesignFeatures();

        if (harnessDesignFeatures != null)
        {
            projectReleaser = harnessDesignFeatures.ProjectReleaser();
            embed3DModel = harnessDesignFeatures.Embed3DModel();
        }
        else
        {
            // Construction fails with this exception when either the product features or their
            // harness part is null, so no instance exists without both flags read.
            throw new AccessViolationException("HarnessDesignFeatures initialization failed");
        }
    }
    
    public bool ProjectReleaser()
    {
        return this.projectReleaser;
    }

    public bool Embed3DModel()
    {
        return this.embed3DModel;
    }
}
