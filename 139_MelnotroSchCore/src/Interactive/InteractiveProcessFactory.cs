/*
 * Builds interactive commands, either through one factory method per edit command or from JSON
 * data. The constructor uses reflection once to map the name of every ICmd type in the executing
 * assembly to its type. CreateFromData reads the "Class" field, looks up that type, builds it with
 * the view-only constructor and lets the command restore its own state from the JSON. One static
 * helper is shared by all factory instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NLog;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Layer2Base.Interactive;
using Melnotro.Sch.Layer2Base.Interactive.ObjectsCoverer;
using Newtonsoft.Json.Linq;
using RT_SchInteractive;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Interactive
{
    public class InteractiveProcessFactory : IInteractiveProcessFactory
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so calling SetHelper on any factory instance replaces the helper that GetHelper
        /// returns for all of them.
        /// </summary>
        public static IInteractiveProcessHelper Helper { get; private set; }

        /// <summary>
        /// Case-insensitive, and holds two keys per type: the class name and the name returned by
        /// CmdBase.GetDelphiTypeName.
        /// </summary>
        private readonly Dictionary<string, Type> cmdTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        public InteractiveProcessFactory()
        {
            Type baseType = typeof(ICmd);
            // Every type assignable to ICmd is registered, including ICmd itself and abstract
            // classes. A type that can't be constructed fails later, inside CreateFromData's try
            // block.
            foreach (var type in from t in Assembly.GetExecutingAssembly().GetTypes()
                                    where baseType.IsAssignableFrom(t)
                                    select t)
            {
                string tname = type.Name;
                string unclassedName = CmdBase.GetDelphiTypeName(tname);

                // Dictionary.Add throws on a key that is already present, so every class name and
                // derived name must be distinct, ignoring case, or the constructor throws.
                cmdTypes.Add(tname, type);
                cmdTypes.Add(unclassedName, type);
            }
        }

        public void SetHelper(IInteractiveProcessHelper helper)
        {
            Helper = helper;
        }

        public ICmd CreateGraphicallyEditWirePointCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject, int argIndex)
        {
            return new GraphicallyEditWirePointCmd(argSchView, argHandleToObject, argIndex);
        }

        public ICmd CreateGraphicallyEditPortWidthCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject)
        {
            return new GraphicallyEditPortWidth(argSchView, argHandleToObject);
        }

        public ICmd CreateGraphicallyEditPortWidthFromOriginCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject)
        {
            return new GraphicallyEditPortWidthFromOrigin(argSchView, argHandleToObject);
        }

        public ICmd CreateGraphicallyEditPortHeightCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject)
        {
            return new GraphicallyEditPortHeight(argSchView, argHandleToObject);
        }

        public ICmd CreateGraphicallyEditPortHeightFromOriginCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject)
        {
            return new GraphicallyEditPortHeightFromOrigin(argSchView, argHandleToObject);
        }

        public ICmd CreateGraphicallyChooseCoveringStartLocationCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
        {
            return new GraphicallyChooseCoveringStartLocation(schView, handleToObject);
        }

        public ICmd CreateGraphicallyEditCoveringStartLocationCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
        {
            return new GraphicallyEditCoveringStartLocation(schView, handleToObject);
        }

        public ICmd CreateGraphicallyEditCoveringEndLocationCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
        {
            return new GraphicallyEditCoveringEndLocation(schView, handleToObject);
        }

        public IInteractiveProcessHelper GetHelper()
        {
            return Helper;
        }

        public ICmd CreateGraphicallyEditLocationNotifyViewsCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject)
        {
            // Returns null unless the view's document is a sheet.
            if (!CanCreateInteractive(argSchView))
                return null;
            return new GraphicallyEditLocationNotifyViewsCmd(argSchView, argHandleToObject);
        }

        private bool CanCreateInteractive(ISCH_GraphicalViewInterface schView)
        {
            var schDoc = CmdBase.SchDocumentFromGraphicalInterface(schView);
            return schDoc != null && schDoc.GetState_ObjectId() == Rt_Schematic.TObjectId.eSheet;
        }

        public ICmd CreateFromData(ISCH_GraphicalViewInterface argSchView, string argData)
        {
            try
            {
                // Example: {"Class":"GraphicallyEditWirePointCmd", ...} is mapped to that type,
                // built with the single-view constructor and then filled from the same JSON. A
                // missing, empty or unknown class name gives null.
                JObject jObject = JObject.Parse(argData);
                JToken        name;
                if (!jObject.TryGetValue("Class", out name))
                {
                    return null;
                }
                string className = name.ToObject<string>();
                Type   cmdType;
                if (string.IsNullOrEmpty(className) || !cmdTypes.TryGetValue(className, out cmdType))
                {
                    return null;
                }
                // The target type needs a constructor that takes only the view and must derive
                // from CmdBase. Otherwise the exception is caught below and logged. The result of
                // SetStateFromObject is not checked.
                CmdBase instance = (CmdBase) Activator.CreateInstance(cmdType, argSchView);
                instance.SetStateFromObject(jObject);
                return instance;
            }
            catch (Exception ex)
            {
                // Any failure, including malformed JSON, is logged with the raw data and returns
                // null.
                Logger.Warn("Problem with creation interactive command from string: {0}\n{1}", ex.Message, argData);
            }
            return null;
        }
    }
}
