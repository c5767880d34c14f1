/*
 * Implements ICadProperties over the project that has focus in the workspace. The constructor and
 * ReadProperties each build a new ActiveProject and cast its project to IDXPProject.
 * ReadProperties then keeps the project's parameter table. GetParameterValue reads from that
 * table, so ReadProperties must run first. WriteValue sets a parameter through the DXP project.
 */
using MelnotroCollection;
using DXP;

namespace CyleLiorojectProperties
{
    internal class CyleLioroperties : IProjectPropertiesCAD.ICadProperties
    {
        private MelnotroBomSpace.ActiveProject active_project;
        private EDP.IProject project;
        private IDXPProject dxpproject;
        private ProjectPropertiesSpace.ProjectProperties properties;


        string IProjectPropertiesCAD.ICadProperties.GetParameterValue(string parameter)
        {
            return properties.GetProperties(parameter);
        }

        void IProjectPropertiesCAD.ICadProperties.ReadProperties()
        {
            // Initialising again picks up whichever project has focus when the properties are
            // read, not when the object was constructed.
            Initialization();
            properties = active_project.Properties;
        }

        public void WriteValue(string parameter_name, string parameter_value)
        {
            dxpproject.DM_SetParameter(parameter_name, parameter_value);
        }

        void IProjectPropertiesCAD.ICadProperties.WriteProperties()
        {

        }

        private void Initialization()
        {

            active_project = new MelnotroBomSpace.ActiveProject();
            project = active_project.Project;
            dxpproject = (IDXPProject)project;

        }

        public CyleLioroperties()
        {
            Initialization();

        }
    }
}
