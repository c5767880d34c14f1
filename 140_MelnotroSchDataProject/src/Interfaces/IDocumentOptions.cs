/*
 * Every member is a getter, so implementations decide where the values come from. The net-class
 * and annotation scopes are typed by RT_Workspace enums, and the annotation start value and order
 * are plain ints.
 */
using Melnotro.Sch.Interfaces.Project;
using RT_Workspace;

namespace Melnotro.Sch.Data.Project.Interfaces
{
    /// <summary>
    /// Adds device-sheet, class generation and annotation options to IBaseDocumentOptions.
    /// </summary>
    public interface IDocumentOptions : IBaseDocumentOptions
    {
        bool IsDeviceSheet { get; }
        
        bool CompClassAutoEnabled { get; }
        
        bool CompClassAutoRoomEnabled { get; }
        
        TDocAutoNetClassScope NetClassAutoScope { get; }
        
        bool GenerateClassCluster { get; }

        bool AnnotationEnabled { get; }

        int AnnotateStartValue { get; }

        string AnnotateSuffix { get; }

        int AnnotateOrder { get; }

        bool AnnotationIndexControlEnabled { get; }

        TDocAnnotationScope AnnotateScope { get; }
    }
}
