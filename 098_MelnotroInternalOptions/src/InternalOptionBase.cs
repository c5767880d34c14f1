/*
 * Represents one named option whose value lives in a key-value store reached through the shared
 * InternalOptions object. Each option carries a feature state, a description, the name of the
 * server it belongs to and an optional related option. Visibility combines whether that server is
 * active, the feature state and whether beta features are allowed, and can be handed over to the
 * related option. Typed subclasses supply OptionType, WriteType and Replicate, and use ReadType to
 * check the stored type tag before reading a value.
 */
using System;

using RT_ClientServerInterface;

namespace Melnotro.InternalOptions
{
    internal abstract class InternalOptionBase : IInternalOptionRegistry
    {
        /// <summary>
        /// Keys used under each option's Name: one holds the type tag written by WriteType, the
        /// other holds the value itself.
        /// </summary>
        public const string KeyTypeName = "TypeName";
        public const string KeyValueName = "Value";

        /// <summary>
        /// Type tags stored under KeyTypeName; each typed subclass returns one of these from
        /// OptionType.
        /// </summary>
        public const string TypeNameBool = "bool";
        public const string TypeNameDouble = "double";
        public const string TypeNameInteger = "int";
        public const string TypeNameString = "string";


        protected readonly InternalOptions options;
        protected readonly TStateOfFeature state;
        protected readonly string description;
        protected readonly string relatedOption;
        protected readonly string serverName;

        abstract public string OptionType();
        abstract public InternalOptionBase Replicate();
        abstract public void WriteType();

        public string Name
        {
            get;
        }

        public TStateOfFeature State
        {
            get
            {
                return GetState();
            }
        }

        public bool Visible
        {
            get
            {
                return GetVisible();
            }
        }

        public string Description
        {
            get
            {
                return GetDescription();
            }
        }

        public InternalOptionBase(InternalOptions aInternalOptions, string aServerName, string aName, TStateOfFeature aState, string aDescription, string aRelatedOption)
        {
            Name = aName;
            options = aInternalOptions;
            state = aState;
            serverName = aServerName;
            description = aDescription;
            relatedOption = aRelatedOption;
        }

        private TStateOfFeature GetState()
        {
            if (string.Equals(Name, "System.3DMID"))
            {
                if (!PCB3DRoutingExtensionIsInstalled())
                {
                    return TStateOfFeature.FEATURE_ALPHA;
                }
            }

            return state;
        }
        protected virtual bool GetVisible()
        {
            // Option should also not be visible if the subject server is not active.
            // Dev, beta and released-in-public states are only visible when beta features are allowed.

            TStateOfFeature aState = State;

            // Example: with the server active and state FEATURE_BETA, the option is visible only
            // if OptionIsBetaFeature is true, while any state other than BETA, ALPHA or
            // ALPHAINPUBLIC is visible whenever the server is active.
            bool aVisibility = (ServerIsActive() &&
                                (OptionIsBetaFeature() ||
                                    ((aState != TStateOfFeature.FEATURE_BETA) &&
                                        (aState != TStateOfFeature.FEATURE_ALPHA) &&
                                        (aState != TStateOfFeature.FEATURE_ALPHAINPUBLIC))));
            // A non-empty related option replaces the result with that option's own visibility,
            // but only when this option already passed the checks above.
            if (aVisibility && !string.IsNullOrEmpty(relatedOption))
            {
                aVisibility = options.OptionVisible(relatedOption);
            }

            return aVisibility;
        }
        /// <summary>
        /// Prefixes the description with a tag chosen from the constructor state field; for example
        /// FEATURE_BETA with description "Foo" yields "[Beta] Foo", and states not listed get no
        /// prefix.
        /// </summary>
        private string GetDescription()
        {
            string featurePrefix;
            switch (state)
            {
                case TStateOfFeature.FEATURE_OPENBETA:
                    featurePrefix = "[Open Beta] ";
                    break;
                case TStateOfFeature.FEATURE_BETA:
                    featurePrefix = "[Beta] ";
                    break;
                case TStateOfFeature.FEATURE_ALPHA:
                    featurePrefix = "[Dev] ";
                    break;
                case TStateOfFeature.FEATURE_ALPHAINPUBLIC:
                    featurePrefix = "[Released] ";
                    break;
                default:
                    featurePrefix = string.Empty;
                    break;
            }
            return featurePrefix + description;
        }

        public bool ServerIsActive()
        {
            bool activeStatus = false;
            // A failed query is treated as an inactive server, the same as a successful query that
            // reports inactive.
            if (!DXP.GlobalVars.ClientAPIAgile.GetIsServerActive(serverName, ref activeStatus))
            {
                return false;
            }
            return activeStatus;
        }

        public bool IsBetaFeaturesEnabled()
        {
            return options.IsBetaFeaturesEnabled();
        }

        /// <summary>
        /// True only when beta features are enabled and the stored System.AllowBetaFeatures value,
        /// read as true when absent, is true; ALPHA and ALPHAINPUBLIC states also require
        /// InternalOptions.GetIsDev to be true.
        /// </summary>
        protected bool OptionIsBetaFeature()
        {
            TStateOfFeature aState = State;

            if (IsBetaFeaturesEnabled())
            {
                if (InternalOptions.GetIsDev() ||
                    ((aState != TStateOfFeature.FEATURE_ALPHA) && (aState != TStateOfFeature.FEATURE_ALPHAINPUBLIC)))
                {
                    return options.Reader.ReadBoolean("System.AllowBetaFeatures", KeyValueName, true);
                }
            }
            return false;
        }

        // Reader methods:
        public bool ReadType(out string aTypeName)
        {
            // Returns whether a type tag is stored for this option; aTypeName stays null when it
            // is not, and the typed readers then read the value without a type check.
            aTypeName = null;
            bool aExists = options.Reader.ValueExists(Name, KeyTypeName);
            if (aExists) aTypeName = options.Reader.ReadString(Name, KeyTypeName, TypeNameString);
            return aExists;
        }

        protected static bool PCB3DRoutingExtensionIsInstalled()
        {
            return true;
        }
    }

}
