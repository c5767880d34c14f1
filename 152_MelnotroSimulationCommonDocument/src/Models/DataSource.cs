/*
 * Enumeration naming where simulation data is read from: the open document or its project.
 * IRepository.GetSimulationWaves takes it, together with a result type, and returns wave names
 * grouped by category.
 */
using ADPointEditor;
using Melnotro.Common.Core.Kernel;
using Melnotro.Dxp.Classes.Props;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.Props;
using Melnotro.Edp.Interfaces;
using Melnotro.Mvvm;
using Melnotro.RDF;
using Melnotro.Simulation.Common.DocumentViews.Helpers.RdfConverters;
using Melnotro.Simulation.Common.DocumentViews.Helpers.Xml;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Models.Verification;
using Melnotro.Simulation.Common.DocumentViews.Properties;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using SCHInterfaces;
using SmartLib;
using Melnotro.Data.Dimensional;
using TypeConverter = Melnotro.Simulation.Common.DocumentViews.Helpers.RdfConverters.TypeConverter;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Melnotro.Simulation.Common.DocumentViews.Models
{
    public enum DataSource
    {
        /// <summary>
        /// Document is 0, so an unset field means the document.
        /// </summary>
        Document,
        /// <summary>
        /// The member names match the strings "Document" and "Project" in the Xml Consts class, so
        /// Enum.Parse on those strings yields these members.
        /// </summary>
        Project
    }
}
