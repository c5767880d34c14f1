/*
 * Shows a layer stackup in a Helix 3D viewport by placing a LayerStackModel built from the stackup
 * document, plus a set of lights, into that viewport. The constructor chooses the first substack
 * and branch section from the navigation state. It then sets the branch caption, adds the model
 * and lights, and subscribes to the component's SettingsChanged event. Dispose removes that
 * subscription. Most properties pass view options straight to the model or the viewport. The
 * camera methods fit the camera to the model's bounds and label points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Services;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Components;
using Melnotro.LayerStackManager.Component;
using Melnotro.Infrastructure.Composition;
using Melnotro.ExtensibleLibraries.Domain;

using HelixToolkit.Wpf;

namespace Melnotro.LayerStackManager.Visualization
{
	// Contains the business logic
	public class LayerStackVisualizer : ILayerStackVisualizer, IDisposable
	{
		private readonly HelixViewport3D helixViewport;
		private readonly IStackupDocument stackupDocument;
		private readonly LayerStackModel layerStackModel;
		private readonly ISettingsDataSource settingsDataSource;
		private readonly IDIContainer dicontainer;
		private readonly ILayerStackManagerComponent lsmComponent;
		private bool showIn3D;

		private IStackup Stackup => stackupDocument.Stackup;

		public LayerStackVisualizer(IDIContainer dicontainer, IStackupDocument stackupDocument, ISettingsDataSource settingsDataSource, ILayerStackManagerComponent lsmComponent, HelixViewport3D helixViewport, INavigationManager navManager)
		{
			this.stackupDocument = stackupDocument;
			this.settingsDataSource = settingsDataSource;
			this.dicontainer = dicontainer;
			this.helixViewport = helixViewport;
			this.lsmComponent = lsmComponent;

			// Clearing first means the viewport ends up holding only this model and these lights;
			// anything added to it earlier is dropped.
			this.helixViewport.Children.Clear();

			this.layerStackModel = new LayerStackModel(stackupDocument);
			// A branch section from navigation takes priority; if the substack id resolves to
			// null, the first layer stack of that branch section is used instead, which may itself
			// be null.
			if (navManager.GetBranchSection().HasValue)
			{
				layerStackModel.SelectedSubStack = Stackup.GetSubstackById(navManager.GetSubStack());
				layerStackModel.SelectedBranchSection = Stackup.GetBranchSectionById(navManager.GetBranchSection());

				if (layerStackModel.SelectedSubStack == null)
					layerStackModel.SelectedSubStack = Stackup.GetBranchSectionLayerStacks(navManager.GetBranchSection()).FirstOrDefault();
			}
			else
			{
				// With no navigated branch section, the first stack is taken, so Stacks must not
				// be empty; the branch section is the first one containing that stack, or null if
				// none does.
				layerStackModel.SelectedSubStack = Stackup.Stacks[0];
				layerStackModel.SelectedBranchSection = Stackup.GetBranchSectionsForSubstack(layerStackModel.SelectedSubStack.Id).FirstOrDefault();
			}
			UpdateBranchCaption();

			this.helixViewport.Children.Add(this.layerStackModel);

			this.LightSetup();

			// The component is optional; Dispose mirrors this null check when unsubscribing.
			if (lsmComponent != null)
				lsmComponent.SettingsChanged += this.LsmComponent_SettingsChanged;

			// Called once here so the dimension preferences and layer captions are set before any
			// SettingsChanged event arrives.
			OnGeneralSettingsChanged();
		}

		public void Dispose()
		{
			if (lsmComponent != null)
				lsmComponent.SettingsChanged -= LsmComponent_SettingsChanged;
		}

		private void LsmComponent_SettingsChanged(object sender, EventArgs e)
		{
			OnGeneralSettingsChanged();
		}

		public void OnGeneralSettingsChanged()
		{
			// Utils.DimPreferences is static and shared; when the document has no preferences,
			// as-is units with automatic precision are used.
			Utils.DimPreferences = stackupDocument.DimPreferences ?? Melnotro.Data.Dimensional.DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
			this.layerStackModel.UpdateLayerCaptionsText();
		}

		private void LightSetup()
		{
			ModelVisual3D light;

			// Each light gets its own ModelVisual3D because viewport children are visuals: a white
			// directional light, white point lights above and below the origin, and a gray ambient
			// fill.
			light = new ModelVisual3D();
			var dirLight = new DirectionalLight();
			dirLight.Color = Colors.White;
			dirLight.Direction = new Vector3D(-1.0, 0.0, -0.75);
			light.Content = dirLight;
			helixViewport.Children.Add(light);

			light = new ModelVisual3D();
			var pointLight = new PointLight();
			pointLight.Color = Colors.White;
			pointLight.Position = new Point3D(-100, 0, 100);
			light.Content = pointLight;
			helixViewport.Children.Add(light);

			light = new ModelVisual3D();
			pointLight = new PointLight();
			pointLight.Color = Colors.White;
			pointLight.Position = new Point3D(0, 0, -100);
			light.Content = pointLight;
			helixViewport.Children.Add(light);

			light = new ModelVisual3D();
			var ambientLight = new AmbientLight();
			ambientLight.Color = Colors.Gray;
			light.Content = ambientLight;
			helixViewport.Children.Add(light);
		}

		private void UpdateBranchCaption()
		{
			// The subtitle is left null when no branch section is selected; otherwise the branch
			// is looked up through the BranchId part of the section's id.
			string branchName = null;
			if(SelectedBranchSection != null)
				branchName = this.stackupDocument.Stackup.Branches.GetByKey(SelectedBranchSection.BranchSectionId.BranchId).Name;

			helixViewport.SubTitle = branchName;
			helixViewport.TitleBackground = new SolidColorBrush(Colors.LightGray);
		}


		// Bindable properties
		public ILayerStack SelectedSubStack
		{
			get { return layerStackModel.SelectedSubStack; }
			set{ layerStackModel.SelectedSubStack = value; }
		}

		public IBranchSection SelectedBranchSection
		{
			get { return layerStackModel.SelectedBranchSection; }
			set
			{
				// A non-null section also replaces the substack with the first layer stack of that
				// section, which may be null; assigning null keeps the current substack. The
				// caption is refreshed last so it reflects the new section.
				layerStackModel.SelectedBranchSection = value;
				if (layerStackModel.SelectedBranchSection != null)
				{
					var subStack = this.stackupDocument.Stackup.GetBranchSectionLayerStacks(layerStackModel.SelectedBranchSection.BranchSectionId).FirstOrDefault();
					layerStackModel.SelectedSubStack = subStack;
				}				
				UpdateBranchCaption();
			}
		}

		public bool ShowRealLayerThickness
		{
			get { return layerStackModel.UseRealLayerHeight; }
			set { layerStackModel.UseRealLayerHeight = value; }
		}

		public bool ShowStraightConductors
		{
			get { return layerStackModel.CreateStraightConductors; }
			set { layerStackModel.CreateStraightConductors = value; }
		}

		public bool ShowFullStack
		{
			get { return false; }
			set
			{
			}
		}

		public bool ManualCameraControl
		{
			get { return helixViewport.IsRotationEnabled; }
			set { helixViewport.IsRotationEnabled = value; }
		}

		public bool ShowIn3D
		{
			get { return showIn3D; }
			set
			{
				showIn3D = value;
				// Toggling 3D animates the camera over 1000 milliseconds, while UpdateCamera moves
				// it instantly.
				CameraSetup(showIn3D, 1000);
			}
		}

		public bool IsCameraOrthographic
		{
			get { return helixViewport.Orthographic; }
			set
			{
				helixViewport.Orthographic = value;
				// Switching projection type changes the camera, so it is fitted again at once.
				UpdateCamera();
			}
		}

		public void UpdateCamera()
		{
			CameraSetup(ShowIn3D);
		}

		/// <summary>
		/// Fits the camera so the model and its label points fill the view: it projects them along
		/// the look direction, adds a margin, corrects for the viewport aspect, and then sets the
		/// orthographic width or the perspective distance.
		/// </summary>
		private void CameraSetup(bool is3D, double animationTime = 0)
		{
			Vector3D lookInv, look;
			Vector3D up = new Vector3D(0.0, 0.0, 1.0);
			if (is3D)
				look = new Vector3D(-1.0, -0.75, -0.75);
			else
				look = new Vector3D(-1.0, 0.0, 0.0);
			look.Normalize();

			var bounds = Visual3DHelper.FindBounds(layerStackModel, Transform3D.Identity);
			// Nothing built yet means there is nothing to fit, so the camera is left unchanged.
			if (bounds.IsEmpty)
				return;

			if (this.ShowLayerNames && this.ShowOnlySelectedSubStack)
				bounds = bounds.Scale(1, 2, 1);

			var vertices = Utils.GetVertices(bounds);
			var labelPoints = Utils.GetTextInsertionPoints(layerStackModel, Transform3D.Identity);
			vertices.AddRange(labelPoints);


			Utils.GetOrthoProjectionSize(vertices, look, up, out var proj_w, out var proj_h);
			// The margin is 5% of the model length.
			double requiredWidth = proj_w + layerStackModel.Length * 0.05;

			double fovRatio = helixViewport.ActualWidth / helixViewport.ActualHeight;
			double aspectRatio = proj_w / proj_h;
			// If the viewport is relatively wider than the content, the width is enlarged so the
			// content's height still fits; for example, content 100 by 50 (aspect 2) in a viewport
			// of ratio 4 needs width 200.
			if (fovRatio > aspectRatio)
			{
				requiredWidth *= fovRatio / aspectRatio;
			}

			double horzHalfFov = requiredWidth * 0.5;

			// Ortho
			if (helixViewport.Camera is OrthographicCamera orthoCam)
			{
				CameraHelper.AnimateWidth(orthoCam, horzHalfFov * 2, animationTime);
			}

			// Perspective
			if (helixViewport.Camera is PerspectiveCamera perspectiveCam)
			{
				perspectiveCam.FieldOfView = 45.0;
			}
			// Half of the 45° field of view, in radians (22.5°); a half width of 10 gives a
			// distance of 10 / tan(22.5°) + 10, about 34.1.
			double vertHalfFov = System.Math.PI * 45.0 / 360.0;
			double distanceAwayFromLook = horzHalfFov / System.Math.Tan(vertHalfFov) + horzHalfFov;
			look = look * distanceAwayFromLook;
			// Since the look vector is scaled by that distance and then negated for the position,
			// the camera always aims at the world origin.
			lookInv = look;
			lookInv.Negate();
			// The camera's position is its LookDirection reversed
			CameraHelper.AnimateTo(helixViewport.Camera, new Point3D(lookInv.X, lookInv.Y, lookInv.Z), look, up, animationTime);
		}

		public bool ShowLayerNames
		{
			get { return layerStackModel.ShowLayerNames; }
			set { layerStackModel.ShowLayerNames = value; }
		}

		public bool AddSpaceBetweenLayers
		{
			get { return layerStackModel.AddSpaceBetweenLayers; }
			set { layerStackModel.AddSpaceBetweenLayers = value; }
		}

		public bool AddSpaceBetweenSubStacks
		{
			get { return layerStackModel.AddSpaceBetweenSubStacks; }
			set { layerStackModel.AddSpaceBetweenSubStacks = value; }
		}

		public bool ShowOnlySelectedSubStack
		{
			get { return layerStackModel.ShowOnlySelectedSubStack; }
			set { layerStackModel.ShowOnlySelectedSubStack = value; }
		}

		
		public void Rebuild()
		{
			// Drill animation runs after the full rebuild so that it acts on the freshly built
			// content.
			this.layerStackModel.Rebuild();
			this.layerStackModel.AnimateDrills();
		}

		public void RebuildSubStack(ILayerStack subStack)
		{
			this.layerStackModel.RebuildSubStack(subStack);
		}

		public void Update()
		{
			this.layerStackModel.Update();
		}
	}

}
