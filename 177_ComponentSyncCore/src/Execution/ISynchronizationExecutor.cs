using System;

namespace ComponentSync.Core.Execution
{
    /// <summary>
    /// Представляет операцию синхронизации
    /// </summary>
    public interface ISynchronizationExecutor
    {
        /// <summary>
        /// Выполнить синхронизацию.
        /// </summary>
        SynchronizationResult Execute();

        /// <summary>
        /// Этот объект позволит выполняющейся операции распознать, что был запрошен останов.
        /// </summary>
        /// <returns>Возвращает null, если операция останова не поддерживается.</returns>
        System.Threading.CancellationTokenSource CancellationTokenSourceIfSupported { get; }

        /// <summary>
        /// Использует для ведения лога указанный логгер.
        /// </summary>
        /// <returns>Возвращает null если NLOG не поддерживается.</returns>
        String NLogLoggerName { get; }

        /// <summary>
        /// Происходит при обновлении процесса
        /// </summary>
        event EventHandler<SynchronizationProgressEventArgs> Progress;
    }
}
