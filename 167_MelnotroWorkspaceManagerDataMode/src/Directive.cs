/*
 * Directive is a net item whose schematic entity is a DirectiveSCHEntity, and DirectiveData is a
 * property facade over that entity. Both Directive constructors create a DirectiveData that holds
 * a back reference to the directive. Through that reference it reads and writes color, active
 * state, orientation, suppression strings and symbol directly on the directive's SCHEntity, and it
 * reads and writes location on the directive itself. For a no-ERC entity, the kind string becomes
 * "No ERC" and the image index becomes 23. The entity-backed accessors cast and dereference
 * SCHEntity without a null check, so they need it to be set.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using System;
using DXP.Classes;
using DXP.Intf;
using static DXP.Types;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class Directive : NetItem
	{
		private DirectiveData fDirectiveData;
		public DirectiveData DirectiveData { get { return fDirectiveData; } }
		public Directive(Connective aDocument)
			: base(aDocument)
		{
			base.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDirective;
			this.fDirectiveData = new DirectiveData(this);
		}
		public Directive(Connective aDocument, Connective aSource)
			: base(aDocument, aSource)
		{
			base.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDirective;
			this.fDirectiveData = new DirectiveData(this);
		}
		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new DirectiveAdapter(this);
		}
		protected override NetItem CreateInstance(Connective aSourceDocument, Connective aSource)
		{
			return new Directive(aSourceDocument, aSource);
		}
		public override string GetState_ObjectKindString()
		{
			string objectKindString = base.GetState_ObjectKindString();
			// The null check guards the cast; without an entity, the base kind string is returned
			// unchanged.
			if (SCHEntity != null)
			{
				if (((DirectiveSCHEntity)SCHEntity).IsNoERC)
				{
					objectKindString = "No ERC";
				}
			}
			return objectKindString;
		}
		public override int ImageIndex()
		{
			int imageIndex = base.ImageIndex();
			// Only no-ERC directives replace the base image index.
			if (SCHEntity != null)
			{
				if (((DirectiveSCHEntity)SCHEntity).IsNoERC)
				{
					imageIndex = 23;
				}
			}
			return imageIndex;
		}

		/// <summary>
		/// The elaborated flag defaults to true and is passed to the new DirectiveSCHEntity, which
		/// replaces any entity already held.
		/// </summary>
		public override void CreateSCHEntity(Rt_Schematic.ISch_BasicContainer aSchObject, bool elaborated = true)
		{
			FSCHEntity = new DirectiveSCHEntity(aSchObject, elaborated);
		}
	}

	internal class DirectiveData : AbstractObject
	{
		Directive fDirective;
		/// <summary>
		/// No document is passed to the base, because every value is reached through fDirective.
		/// </summary>
		public DirectiveData(Directive aDirective) :
			 base(null)
		{
			this.fDirective = aDirective;
		}
		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new DirectiveDataAdapter(this);
		}
		/// <summary>
		/// Color, like the other entity-backed properties below, is stored nowhere in this object
		/// and is read from or written to the entity on each access.
		/// </summary>
		public uint Color
		{
			get
			{
				return GetColor();
			}
			set
			{
				SetColor(value);
			}
		}

		private uint GetColor()
		{
			return ((DirectiveSCHEntity)fDirective.SCHEntity).Color;
		}

		private void SetColor(uint value)
		{
			((DirectiveSCHEntity)fDirective.SCHEntity).Color = value;
		}

		public RT_Workspace.INetItem Directive
		{
			get
			{
				return GetDirective();
			}
		}

		/// <summary>
		/// The INetItem view of the directive is obtained through BasicUtils.ObjectSupports and
		/// returned through its out parameter.
		/// </summary>
		private RT_Workspace.INetItem GetDirective()
		{
			RT_Workspace.INetItem result;
			BasicUtils.ObjectSupports(fDirective, out result);
			return result;
		}

		public bool IsActive
		{
			get
			{
				return GetIsActive();
			}
			set
			{
				SetIsActive(value);
			}
		}

		private bool GetIsActive()
		{
			return ((DirectiveSCHEntity)fDirective.SCHEntity).IsActive;
		}

		private void SetIsActive(bool value)
		{
			((DirectiveSCHEntity)fDirective.SCHEntity).IsActive = value;
		}

		public rt_basic.TLocation Location
		{
			get
			{
				return GetLocation();
			}
			set
			{
				SetLocation(value);
			}
		}

		/// <summary>
		/// Location is read from the directive itself rather than from the entity, so it needs no
		/// cast.
		/// </summary>
		private rt_basic.TLocation GetLocation()
		{
			return fDirective.Location;
		}

		private void SetLocation(rt_basic.TLocation value)
		{
			fDirective.Location = value;
		}

		public TRotationBy90 Orientation
		{
			get
			{
				return GetOrientation();
			}
			set
			{
				SetOrientation(value);
			}
		}
		private TRotationBy90 GetOrientation()
		{
			return ((DirectiveSCHEntity)fDirective.SCHEntity).Orientation;
		}

		private void SetOrientation(TRotationBy90 value)
		{
			((DirectiveSCHEntity)fDirective.SCHEntity).Orientation = value;
		}

		/// <summary>
		/// The three suppression strings and SuppressAll are passed to and from the entity
		/// unchanged, with no parsing or validation here.
		/// </summary>
		public string StrConnectionPairsToSuppress
		{
			get
			{
				return GetStrConnectionPairsToSuppress();
			}
			set
			{
				SetStrConnectionPairsToSuppress(value);
			}
		}

		private string GetStrConnectionPairsToSuppress()
		{
			return ((DirectiveSCHEntity)fDirective.SCHEntity).StrConnectionPairsToSuppress;
		}

		private void SetStrConnectionPairsToSuppress(String value)
		{
			((DirectiveSCHEntity)fDirective.SCHEntity).StrConnectionPairsToSuppress = value;
		}

		public string StrErrorKindSetToSuppress
		{
			get
			{
				return GetStrErrorKindSetToSuppress();
			}
			set
			{
				SetStrErrorKindSetToSuppress(value);
			}
		}

		private string GetStrErrorKindSetToSuppress()
		{
			return ((DirectiveSCHEntity)fDirective.SCHEntity).StrErrorKindSetToSuppress;
		}

		private void SetStrErrorKindSetToSuppress(string value)
		{
			((DirectiveSCHEntity)fDirective.SCHEntity).StrErrorKindSetToSuppress = value;
		}

		public string StrSuppressableErrors
		{
			get
			{
				return GetStrSuppressableErrors();
			}
			set
			{
				SetStrSuppressableErrors(value);
			}
		}

		private string GetStrSuppressableErrors()
		{
			return ((DirectiveSCHEntity)fDirective.SCHEntity).StrSuppressableErrors;
		}

		private void SetStrSuppressableErrors(string value)
		{
			((DirectiveSCHEntity)fDirective.SCHEntity).StrSuppressableErrors = value;
		}

		public bool SuppressAll
		{
			get
			{
				return GetSuppressAll();
			}
			set
			{
				SetSuppressAll(value);
			}
		}

		private bool GetSuppressAll()
		{
			return ((DirectiveSCHEntity)fDirective.SCHEntity).SuppressAll;
		}

		private void SetSuppressAll(bool value)
		{
			((DirectiveSCHEntity)fDirective.SCHEntity).SuppressAll = value;
		}

		/// <summary>
		/// The no-ERC symbol is kept on the entity, next to the IsNoERC flag that Directive checks.
		/// </summary>
		public TNoERCSymbol Symbol
		{
			get
			{
				return GetSymbol();
			}
			set
			{
				SetSymbol(value);
			}
		}
		private TNoERCSymbol GetSymbol()
		{
			return ((DirectiveSCHEntity)fDirective.SCHEntity).Symbol;
		}

		private void SetSymbol(TNoERCSymbol value)
		{
			((DirectiveSCHEntity)fDirective.SCHEntity).Symbol = value;
		}
	}
}
