using RT_ClientServerInterface;
using System;

namespace Melnotro.Dxp.Classes
{
	/// <summary>
	/// This class defines the abstract interface for providing information about advanced hidden options.
	/// </summary>
    public abstract class AdvancedOptionsBase
    {
        /// <summary>
        /// Every DefineFeature overload forwards to this manager, so it must be set before any
        /// option is defined; the constructor stores it as given.
        /// </summary>
        protected IInternalOptions Manager { get; }
        /// <summary>
        /// Stores the name of the server for the options.
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Derived classes pass the option manager in and decide when Execute runs; ServerName
        /// should be set before the first DefineFeature call, since each definition is filed under
        /// it.
        /// </summary>
        public AdvancedOptionsBase(IInternalOptions aOptionManager)
        {
            this.Manager = aOptionManager;
            // Starts as an empty string rather than null, so a subclass that never sets a server
            // name still passes a string to the manager.
            ServerName = string.Empty;
        }

        //! Defines a new option value that contains a boolean.
        /*! This function can only be called from within the 'DefineOptions' function and each value must have a separate unique name within a
         *  defined options server in this module. */
        //! The option value will be available for editing in the Advanced Preference dialog, which the user can open by pressing the 'CTRL+ALT+E' on any dialog.
        /*! \param  aNameOfFeature  Name of the option value. */
        //! \param  aState  Defines if the option value should be activated by default.
        //! \param  aDefaultValue  Defines what is the default value of the option.
        //! \param  aDefaultBetaValue  Defines what is the default value of the option, when the product version is in a beta state.
        //! \param  aDescription    Describes what the value should do when it is activated. The user will see this description in the Advanced Preference dialog.
        //! \param  aRelatedOption  Can reference an option value (name of an option) that should be checked by this function to determine a default state. Melnotro Designer internally uses this parameter to change its current behavior when certain advanced options in the preferences are set.
        public void DefineFeature(string aNameOfFeature, TStateOfFeature aState, bool aDefaultValue, bool aDefaultBetaValue, string aDescription, string aRelatedOption = "")
        {
            // The options server name is read at call time, so changing ServerName between
            // definitions files later options under a different server.
            Manager.DefineFeatureBoolean(ServerName, aNameOfFeature, aState, aDefaultValue, aDefaultBetaValue, aDescription, aRelatedOption);
        }

        //! Defines a new option value that contains an integer.
        /*! This function can only be called from within the 'DefineOptions' function and each value must have a separate unique name within a
         *  defined options server in this module. */
        //! The option value will be available for editing in the Advanced Preference dialog, which the user can open by pressing the 'CTRL+ALT+E' on any dialog.
        /*! \param  aNameOfFeature  Name of the option value. */
        //! \param  aState  Defines if the option value should be activated by default.
        //! \param  aDefaultValue  Defines what is the default value of the option.
        //! \param  aDefaultBetaValue  Defines what is the default value of the option, when the product version is in a beta state.
        //! \param  aDescription    Describes what the value should do when it is activated. The user will see this description in the Advanced Preference dialog.
        //! \param  aRelatedOption  Can reference an option value (name of an option) that should be checked by this function to determine a default state. Melnotro Designer internally uses this parameter to change its current behavior when certain advanced options in the preferences are set.
        public void DefineFeature(string aNameOfFeature, TStateOfFeature aState, int aDefaultValue, int aDefaultBetaValue, string aDescription, string aRelatedOption = "", int aMinValue = Int32.MinValue, int aMaxValue = Int32.MaxValue)
        {
            // The range defaults to the full Int32 span, so an option with no explicit bounds
            // accepts any integer the manager allows.
            Manager.DefineFeatureInteger(ServerName, aNameOfFeature, aState, aDefaultValue, aDefaultBetaValue, aDescription, aRelatedOption, aMinValue, aMaxValue);
        }

