/*
 * Copies the product's EDA feature flags once, at construction, into fields that the getters
 * return, so later changes to the global product features are not seen.
 */
using System;
using EDP;
using RT_ProductFeatureInterfaces;

namespace Melnotro.Sch.DataModel.Utils
{
	public class EdaFeatures : IEDAFeatures
	{
		private IEDA_IPP_UIFeatures ipp_UIFeatures;

		private bool alwaysConvertSpecialString;

		private bool modelessInteractiveProcesses;

		public EdaFeatures()
		{
			Init();
		}

		private void Init()
		{
			// A null global product-features object or a null result both lead to the exception
			// below, so no instance is built with default false flags.
			IEDAFeatures eDAFeatures = GlobalVars.ProductFeatures?.GetEDAFeatures();
			if (eDAFeatures != null)
			{
				ipp_UIFeatures = new Eda_IPP_UIFeatures();
				alwaysConvertSpecialString = eDAFeatures.AlwaysConvertSpecialString();
				modelessInteractiveProcesses = eDAFeatures.ModelessInteractiveProcesses();
				return;
			}
			throw new AccessViolationException("SystemFeatures initialization failed");
		}

		public IEDA_IPP_UIFeatures IPP_UIFeatures()
		{
			return ipp_UIFeatures;
		}

		public bool AlwaysConvertSpecialString()
		{
			return alwaysConvertSpecialString;
		}

		public bool ModelessInteractiveProcesses()
		{
			return modelessInteractiveProcesses;
		}
	}
}
