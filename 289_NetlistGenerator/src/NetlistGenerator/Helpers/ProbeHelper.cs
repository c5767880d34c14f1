/*
 * Extension methods that resolve a simulation probe to its schematic probe object and then find
 * one of that probe's parameters by name; each returns null when a link in its chain is missing.
 */
namespace NetlistGenerator.Helpers
{
    /// <summary>
    /// Extends the Rt_AdvSim.ISimProbe class.
    /// </summary>
    public static class ProbeHelper
    {
        /// <summary>
        /// Gets the schematic probe object of the simulation probe.
        /// </summary>
        public static Rt_Schematic.ISch_Probe GetSchProbe(this Rt_AdvSim.ISimProbe probe)
        {
            // Only the probe's first schematic probe, at index 0, is used.
            var probeSchProbe = probe == null ? null : SCH.ISimProbeHelper.GetProbeSchProbe(probe, 0);
            var doc = probeSchProbe?.DM_OwnerDocument();
            var project = doc?.DM_Project();
            var dataModel = project?.DM_DataModel();
            if (dataModel == null) return null;
            // The owner document is loaded if needed before the handle is resolved through the
            // project's data model.
            if (!doc.DM_DocumentIsLoaded())
                doc.DM_LoadDocument();
            dataModel.SupportsInterface(probeSchProbe.DM_SchHandle(), out object schProbe);
            // Null when the resolved object is not an ISch_Probe.
            return schProbe as Rt_Schematic.ISch_Probe;
        }

        /// <summary>
        /// Gets a parameter based on the given parameter name.
        /// </summary>
        public static Rt_Schematic.ISch_Parameter GetParameterByName(this Rt_Schematic.ISch_Probe schProbe, string parameterName)
        {
            if (schProbe == null) return null;

            Rt_Schematic.ISch_Iterator iter = schProbe.SchIterator_Create();
            try
            {
                // Only first-level parameter objects are visited; names match case-insensitively
                // and the first match is returned.
                iter.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
                SCH.ISch_IteratorHelper.AddFilter_ObjectSet(iter, new SCH.TObjectSet(Rt_Schematic.TObjectId.eParameterObject));

                Rt_Schematic.ISch_Parameter param = iter.FirstSchObject() as Rt_Schematic.ISch_Parameter;
                while (param != null)
                {
                    if (string.Equals(param.GetState_Name(), parameterName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        return param;
                    }

                    param = iter.NextSchObject() as Rt_Schematic.ISch_Parameter;
                }
            }
            finally
            {
                // Runs on the early return too, so the iterator is always destroyed.
                schProbe.SchIterator_Destroy(ref iter);
            }

            return null;
        }
    }
}
