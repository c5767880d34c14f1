/*
 * A feature takes parameters through ConfigureParams or UpdateParams, reports ParamsConfigured,
 * and runs via ExecuteFeature or ExecuteFeatureAsync, returning object.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SelsaRix.ConfigurationStore.Strategy
{
    public interface IFeatureStrategy
    {
        bool ParamsConfigured { get;}
        void ConfigureParams(Dictionary<string, object> parameters);
        void UpdateParams(Dictionary<string, object> parameters);
        object ExecuteFeature();
        Task<object> ExecuteFeatureAsync();
    }
}
