namespace NetlistGenerator.Helpers
{
    /// <summary>
    /// Extends the SCH.ISimProbe class.
    /// </summary>
    public static class ProbeHelper
    {
        /// <summary>
        /// Gets the schematic probe object of the simulation probe.
        /// </summary>
        public static SCH.ISch_Probe GetSchProbe(this SCH.ISimProbe probe)
        {
            // Uses the first schematic probe of the simulation probe.
            var probeSchProbe = probe == null ? null : SCH.ISimProbeHelper.GetProbeSchProbe(probe, 0);
            var doc = probeSchProbe?.DM_OwnerDocument();
            var project = doc?.DM_Project();
            var dataModel = project?.DM_DataModel();
            if (dataModel == null) return null;
            // The owning document must be loaded before its data model can resolve the schematic
            // handle.
            if (!doc.DM_DocumentIsLoaded())
                doc.DM_LoadDocument();
            // Resolves the probe's handle to the schematic object; null if it is not a probe.
            dataModel.SupportsInterface(probeSchProbe.DM_SchHandle(), out object schProbe);
            return schProbe as SCH.ISch_Probe;
        }

        /// <summary>
        /// Gets a parameter based on the given parameter name.
        /// </summary>
        public static SCH.ISch_Parameter GetParameterByName(this SCH.ISch_Probe schProbe, string parameterName)
        {
            if (schProbe == null) return null;

            // The iterator is destroyed in finally so an early return on a match does not leak it.
            SCH.ISch_Iterator iter = schProbe.SchIterator_Create();
            try
            {
                // First level only, so only parameters directly owned by the probe are searched,
                // matched by name ignoring case.
                iter.SetState_IterationDepth(SCH.TIterationDepth.eIterateFirstLevel);
                iter.AddFilter_ObjectSet(new SCH.TObjectSet(SCH.TObjectId.eParameterObject));

                SCH.ISch_Parameter param = iter.FirstSchObject() as SCH.ISch_Parameter;
                while (param != null)
                {
                    if (string.Equals(param.GetState_Name(), parameterName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        return param;
                    }

                    param = iter.NextSchObject() as SCH.ISch_Parameter;
                }
            }
            finally
            {
                schProbe.SchIterator_Destroy(ref iter);
            }

            return null;
        }
    }
}
