/*
 * Builds AlnevioClient instances that all share the address, credentials provider, request log and
 * log given at construction.
 */
namespace Melnotro.Alnevio
{
    public class AlnevioClientFactory : IAlnevioClientFactory
    {
        private readonly IAlnevioAddress alnevioAddress;

        private readonly ICredentialsProvider credentialsProvider;

        private readonly IRequestLog requestLog;

        private readonly ILog log;

        public AlnevioClientFactory(IAlnevioAddress alnevioAddress, ICredentialsProvider credentialsProvider, IRequestLog requestLog, ILog log)
        {
            this.alnevioAddress = alnevioAddress;
            this.credentialsProvider = credentialsProvider;
            this.requestLog = requestLog;
            this.log = log;
        }

        /// <summary>
        /// Returns a new client on every call; nothing is cached or reused.
        /// </summary>
        public IAlnevioClient Create()
        {
            return new AlnevioClient(this.alnevioAddress, this.credentialsProvider, this.requestLog, this.log);
        }
   }
}
