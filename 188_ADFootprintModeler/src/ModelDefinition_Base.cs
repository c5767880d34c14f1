/*
 * Provides parsing helpers that read one named value from the current parameter state and convert
 * it to a number, plus plain holders for package codes, body sizes and pin sizes. The helpers
 * report success as a bool and catch conversion errors, leaving the output at zero when a value is
 * missing or cannot be converted.
 */
using System;
using System.Globalization;


namespace ADFootprintModeler
{
	public class ModelDefinition_Base
	{
        #region Fields

        private string packageCode;
        public string PackageCode
        {
            get { return packageCode; }
            set { packageCode = value; }
        }

        private string logoFile;
        public string LogoFile
        {
            get { return logoFile; }
            set { logoFile = value; }
        }

		#endregion

		#region Methods

		/// <summary>
		/// Parsing uses the en-US number format whatever the machine culture, so "1.25" reads as
		/// 1.25. A comma is taken as a group separator, so "1,25" reads as 125.
		/// </summary>
		protected bool GetParameterAsDouble(string argName, out double value)
		{
			value = 0;
			try
			{
				string sValue;
                if (DXP.CParameterList.GetStateParameterAsString(argName, out sValue))
				{
					value = Convert.ToDouble(sValue, CultureInfo.GetCultureInfo("en-US").NumberFormat);
					return true;
				}
				else
					return false;
			}
			catch (Exception)
			{
				// Any conversion error, such as non-numeric or out-of-range text, becomes false
				// with the value left at 0.
				return false;
			}
		}

		/// <summary>
		/// Integers must be whole-number text: "3" gives 3, while "3.0" throws inside and returns
		/// false.
		/// </summary>
		protected bool GetParameterAsInt(string argName, out int value)
		{
			value = 0;
			try
			{
				string sValue;
                if (DXP.CParameterList.GetStateParameterAsString(argName, out sValue))
				{
                    value = Convert.ToInt32(sValue, CultureInfo.GetCultureInfo("en-US").NumberFormat);
					return true;
				}
				else
					return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

        #endregion
    }

    /// <summary>
    /// Plain holder for body height, width and length; the values default to 0 and are not checked.
    /// </summary>
    public class BodyDefinition
    {
        private double m_height;
        public double Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        private double m_width;
        public double Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        private double m_length;
        public double Length
        {
            get { return m_length; }
            set { m_length = value; }
        }
    }

    /// <summary>
    /// Plain holder for pin dimensions and two angles; this class does not fix the angle unit.
    /// </summary>
    public class PinDefinition
    {
        private double m_height;
        public double Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        private double m_length;
        public double Length
        {
            get { return m_length; }
            set { m_length = value; }
        }

        private double m_LeadLength;
        public double LeadLength
        {
            get { return m_LeadLength; }
            set { m_LeadLength = value; }
        }

        private double m_alphaAngle;
        public double AlphaAngle
        {
            get { return m_alphaAngle; }
            set { m_alphaAngle = value; }
        }

        private double m_betaAngle;
        public double BetaAngle
        {
            get { return m_betaAngle; }
            set { m_betaAngle = value; }
        }

        private double m_thickness;
        public double Thickness
        {
            get { return m_thickness; }
            set { m_thickness = value; }
        }

        private double m_width;
        public double Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
    }
}
