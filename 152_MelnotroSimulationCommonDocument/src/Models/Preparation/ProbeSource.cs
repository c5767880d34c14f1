/*
 * Wraps one schematic probe net item and exposes its names, value, colour, identifiers, probe kind
 * and whether it takes part in simulation. Getters read design-model parameters while the owning
 * document is closed and otherwise read the schematic probe object. That object is looked up
 * lazily through the project data model, and the lookup loads the document if it is closed.
 * Setting Used or Color edits the schematic probe, then repaints its document and marks it
 * modified.
 */
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Preparation
{
    public class ProbeSource
	{
		private readonly IDocument document;
		private readonly INetItem probe;
		/// <summary>
		/// Cached schematic probe, filled on first access of Probe.
		/// </summary>
		private IProbe schProbe;

		public const uint DefaultColor = 0x808080;
		public ProbeSource(INetItem probe)
		{
			this.probe = probe;
			// With a null probe the document stays null, so DocumentIsLoaded is false and every
			// lookup short-circuits to null.
			this.document = probe?.DM_OwnerDocument();
		}

        /// <summary>
        /// Only a non-null result is cached, so a failed lookup is retried on the next access.
        /// </summary>
        public IProbe Probe => this.schProbe ?? (this.schProbe = this.GetSchProbe());

        IProbe GetSchProbe()
        {
            var project = this.document?.DM_Project();
            var dataModel = project?.DM_DataModel();
            if (dataModel == null) return null;

            // Loading here means that after the first Probe access DocumentIsLoaded turns true,
            // and the getters switch to the schematic path.
            if(!this.document.DM_DocumentIsLoaded())
            {
                this.document.DM_LoadDocument();
            }

            // The boolean result is ignored; obj stays null on failure, and the cast also yields
            // null when the object is not a probe.
            dataModel.SupportsInterface(this.probe?.DM_SchHandle(), out var obj);

            return obj as IProbe;
        }

		public bool Used
		{
			get => GetUsed();
			set => SetUsed(value);
		}

		public string CustomName
		{
			get
			{
				// When the document is closed and the parameter is missing, control falls through
				// to Probe, which loads the document.
				if(!DocumentIsLoaded())
				{
					var parameter = this.probe?.DM_GetParameterByName("ProbeCustomName");
					if(parameter != null)
						return parameter.DM_Value();
				}

				return Probe?.GetState_ProbeCustomName()?.GetState_Text();
			}
		}

		public string GeneratedName
		{
			get
			{
				if (!DocumentIsLoaded())
				{
					var parameter = this.probe?.DM_GetParameterByName("ProbeName");
					if (parameter != null)
						return parameter.DM_Value();
				}

				return Probe?.GetState_ProbeName()?.GetState_Text();
			}
		}

		public string Name
		{
			get
			{
				// A custom name of "" or null falls back to the generated name; for example,
				// custom "" with generated "P1" gives "P1".
				if(string.IsNullOrEmpty(this.CustomName))
				{
					return this.GeneratedName;
				}
				return this.CustomName;
            }
        }

		public string Value
		{
			get
			{
				if (!DocumentIsLoaded())
				{
					var parameter = this.probe?.DM_GetParameterByName("ProbeValueDisplay");
					if (parameter != null)
						return parameter.DM_Value();
				}

				return Probe?.GetState_ValueDisplay()?.GetState_Text();
			}
			set
			{
				// While the document is closed the design-model parameter wins if it exists;
				// otherwise the schematic text is written.
				var parameter = this.probe?.DM_GetParameterByName("ProbeValueDisplay");
				// The parameter is written only when it exists and the document is closed;
				// otherwise the schematic text is set, which may load the document.
				if (parameter != null && !DocumentIsLoaded())
				{
					parameter.DM_SetValue(value);
					return;
				}
				
				Probe?.GetState_ValueDisplay()?.SetState_Text(value);
			}
		}

		public uint Color
		{
			get
			{
                // Reading the colour never touches Probe while the document is closed, so it never
                // triggers a load, unlike the setter.
                if (!DocumentIsLoaded()) return DefaultColor;

                return Probe?.GetState_Color() ?? DefaultColor;
			}
			set
			{
				Probe?.SetState_Color(value);
				Probe?.GetState_ProbeName()?.SetState_Color(value);
				Probe?.GetState_ProbeCustomName()?.SetState_Color(value);

				UpdateDocument();
			}
		}

		public string Id
		{
			get
			{
				var parameterName = "VD_ID";
				if (!DocumentIsLoaded())
				{
					var parameter = this.probe?.DM_GetParameterByName(parameterName);
					// Unlike the name getters, a missing parameter returns null here without
					// falling back to the schematic probe.
					if (parameter == null)
						return null;

					return parameter.DM_Value();
				}

				return Probe?.GetState_ParameterByName(parameterName)?.GetState_Text();
			}
		}

		public string DocumentId
		{
			get
			{
                if (!DocumentIsLoaded()) return document?.DM_DocumentID();

                return Probe?.GetDocument()?.GetState_UniqueId();
			}
		}

        public string UniqueId
        {
            get
            {
                if (!DocumentIsLoaded()) return this.probe?.DM_UniqueIdName();

                return Probe?.GetState_UniqueId();
            }
		}

		public bool IsVdPosProbe
		{
			get
			{
				var value = "VD+";
				// The design-model parameter is checked even when the document is loaded, and the
				// comparison ignores case, so "vd+" also matches.
				var parameter = this.probe?.DM_GetParameterByName("SimulationProbe");
				if (parameter != null)
					return string.Equals(parameter.DM_Value(), value, System.StringComparison.OrdinalIgnoreCase);

				return string.Equals(Probe?.GetState_ParameterByName("SimulationProbe")?.GetState_Text(), value, System.StringComparison.OrdinalIgnoreCase);
			}
		}

		public bool IsVdNegProbe
		{
			get
			{
				var value = "VD-";
				var parameter = this.probe?.DM_GetParameterByName("SimulationProbe");
				if (parameter != null)
					return string.Equals(parameter.DM_Value(), value, System.StringComparison.OrdinalIgnoreCase);

				return string.Equals(Probe?.GetState_ParameterByName("SimulationProbe")?.GetState_Text(), value, System.StringComparison.OrdinalIgnoreCase);
			}
		}


		bool GetUsed()
        {
            return !this.IsExcludedFromSimulation();
        }

		void SetUsed(bool value)
		{
			// Only a real change does anything, so setting the current state does not dim the
			// probe or mark the document modified.
			if (value && !Used)
			{
				IncludeToSimulation();
				Probe?.SetState_Dimmed(false);
				UpdateDocument();
			}
			else if (!value && Used)
			{
				ExcludeFromSimulation();
				Probe?.SetState_Dimmed(true);
				UpdateDocument();

			}
		}

		void UpdateDocument()
		{
			this.Probe?.GetDocument()?.GraphicallyInvalidate();
			this.Probe?.GetDocument()?.ServerDocumentBasic()?.SetModified(true);
		}

		void IncludeToSimulation()
        {
            RemoveExcludeParameter();
        }

        void ExcludeFromSimulation()
        {
            AddExcludeParameter();
		}

        IParameter GetExcludeDmParameter()
        {
            return this.probe?.DM_GetParameterByName("ExcludeFromSimulation");
        }

        ISchParameter GetExcludeParameter()
        {
            return this.Probe?.GetState_ParameterByName("ExcludeFromSimulation");
        }
		void AddExcludeParameter()
        {
			// Exclusion is the mere presence of this locked parameter; IsExcludedFromSimulation
			// never reads its "True" value.
			var p = this.Probe?.AddParameter(Rt_Schematic.TParameterType.eParameterString, "ExcludeFromSimulation", "True");
            p?.SetState_ReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState.ReadOnlyState_Locked);
		}

		void RemoveExcludeParameter()
		{
			this.Probe?.RemoveParameter(GetExcludeParameter());
		}

        bool IsExcludedFromSimulation()
        {
            if(!this.DocumentIsLoaded())
                return GetExcludeDmParameter() != null;

            return GetExcludeParameter() != null;
		}

		bool DocumentIsLoaded()
        {
            // A null document counts as not loaded.
            return this.document?.DM_DocumentIsLoaded() ?? false;
		}
	}
}
