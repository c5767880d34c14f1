/*
 * Creates interactive commands, either through typed factory methods or from JSON text. The
 * constructor scans the executing assembly for every type assignable to ICmd. It registers each
 * under its class name and under the name CmdBase.GetDelphiTypeName derives from it.
 * CreateFromData looks up the "Class" value, builds that type with the view alone, and lets the
 * new command restore its own state from the same JSON object.
 */
using Melnotro.Sch.Commands.Interactive.ObjectsCoverer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using RT_SchInteractive;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace Melnotro.Sch.Commands.Interactive
{
    public class InteractiveProcessFactory : IInteractiveProcessFactory
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Lookups ignore case, and each command type is stored under two keys.
        /// </summary>
        private readonly Dictionary<string, Type> cmdTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        
        public InteractiveProcessFactory()
        {
            var baseType = typeof(ICmd);

            // IsAssignableFrom also matches ICmd itself and any abstract or interface type
            // deriving from it, so those are registered as well.
            var cmds = from t in Assembly.GetExecutingAssembly().GetTypes()
                       where baseType.IsAssignableFrom(t)
                       select t;

            foreach (var cmd in cmds)
            {
                var className = cmd.Name;
                var delphiName = CmdBase.GetDelphiTypeName(className);

                // Dictionary.Add throws on a duplicate key, including one that differs only in
                // case. Such a collision, between class names or between a class name and a
                // derived name, escapes the constructor.
                cmdTypes.Add(className, cmd);
                cmdTypes.Add(delphiName, cmd);
            }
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

        /// <summary>
        /// Returns null unless the view's document is a schematic library.
        /// </summary>
        public ICmd CreateGraphicallyEditLocationNotifyViewsCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject)
        {
            if (!CanCreateInteractive(argSchView))
            {
                return null;
            }

            return new GraphicallyEditLocationNotifyViewsCmd(argSchView, argHandleToObject);
        }

        /// <summary>
        /// A view whose document cannot be resolved counts as not allowed.
        /// </summary>
        private bool CanCreateInteractive(ISCH_GraphicalViewInterface schView)
        {
            var schDocument = CmdBase.SchDocumentFromGraphicalInterface(schView);
            return schDocument != null && schDocument.GetState_ObjectId() == Rt_Schematic.TObjectId.eSchLib;
        }

        /// <summary>
        /// Returns null when the JSON has no "Class" key, the name is empty or unregistered, or the
        /// type is not a CmdBase. Any exception, such as malformed JSON or a type with no
        /// constructor taking the view, is logged with the data and also yields null.
        /// </summary>
        public ICmd CreateFromData(ISCH_GraphicalViewInterface schView, string data)
        {
            try
            {
                var dataObject = JObject.Parse(data);
                JToken typeToken;
                if (!dataObject.TryGetValue("Class", out typeToken))
                {
                    return null;
                }

                var className = typeToken.ToObject<string>();
                if (string.IsNullOrEmpty(className) || !cmdTypes.TryGetValue(className, out var cmdType))
                {
                    return null;
                }

                // Needs a public constructor that takes only the view, which is what the
                // single-argument constructors of these commands provide.
                var activatedObject = Activator.CreateInstance(cmdType, schView);
                var cmd = activatedObject as CmdBase;

                // The result of the state restore is ignored, so the command is returned even if
                // restoring fails.
                cmd?.SetStateFromObject(dataObject);
                return cmd;
            }
            catch(Exception ex)
            {
                Logger.Warn("Problem with creation interactive command from string: {0}\n{1}", ex.Message, data);
            }
            return null;
        }
    }
}
