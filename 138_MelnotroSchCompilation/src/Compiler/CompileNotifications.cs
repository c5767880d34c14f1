using Melnotro.Sch.Core.Model;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// Actions registered to run before or after the compile of a project version: a compile of that
    /// version or a later one takes them (each once). While not enabled, they are kept but none is
    /// handed out.
    /// </summary>
    public class CompileNotifications
    {
        private readonly object syncObj = new object();
        private readonly List<(Action Action, int ProjectVersion, ActionId ActionId)> notifications =
            new List<(Action Action, int ProjectVersion, ActionId ActionId)>();
        private bool enabled;

        public CompileNotifications(bool enabled)
        {
            this.enabled = enabled;
        }

        public void Enable()
        {
            lock (syncObj)
                enabled = true;
        }

        public void Add(Action action, int projectVersion, ActionId actionId)
        {
            lock (syncObj)
                notifications.Add((action, projectVersion, actionId));
        }

        /// <summary>
        /// Replaces the actions registered under the same action id.
        /// </summary>
        public void Update(Action action, int projectVersion, ActionId actionId)
        {
            lock (syncObj)
            {
                notifications.RemoveAll(n => n.ActionId == actionId);
                notifications.Add((action, projectVersion, actionId));
            }
        }

        public bool HasAny(int projectVersion)
        {
            lock (syncObj)
                return enabled && notifications.Any(n => n.ProjectVersion <= projectVersion);
        }

        public IEnumerable<Action> Take(int projectVersion)
        {
            lock (syncObj)
            {
                if (!enabled)
                    return Array.Empty<Action>();
                var taken = notifications.Where(n => n.ProjectVersion <= projectVersion).Select(n => n.Action).ToList();
                notifications.RemoveAll(n => n.ProjectVersion <= projectVersion);
                return taken;
            }
        }
    }
}
