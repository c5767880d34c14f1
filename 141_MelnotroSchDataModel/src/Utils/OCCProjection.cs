/*
 * Locates the OCC wrapper DLLs and projects 3D shapes onto 2D line lists. GetOccPath resolves the
 * folder once into a static cache. SetOCCPath hands that folder to SetDllDirectory so native
 * libraries are searched there. ProjectOccShape takes a view direction and up vector, directly or
 * mapped from a named view side. It projects with the view point at the origin and keeps only
 * straight lines as OCCLine endpoints.
 */
using WindowsApi;
using OccProxy;
using System;
using System.Numerics;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel.Utils
{
    public static class OCCProjection
    {
        /// <summary>
        /// Cached wrapper folder; while it is empty, GetOccPath tries to resolve it again.
        /// </summary>
        private static string occPath = "";
        private static string GetOccPath()
        {
            if (string.IsNullOrEmpty(occPath))
            {
                var clientServerUnknown = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
                // Without a client-server registration the still-empty cache is returned, so a
                // later call retries.
                if (clientServerUnknown == null)
                    return occPath;

                // The PCB server is started on demand when its module is not loaded, before the
                // PCB globals below are used.
                if (clientServerUnknown.GetServerModuleByName("PCB") == null)
                    clientServerUnknown.StartServer("PCB");

                Boolean bUseOpenCascade790 = EDP.GlobalVars.ProductFeatures?.GetPCBFeatures()?.UseOpenCascade790() ?? false;
                // The default folder sits under the system special folder and uses the 790 variant
                // when the PCB feature flag asks for it. A missing feature set counts as false.
                occPath = Path.Combine(DXP.GlobalVars.Client.GetClientAPI().SpecialFolder_MelnotroSystem(), bUseOpenCascade790 ? "OCCWrapperDlls790" : "OCCWrapperDlls");

                global::PCB.GlobalVars.PCBServer.GetOccWrapper();// refresh occWrapper.dll to an existing version

                // If an OCCWrapper.dll is already loaded in the process, its directory overrides
                // the default folder. The match is a case-insensitive suffix test on the module
                // file name.
                foreach (ProcessModule module in System.Diagnostics.Process.GetCurrentProcess().Modules)
                {
                    if (module.FileName.EndsWith("OCCWrapper.dll", StringComparison.InvariantCultureIgnoreCase))
                    {
                        occPath = Path.GetDirectoryName(module.FileName);
                        break;
                    }
                }
            }

            return occPath;
        }

        public static void SetOCCPath()
        {
            WinApi.SetDllDirectory(GetOccPath());
        }

      	private static void CalculateProjectionParams(SCHInterfaces.TPhysicalModelViewSide viewSide, out Vector3 viewDir, out Vector3 viewUp)
	    {
            // These starting values equal the BACK case, so any view side not listed below looks
            // along +Y with Z up.
            viewUp = new Vector3(0.0f, 0.0f, 1.0f);
            viewDir = new Vector3(0.0f, 1.0f, 0.0f);

		    switch (viewSide)
		    {
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_TOP:
                        viewDir = new Vector3(0.0f, 0.0f, 1.0f);
                        viewUp = new Vector3(0.0f, 1.0f, 0.0f);
			    break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_BOTTOM:
                        viewDir = new Vector3(0.0f, 0.0f, -1.0f);
                        viewUp = new Vector3(0.0f, 1.0f, 0.0f);
			    break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_FRONT:
                        viewDir = new Vector3(0.0f, -1.0f, 0.0f);
                        viewUp = new Vector3(0.0f, 0.0f, 1.0f);
			    break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_BACK:
                    viewDir = new Vector3(0.0f, 1.0f, 0.0f);
                    viewUp = new Vector3(0.0f, 0.0f, 1.0f);
                break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_LEFT:
                    viewDir = new Vector3(-1.0f, 0.0f, 0.0f);
                    viewUp = new Vector3(0.0f, 0.0f, 1.0f);
			    break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_RIGHT:
                    viewDir = new Vector3(1.0f, 0.0f, 0.0f);
                    viewUp = new Vector3(0.0f, 0.0f, 1.0f);
			    break;
		    // Isometric directions are left unnormalised, with unit components on each axis. The
		    // top isometric views use +Y as up and the bottom ones -Y.
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_TOP_LEFT_FRONT_NE:
                     viewDir = new Vector3(-1.0f, 1.0f, 1.0f);
                     viewUp = new Vector3(0.0f, 1.0f, 0.0f);
				break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_TOP_LEFT_FRONT:
                       viewDir = new Vector3(-1.0f, -1.0f, 1.0f);
                       viewUp = new Vector3(0.0f, 1.0f, 0.0f);
				break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_TOP_RIGHT_FRONT_NE:
                     viewDir = new Vector3(1.0f, 1.0f, 1.0f);
                     viewUp = new Vector3(0.0f, 1.0f, 0.0f);
				break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_TOP_RIGHT_FRONT:
                      viewDir = new Vector3(1.0f, -1.0f, 1.0f);
                      viewUp = new Vector3(0.0f, 1.0f, 0.0f);
				break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_BOTTOM_LEFT_BACK_SW:
                     viewDir = new Vector3(-1.0f, 1.0f, -1.0f);
                     viewUp = new Vector3(0.0f, -1.0f, 0.0f);
                break;

		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_BOTTOM_LEFT_BACK:
                      viewDir = new Vector3(-1.0f, -1.0f, -1.0f);
                      viewUp = new Vector3(0.0f, -1.0f, 0.0f);
				break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_BOTTOM_RIGHT_BACK_SW:
                     viewDir = new Vector3(1.0f, 1.0f, -1.0f);
                     viewUp = new Vector3(0.0f, -1.0f, 0.0f);
				break;
		    case SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_BOTTOM_RIGHT_BACK:
                         viewDir = new Vector3(1.0f, - 1.0f, -1.0f);
                         viewUp = new Vector3(0.0f, -1.0f, 0.0f);
				break;
		    }
        }
        
        public static List<OCCLine> ProjectOccShape(OCCShape occShape, SCHInterfaces.TPhysicalModelViewSide viewSide)
        {
            Vector3 viewDir;
            Vector3 viewUp;
            
            CalculateProjectionParams(viewSide, out viewDir, out viewUp);

            return ProjectOccShape(occShape, viewDir, viewUp);
        }


        public static List<OCCLine> ProjectOccShape(OCCShape occShape, Vector3 viewDir, Vector3 viewUp)
        {
            // A null shape yields an empty list rather than an error.
            List<OCCLine> lines = new List<OCCLine>();
            if (occShape == null)
                return lines;

            // The projection result is disposed after its curves are read, and the view point is
            // fixed at the origin.
            using (GeomCurveList geomCurveList = ProjectOCCShape.ProjectOCCShapeByPoly(occShape, false, 1.0,
                                                    viewDir.X, viewDir.Y, viewDir.Z,// point3d viewDir
                                                    0.0, 0.0, 0.0, // view point
                                                    viewUp.X, viewUp.Y, viewUp.Z//point3d viewUp
                                                    ))
            {
                foreach (OCCGeomCurve geomCurve in geomCurveList)
                {
                    // Only straight lines are kept and other curve types are skipped. Each line
                    // takes the X and Y of the points at the curve's first and last parameters.
                    if (geomCurve.GetCurveType() == OCCGeomCurve.GeomCurveType.Geom_Line)
                    {
                        OCCLine line = new OCCLine();

                        using (var firstPoint = geomCurve.GetPoint(geomCurve.FirstParameter()))
                        {
                            line.X1 = firstPoint.X();
                            line.Y1 = firstPoint.Y();
                        }

                        using (var lastPoint = geomCurve.GetPoint(geomCurve.LastParameter()))
                        {
                            line.X2 = lastPoint.X();
                            line.Y2 = lastPoint.Y();
                        }

                        lines.Add(line);
                    }
                }
            }

            return lines;
        }


    }
}
