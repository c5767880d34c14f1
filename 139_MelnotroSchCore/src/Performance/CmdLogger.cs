/*
 * Times nested commands and the work done inside each one, and writes one timing report per
 * command when it ends. BeginCmd pauses the command already running and pushes a new per-command
 * logger, and a successful EndCmd pops it, prints it and resumes the outer one. Every other call
 * goes only to the innermost command and does nothing when no command is open. Each per-command
 * logger keeps separate timers for init, finish, painting and messages, so a nested command's time
 * is not counted in its parent's timers.
 */
using System.Collections.Generic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Performance
{
    public class CmdLogger : ICmdLogger
    {
        /// <summary>
        /// Innermost command on top; only the top entry is ever running, the ones below it are
        /// paused.
        /// </summary>
        private readonly Stack<SingleCmdLogger> loggers = new Stack<SingleCmdLogger>();

        public void BeginCmd(string argName)
        {
            // Pausing the outer command first keeps the nested command's time out of the outer
            // command's timers.
            if (loggers.Count > 0)
            {
                loggers.Peek().Pause();
            }

            var logger = new SingleCmdLogger(argName);
            loggers.Push(logger);
            logger.Begin();
        }

        public void EndCmd()
        {
            if (loggers.Count > 0)
            {
                var logger = loggers.Peek();
                // The entry is popped and printed only when End returns true; on false it stays on
                // top and later calls keep going to it.
                if (logger.End())
                {
                    loggers.Pop();
                    logger.PrintLog();
                    // Resume only after the pop, so the outer command picks up exactly where
                    // BeginCmd paused it.
                    if (loggers.Count > 0)
                    {
                        loggers.Peek().Resume();
                    }
                }
            }
        }

        public void EndInit()
        {
            if (loggers.Count > 0)
            {
                loggers.Peek().EndInit();
            }
        }

        public void BeginFinish()
        {
            if (loggers.Count > 0)
            {
                loggers.Peek().BeginFinish();
            }
        }

        public void BeginMessage(int argCode)
        {
            if (loggers.Count > 0)
            {
                loggers.Peek().BeginMessage(argCode);
            }
        }

        public void EndMessage()
        {
            if (loggers.Count > 0)
            {
                loggers.Peek().EndMessage();
            }
        }

        public void BeginPaint()
        {
            if (loggers.Count > 0)
            {
                loggers.Peek().BeginPaint();
            }
        }

        public void EndPaint()
        {
            if (loggers.Count > 0)
            {
                loggers.Peek().EndPaint();
            }
        }

        /// <summary>
        /// Holds the timers for one command, each named from the command name, e.g. "Move" gives
        /// "Move.Init", "Move.Finish" and "Move.Painter".
        /// </summary>
        private class SingleCmdLogger
        {
            private readonly string name;
            private readonly Base.Performance.AbstractLogger paintLogger;
            private readonly Base.Performance.AbstractLogger initLogger;
            private readonly Base.Performance.AbstractLogger finishLogger;

            /// <summary>
            /// One shared timer for all messages, used while detailed command logging is off.
            /// </summary>
            private Base.Performance.AbstractLogger msgLogger;
            /// <summary>
            /// Per-message-code timers and the stack of messages being handled, created on the
            /// first detailed BeginMessage.
            /// </summary>
            private Dictionary<int, Base.Performance.AbstractLogger> msgLoggers;
            private Stack<Base.Performance.AbstractLogger> current;

            public SingleCmdLogger(string name)
            {
                this.name = name;
                paintLogger = new Base.Performance.AbstractLogger(name + ".Painter");
                initLogger = new Base.Performance.AbstractLogger(name + ".Init");
                finishLogger = new Base.Performance.AbstractLogger(name + ".Finish");
            }

            public void BeginMessage(int code)
            {
                // The flag is read on every call, so one command can use both the shared and the
                // per-code timers if the setting changes midway.
                if (!Debug.DebugAdapter.Instance.DetailedCmdLoggingEnabled)
                {
                    msgLogger ??= new Base.Performance.AbstractLogger(name + ".Msg");
                    msgLogger.BeginLog();
                    return;
                }

                if (msgLoggers == null)
                {
                    msgLoggers = new Dictionary<int, Base.Performance.AbstractLogger>();
                    current = new Stack<Base.Performance.AbstractLogger>();
                }

                // A message handled inside another message pauses the outer message's timer, so
                // nested time counts only once.
                if (current.Count > 0)
                {
                    current.Peek().Pause();
                }

                // Timers are reused per code, so repeated messages with code 15 all add to
                // "Move.Msg_15".
                if (!msgLoggers.TryGetValue(code, out var logger))
                {
                    logger = new Base.Performance.AbstractLogger(name + $".Msg_{code}");
                    msgLoggers.Add(code, logger);
                }

                logger.BeginLog();
                current.Push(logger);
            }

            public void EndMessage()
            {
                // A detailed message in progress takes precedence; the shared timer is ended only
                // when no per-code message is open.
                if (current?.Count > 0)
                {
                    current.Pop().EndLog();
                    if (current.Count > 0)
                    {
                        current.Peek().Resume();
                    }
                }
                else
                {
                    msgLogger?.EndLog();
                }
            }

            public void BeginPaint()
            {
                paintLogger.BeginLog();
            }

            public void EndPaint()
            {
                paintLogger.EndLog();
            }

            public void PrintLog()
            {
                Base.Performance.AbstractLogger.Logger.Info(initLogger.ToString());
                Base.Performance.AbstractLogger.Logger.Info(finishLogger.ToString());
                Base.Performance.AbstractLogger.Logger.Info(paintLogger.ToString());
                // Once the shared message timer exists, the per-code timers are not printed even
                // if some were also used.
                if (msgLogger != null)
                {
                    Base.Performance.AbstractLogger.Logger.Info(msgLogger.ToString());
                }
                else
                {
                    if (msgLoggers != null)
                    {
                        foreach (var logger in msgLoggers.Values)
                        {
                            // The tab indents the per-code lines under the command's other lines.
                            Base.Performance.AbstractLogger.Logger.Info("\t" + logger.ToString());
                        }
                    }
                }
            }

            public void Begin()
            {
                initLogger.BeginLog();
            }

            /// <summary>
            /// Reports whatever the finish timer's EndLog returns, which decides whether CmdLogger
            /// pops this command.
            /// </summary>
            public bool End()
            {
                return finishLogger.EndLog();
            }

            public void EndInit()
            {
                initLogger.EndLog();
            }

            public void BeginFinish()
            {
                finishLogger.BeginLog();
            }

            public void Pause()
            {
                initLogger.Pause();
                finishLogger.Pause();
                paintLogger.Pause();
                msgLogger?.Pause();
                // Only the top per-code timer is running; the ones below it were already paused by
                // BeginMessage.
                if (current?.Count > 0)
                {
                    current.Peek().Pause();
                }
            }

            public void Resume()
            {
                initLogger.Resume();
                finishLogger.Resume();
                paintLogger.Resume();
                msgLogger?.Resume();
                if (current?.Count > 0)
                {
                    current.Peek().Resume();
                }
            }
        }
    }
}
