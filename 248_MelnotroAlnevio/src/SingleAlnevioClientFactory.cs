/*
 * Factory that returns the one client passed to its constructor on every Create call.
 */
namespace Melnotro.Alnevio
{
    public class SingleAlnevioClientFactory : IAlnevioClientFactory
    {
        private IAlnevioClient alnevioClient;

        public SingleAlnevioClientFactory(IAlnevioClient alnevioClient)
        {
            this.alnevioClient = alnevioClient;
        }

        public IAlnevioClient Create()
        {
           return  alnevioClient;
        }
       
    }
}