        //! Defines a new option value that contains a string.
        /*! This function can only be called from within the 'DefineOptions' function and each value must have a separate unique name within a
         *  defined options server in this module. */
        //! The option value will be available for editing in the Advanced Preference dialog, which the user can open by pressing the 'CTRL+ALT+E' on any dialog.
        /*! \param  aNameOfFeature  Name of the option value. */
        //! \param  aState  Defines if the option value should be activated by default.
        //! \param  aDefaultValue  Defines what is the default value of the option.
        //! \param  aDefaultBetaValue  Defines what is the default value of the option, when the product version is in a beta state.
        //! \param  aDescription    Describes what the value should do when it is activated. The user will see this description in the Advanced Preference dialog.
        //! \param  aRelatedOption  Can reference an option value (name of an option) that should be checked by this function to determine a default state. Melnotro Designer internally uses this parameter to change its current behavior when certain advanced options in the preferences are set.
        public void DefineFeature(string aNameOfFeature, TStateOfFeature aState, string aDefaultValue, string aDefaultBetaValue, string aDescription, string aRelatedOption = "")
        {
            // The normal and beta defaults are passed separately here, so a string option can
            // start with different text in beta builds.
            Manager.DefineFeatureString(ServerName, aNameOfFeature, aState, aDefaultValue, aDefaultBetaValue, aDescription, aRelatedOption);
        }

        //! Defines a new option value that contains a double.
        /*! This function can only be called from within the 'DefineOptions' function and each value must have a separate unique name within a
         *  defined options server in this module. */
        //! The option value will be available for editing in the Advanced Preference dialog, which the user can open by pressing the 'CTRL+ALT+E' on any dialog.
        /*! \param  aNameOfFeature  Name of the option value. */
        //! \param  aState  Defines if the option value should be activated by default.
        //! \param  aDefaultValue  Defines what is the default value of the option.
        //! \param  aDefaultBetaValue  Defines what is the default value of the option, when the product version is in a beta state.
        //! \param  aDescription    Describes what the value should do when it is activated. The user will see this description in the Advanced Preference dialog.
        //! \param  aRelatedOption  Can reference an option value (name of an option) that should be checked by this function to determine a default state. Melnotro Designer internally uses this parameter to change its current behavior when certain advanced options in the preferences are set.
        public void DefineFeature(string aNameOfFeature, TStateOfFeature aState, double aDefaultValue, double aDefaultBetaValue, string aDescription, string aRelatedOption = "")
        {
            // Same routing as the other typed overloads; only the value type decides which manager
            // call is used.
            Manager.DefineFeatureDouble(ServerName, aNameOfFeature, aState, aDefaultValue, aDefaultBetaValue, aDescription, aRelatedOption);
        }

        //! Defines a new option value that contains a boolean, same value for beta and non-beta.
        /*! This function can only be called from within the 'DefineOptions' function and each value must have a separate unique name within a
         *  defined options server in this module. */
        //! The option value will be available for editing in the Advanced Preference dialog, which the user can open by pressing the 'CTRL+ALT+E' on any dialog.
        /*! \param  aNameOfFeature  Name of the option value. */
        //! \param  aState  Defines if the option value should be activated by default.
        //! \param  aDefaultValue  Defines the default value of the option.
        //! \param  aDescription    Describes what the value should do when it is activated. The user will see this description in the Advanced Preference dialog.
        //! \param  aRelatedOption  Can reference an option value (name of an option) that should be checked by this function to determine a default state. Melnotro Designer internally uses this parameter to change its current behavior when certain advanced options in the preferences are set.
        public void DefineFeature(string aNameOfFeature, TStateOfFeature aState, bool aDefaultValue, string aDescription, string aRelatedOption = "")
        {
            // The single default is passed twice, once as the normal value and once as the beta
            // value, so beta and release builds start the same.
            Manager.DefineFeatureBoolean(ServerName, aNameOfFeature, aState, aDefaultValue, aDefaultValue, aDescription, aRelatedOption);
        }

        //! Defines a new option value that contains an integer, same value for beta and non-beta.
        /*! This function can only be called from within the 'DefineOptions' function and each value must have a separate unique name within a
         *  defined options server in this module. */
        //! The option value will be available for editing in the Advanced Preference dialog, which the user can open by pressing the 'CTRL+ALT+E' on any dialog.
        /*! \param  aNameOfFeature  Name of the option value. */
        //! \param  aState  Defines if the option value should be activated by default.
        //! \param  aDefaultValue  Defines the default value of the option.
        //! \param  aDescription    Describes what the value should do when it is activated. The user will see this description in the Advanced Preference dialog.
        //! \param  aRelatedOption  Can reference an option value (name of an option) that should be checked by this function to determine a default state. Melnotro Designer internally uses this parameter to change its current behavior when certain advanced options in the preferences are set.
        public void DefineFeature(string aNameOfFeature, TStateOfFeature aState, int aDefaultValue, string aDescription, string aRelatedOption = "",
                                 int aMinValue = Int32.MinValue, int aMaxValue = Int32.MaxValue)
        {
            // The single default fills both the normal and beta slots, while the min and max
            // bounds still pass through.
            Manager.DefineFeatureInteger(ServerName, aNameOfFeature, aState, aDefaultValue, aDefaultValue, aDescription, aRelatedOption, aMinValue, aMaxValue);
        }

        //! Defines a new option value that contains a string, same value for beta and non-beta.
        /*! This function can only be called from within the 'DefineOptions' function and each value must have a separate unique name within a
         *  defined options server in this module. */
        //! The option value will be available for editing in the Advanced Preference dialog, which the user can open by pressing the 'CTRL+ALT+E' on any dialog.
        /*! \param  aNameOfFeature  Name of the option value. */
        //! \param  aState  Defines if the option value should be activated by default.
        //! \param  aDefaultValue  Defines the default value of the option.
        //! \param  aDescription    Describes what the value should do when it is activated. The user will see this description in the Advanced Preference dialog.
        //! \param  aRelatedOption  Can reference an option value (name of an option) that should be checked by this function to determine a default state. Melnotro Designer internally uses this parameter to change its current behavior when certain advanced options in the preferences are set.
        public void DefineFeature(string aNameOfFeature, TStateOfFeature aState, string aDefaultValue, string aDescription, string aRelatedOption = "")
        {
            // One string default serves both normal and beta builds.
            Manager.DefineFeatureString(ServerName, aNameOfFeature, aState, aDefaultValue, aDefaultValue, aDescription, aRelatedOption);
        }

        //! Defines a new option value that contains a double, same value for beta and non-beta.
        /*! This function can only be called from within the 'DefineOptions' function and each value must have a separate unique name within a
         *  defined options server in this module. */
        //! The option value will be available for editing in the Advanced Preference dialog, which the user can open by pressing the 'CTRL+ALT+E' on any dialog.
        /*! \param  aNameOfFeature  Name of the option value. */
        //! \param  aState  Defines if the option value should be activated by default.
        //! \param  aDefaultValue  Defines the default value of the option.
        //! \param  aDescription    Describes what the value should do when it is activated. The user will see this description in the Advanced Preference dialog.
        //! \param  aRelatedOption  Can reference an option value (name of an option) that should be checked by this function to determine a default state. Melnotro Designer internally uses this parameter to change its current behavior when certain advanced options in the preferences are set.
        public void DefineFeature(string aNameOfFeature, TStateOfFeature aState, double aDefaultValue, string aDescription, string aRelatedOption = "")
        {
            // One double default serves both normal and beta builds.
            Manager.DefineFeatureDouble(ServerName, aNameOfFeature, aState, aDefaultValue, aDefaultValue, aDescription, aRelatedOption);
        }

        //! Removes all old advanced preference options that were used with this name.
        /*! Thus, please make sure to call this function once before you start using the new function. */
        //! \param  aNameOfFeature  Name of the option value to be removed.
        public void RemoveFeature(string aNameOfFeature)
        {
            // Unlike the definitions, removal passes only the option name and not ServerName.
            Manager.RemoveFeature(aNameOfFeature);
        }
        
        /// <summary>
        /// Subclasses put their DefineFeature and RemoveFeature calls here; the base class never
        /// calls it itself.
        /// </summary>
        public abstract void Execute();
    }
}
