/*
 * Presents one named parameter as a grid row whose cells hold per-variant values. The constructor
 * takes the name and original value from the first parameter, creates one hundred row holders,
 * then builds one ParameterValueViewModel per distinct source variant. Grid calls arrive through
 * IComponentViewModel. GetValue(rowData, colData) fetches a MappedValue cell from the shared
 * row-to-column map. Display and choice lookups cast the cell's column to VariantViewModel and
 * find that variant's ParameterValueViewModel, and SetValue writes text into the
 * ParameterValueViewModel held in the cell.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.UI.Controls.Grids;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Common;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.UI.ViewModels.Parameters
{
	/// <summary>
	/// Row model for a single parameter across variants. Besides the grid contract, it exposes a
	/// selection flag and a fixed set of row holders that each refer back to this instance.
	/// </summary>
	public class ComponentParameterViewModel : NotifyPropertyChangedBase, IComponentViewModel
	{
		#region Fields

		/// <summary>
		/// Shared map of row and column cells; it is handed to every row holder and queried by
		/// GetValue(rowData, colData).
		/// </summary>
		private readonly IRowToColumnMapSource rowToColumnMapSource;
		/// <summary>
		/// Kept only to pass on to each ParameterValueViewModel created in FillParameterValues.
		/// </summary>
		private readonly IMessenger messenger;
		private readonly IVariantManagerRepository repository;
		/// <summary>
		/// One value view model per source variant, filled once in the constructor and not changed
		/// afterwards in this class; read through GetParameterValueForVariant.
		/// </summary>
		private readonly Dictionary<IVariant, ParameterValueViewModel> parameterValues;
		/// <summary>
		/// Backing field for IsSelected; starts false.
		/// </summary>
		private bool isSelected;
		/// <summary>
		/// Holds the hundred row holders in creation order, so index i is Option(i + 1). The list
		/// is created by the field initializer, which runs before the constructor body, because
		/// InitializeOptionsPool appends to it.
		/// </summary>
		private List<ComponentParameterRowHolderViewModel> availableVariantsPool = new List<ComponentParameterRowHolderViewModel>();

		#endregion;

		#region {Constructors}

		/// <summary>
		/// componentParameters must not be null, or FirstOrDefault throws ArgumentNullException. An
		/// empty array is accepted: Name and OriginalValue stay null and the value dictionary stays
		/// empty, while the hundred row holders are still created.
		/// </summary>
		public ComponentParameterViewModel(IComponentParameter[] componentParameters,
										   IRowToColumnMapSource rowToColumnMapSource,
										   IVariantManagerRepository repository,
										   IMessenger messenger)
		{
			this.messenger = messenger;
			this.repository = repository;
			this.rowToColumnMapSource = rowToColumnMapSource;
			// Created before InitializeOptionsPool hands this instance to the row holders, so any
			// lookup made through it during construction finds an empty dictionary rather than a
			// null one.
			this.parameterValues = new Dictionary<IVariant, ParameterValueViewModel>();

			ComponentParameters = componentParameters;

			// Only the first parameter supplies Name and OriginalValue; the other entries are not
			// checked against it.
			var componentParameter = componentParameters.FirstOrDefault();

			if (componentParameter != null)
			{
				// Read once here; later changes on the parameter do not reach Name or
				// OriginalValue, which have no setter.
				Name = componentParameter.GetState_Name();
				OriginalValue = componentParameter.GetState_OriginalValue();
			}

			// Runs before FillParameterValues, so while the holders are being constructed every
			// GetParameterValueForVariant lookup returns null.
			InitializeOptionsPool();

			FillParameterValues();
		}

		#endregion

		#region {Public properties}

		/// <summary>
		/// The array as passed in, kept by reference. The per-variant view models are built from it
		/// only once, so later changes to its contents do not show up in parameterValues.
		/// </summary>
		public IComponentParameter[] ComponentParameters { get; }
		public string Name { get; }
		public string OriginalValue { get; }

		/// <summary>
		/// Selection state of this row; nothing else in this class reads it.
		/// </summary>
		public bool IsSelected
		{
			get => isSelected;
			set => this.Set(ref isSelected, value);
		}

		#endregion

		#region {Public methods}

		/// <summary>
		/// Returns null when no parameter in ComponentParameters named this variant as its source.
		/// GetAvailableValues and GetDisplayValue turn that null into an empty list or empty text.
		/// A null variant makes TryGetValue throw ArgumentNullException.
		/// </summary>
		public ParameterValueViewModel GetParameterValueForVariant(IVariant variant)
		{
			return parameterValues.TryGetValue(variant, out var parameterValue) ? parameterValue : null;
		}

		#endregion

		#region {Private methods}

		/// <summary>
		/// Adds an entry only for the first parameter seen for each source variant, by the
		/// variant's equality. For example, parameters A, B and C with source variants v1, v2 and
		/// v1 give two entries: v1 maps to A and v2 maps to B, and C is ignored. A parameter whose
		/// source variant is null makes ContainsKey throw ArgumentNullException.
		/// </summary>
		private void FillParameterValues()
		{
			foreach (var parameter in ComponentParameters)
			{
				var variant = parameter.GetState_SourceVariant();

				if (!parameterValues.ContainsKey(variant))
				{
					parameterValues.Add(variant, new ParameterValueViewModel(parameter, messenger));
				}
			}
		}

		/// <summary>
		/// Creates the hundred row holders in a fixed order. Each holder receives a name text
		/// matching its property, this row model and the shared map source. Each holder is both
		/// stored in its property and appended to the pool, so AvailableVariantsPool[0] is Option1
		/// and AvailableVariantsPool[99] is Option100. Adding or removing a holder means changing
		/// the assignment here, the pool order and the matching property together.
		/// </summary>
		private void InitializeOptionsPool()
		{
			Option1 = new ComponentParameterRowHolderViewModel("Option1", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option1);

			Option2 = new ComponentParameterRowHolderViewModel("Option2", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option2);

			Option3 = new ComponentParameterRowHolderViewModel("Option3", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option3);

			Option4 = new ComponentParameterRowHolderViewModel("Option4", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option4);

			Option5 = new ComponentParameterRowHolderViewModel("Option5", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option5);

			Option6 = new ComponentParameterRowHolderViewModel("Option6", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option6);

			Option7 = new ComponentParameterRowHolderViewModel("Option7", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option7);

			Option8 = new ComponentParameterRowHolderViewModel("Option8", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option8);

			Option9 = new ComponentParameterRowHolderViewModel("Option9", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option9);

			Option10 = new ComponentParameterRowHolderViewModel("Option10", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option10);

			Option11 = new ComponentParameterRowHolderViewModel("Option11", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option11);

			Option12 = new ComponentParameterRowHolderViewModel("Option12", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option12);

			Option13 = new ComponentParameterRowHolderViewModel("Option13", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option13);

			Option14 = new ComponentParameterRowHolderViewModel("Option14", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option14);

			Option15 = new ComponentParameterRowHolderViewModel("Option15", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option15);

			Option16 = new ComponentParameterRowHolderViewModel("Option16", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option16);

			Option17 = new ComponentParameterRowHolderViewModel("Option17", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option17);

			Option18 = new ComponentParameterRowHolderViewModel("Option18", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option18);

			Option19 = new ComponentParameterRowHolderViewModel("Option19", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option19);

			Option20 = new ComponentParameterRowHolderViewModel("Option20", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option20);

			Option21 = new ComponentParameterRowHolderViewModel("Option21", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option21);

			Option22 = new ComponentParameterRowHolderViewModel("Option22", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option22);

			Option23 = new ComponentParameterRowHolderViewModel("Option23", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option23);

			Option24 = new ComponentParameterRowHolderViewModel("Option24", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option24);

			Option25 = new ComponentParameterRowHolderViewModel("Option25", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option25);

			Option26 = new ComponentParameterRowHolderViewModel("Option26", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option26);

			Option27 = new ComponentParameterRowHolderViewModel("Option27", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option27);

			Option28 = new ComponentParameterRowHolderViewModel("Option28", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option28);

			Option29 = new ComponentParameterRowHolderViewModel("Option29", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option29);

			Option30 = new ComponentParameterRowHolderViewModel("Option30", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option30);

			Option31 = new ComponentParameterRowHolderViewModel("Option31", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option31);

			Option32 = new ComponentParameterRowHolderViewModel("Option32", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option32);

			Option33 = new ComponentParameterRowHolderViewModel("Option33", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option33);

			Option34 = new ComponentParameterRowHolderViewModel("Option34", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option34);

			Option35 = new ComponentParameterRowHolderViewModel("Option35", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option35);

			Option36 = new ComponentParameterRowHolderViewModel("Option36", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option36);

			Option37 = new ComponentParameterRowHolderViewModel("Option37", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option37);

			Option38 = new ComponentParameterRowHolderViewModel("Option38", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option38);

			Option39 = new ComponentParameterRowHolderViewModel("Option39", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option39);

			Option40 = new ComponentParameterRowHolderViewModel("Option40", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option40);

			Option41 = new ComponentParameterRowHolderViewModel("Option41", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option41);

			Option42 = new ComponentParameterRowHolderViewModel("Option42", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option42);

			Option43 = new ComponentParameterRowHolderViewModel("Option43", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option43);

			Option44 = new ComponentParameterRowHolderViewModel("Option44", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option44);

			Option45 = new ComponentParameterRowHolderViewModel("Option45", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option45);

			Option46 = new ComponentParameterRowHolderViewModel("Option46", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option46);

			Option47 = new ComponentParameterRowHolderViewModel("Option47", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option47);

			Option48 = new ComponentParameterRowHolderViewModel("Option48", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option48);

			Option49 = new ComponentParameterRowHolderViewModel("Option49", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option49);

			Option50 = new ComponentParameterRowHolderViewModel("Option50", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option50);

			Option51 = new ComponentParameterRowHolderViewModel("Option51", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option51);

			Option52 = new ComponentParameterRowHolderViewModel("Option52", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option52);

			Option53 = new ComponentParameterRowHolderViewModel("Option53", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option53);

			Option54 = new ComponentParameterRowHolderViewModel("Option54", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option54);

			Option55 = new ComponentParameterRowHolderViewModel("Option55", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option55);

			Option56 = new ComponentParameterRowHolderViewModel("Option56", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option56);

			Option57 = new ComponentParameterRowHolderViewModel("Option57", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option57);

			Option58 = new ComponentParameterRowHolderViewModel("Option58", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option58);

			Option59 = new ComponentParameterRowHolderViewModel("Option59", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option59);

			Option60 = new ComponentParameterRowHolderViewModel("Option60", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option60);

			Option61 = new ComponentParameterRowHolderViewModel("Option61", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option61);

			Option62 = new ComponentParameterRowHolderViewModel("Option62", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option62);

			Option63 = new ComponentParameterRowHolderViewModel("Option63", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option63);

			Option64 = new ComponentParameterRowHolderViewModel("Option64", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option64);

			Option65 = new ComponentParameterRowHolderViewModel("Option65", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option65);

			Option66 = new ComponentParameterRowHolderViewModel("Option66", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option66);

			Option67 = new ComponentParameterRowHolderViewModel("Option67", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option67);

			Option68 = new ComponentParameterRowHolderViewModel("Option68", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option68);

			Option69 = new ComponentParameterRowHolderViewModel("Option69", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option69);

			Option70 = new ComponentParameterRowHolderViewModel("Option70", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option70);

			Option71 = new ComponentParameterRowHolderViewModel("Option71", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option71);

			Option72 = new ComponentParameterRowHolderViewModel("Option72", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option72);

			Option73 = new ComponentParameterRowHolderViewModel("Option73", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option73);

			Option74 = new ComponentParameterRowHolderViewModel("Option74", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option74);

			Option75 = new ComponentParameterRowHolderViewModel("Option75", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option75);

			Option76 = new ComponentParameterRowHolderViewModel("Option76", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option76);

			Option77 = new ComponentParameterRowHolderViewModel("Option77", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option77);

			Option78 = new ComponentParameterRowHolderViewModel("Option78", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option78);

			Option79 = new ComponentParameterRowHolderViewModel("Option79", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option79);

			Option80 = new ComponentParameterRowHolderViewModel("Option80", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option80);

			Option81 = new ComponentParameterRowHolderViewModel("Option81", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option81);

			Option82 = new ComponentParameterRowHolderViewModel("Option82", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option82);

			Option83 = new ComponentParameterRowHolderViewModel("Option83", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option83);

			Option84 = new ComponentParameterRowHolderViewModel("Option84", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option84);

			Option85 = new ComponentParameterRowHolderViewModel("Option85", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option85);

			Option86 = new ComponentParameterRowHolderViewModel("Option86", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option86);

			Option87 = new ComponentParameterRowHolderViewModel("Option87", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option87);

			Option88 = new ComponentParameterRowHolderViewModel("Option88", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option88);

			Option89 = new ComponentParameterRowHolderViewModel("Option89", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option89);

			Option90 = new ComponentParameterRowHolderViewModel("Option90", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option90);

			Option91 = new ComponentParameterRowHolderViewModel("Option91", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option91);

			Option92 = new ComponentParameterRowHolderViewModel("Option92", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option92);

			Option93 = new ComponentParameterRowHolderViewModel("Option93", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option93);

			Option94 = new ComponentParameterRowHolderViewModel("Option94", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option94);

			Option95 = new ComponentParameterRowHolderViewModel("Option95", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option95);

			Option96 = new ComponentParameterRowHolderViewModel("Option96", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option96);

			Option97 = new ComponentParameterRowHolderViewModel("Option97", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option97);

			Option98 = new ComponentParameterRowHolderViewModel("Option98", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option98);

			Option99 = new ComponentParameterRowHolderViewModel("Option99", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option99);

			// Last holder; the pool now holds exactly one hundred entries.
			Option100 = new ComponentParameterRowHolderViewModel("Option100", this, rowToColumnMapSource);
			availableVariantsPool.Add(Option100);
		}
		#endregion;

		#region IComponentViewModel Members

		/// <summary>
		/// Constant answer to IComponentViewModel callers: this row is a single parameter, not a
		/// group.
		/// </summary>
		public bool IsGroup => false;

		/// <summary>
		/// Returns the cell's stored object unchanged; SetValue below expects that object to be a
		/// ParameterValueViewModel.
		/// </summary>
		public object GetValue(MappedValue mappedValue)
		{
			return mappedValue.Value;
		}

		/// <summary>
		/// A cell whose Value is null is left alone. Otherwise, value is turned into text: an int
		/// 42 is stored as "42", and null stays null. The cast throws InvalidCastException if the
		/// cell holds anything other than a ParameterValueViewModel. Whether anything actually
		/// changes is decided by that view model's setter, which ignores differences in case only.
		/// </summary>
		public void SetValue(MappedValue mappedValue, object value, bool notifyValueChanged = true,
			bool updateData = true)
		{
			if (mappedValue.Value != null)
			{
				((ParameterValueViewModel)mappedValue.Value).Value = value?.ToString();
			}
		}

		public void SetValue(MappedValue mappedValue, IDataModel dataModel, IValueObject valueObject)
		{
			// Not required in the current implementation
		}

		/// <summary>
		/// Clearing passes null through SetValue, so the parameter's value becomes null rather than
		/// empty text. Cells with a null Value are untouched.
		/// </summary>
		public void ClearValue(MappedValue mappedValue)
		{
			SetValue(mappedValue, null);
		}

		/// <summary>
		/// Looks up the cell in the shared map, passing the column as the first argument and the
		/// row as the second.
		/// </summary>
		public MappedValue GetValue(object rowData, object colData)
		{
			return rowToColumnMapSource.RowToColumnMap.ReturnIfExistAddIfNot(colData, rowData);
		}

		public System.Collections.IList GetAvailableValues(MappedValue mappedValue)
		{
			// The cell's column binding must be a VariantViewModel. Any other type throws
			// InvalidCastException, and a null binding fails on the DataModel access below.
			var variantColumn = (VariantViewModel)mappedValue.ColumnBinding;

			// The column's DataModel is the variant used as the dictionary key.
			var parameterValue = GetParameterValueForVariant(variantColumn.DataModel);

			// When the variant has no value view model, this falls back to a new empty collection,
			// created afresh on each call.
			return parameterValue?.Parameters ?? new ObservableCollection<string>();
		}

		public string GetDisplayValue(MappedValue mappedValue)
		{
			// Same cast requirement as in GetAvailableValues.
			var variantColumn = (VariantViewModel)mappedValue.ColumnBinding;

			var parameterValue = GetParameterValueForVariant(variantColumn.DataModel);

			// A variant with no value view model, or one with a null value, shows as empty text
			// rather than null.
			return parameterValue?.Value ?? string.Empty;
		}

		#endregion;

		/// <summary>
		/// Returns the field's list instance itself, not a copy, so changes made by a caller change
		/// this row's pool.
		/// </summary>
		public List<ComponentParameterRowHolderViewModel> AvailableVariantsPool => availableVariantsPool;
		/// <summary>
		/// Each OptionN property is assigned once in InitializeOptionsPool and has a private
		/// setter, so it keeps the same holder for the row's lifetime; it is the same object as
		/// pool entry N - 1. These setters raise no property change, and they are assigned only
		/// during construction.
		/// </summary>
		public ComponentParameterRowHolderViewModel Option1 { get; private set; }

		public ComponentParameterRowHolderViewModel Option2 { get; private set; }

		public ComponentParameterRowHolderViewModel Option3 { get; private set; }

		public ComponentParameterRowHolderViewModel Option4 { get; private set; }

		public ComponentParameterRowHolderViewModel Option5 { get; private set; }

		public ComponentParameterRowHolderViewModel Option6 { get; private set; }

		public ComponentParameterRowHolderViewModel Option7 { get; private set; }

		public ComponentParameterRowHolderViewModel Option8 { get; private set; }

		public ComponentParameterRowHolderViewModel Option9 { get; private set; }

		public ComponentParameterRowHolderViewModel Option10 { get; private set; }

		public ComponentParameterRowHolderViewModel Option11 { get; private set; }

		public ComponentParameterRowHolderViewModel Option12 { get; private set; }

		public ComponentParameterRowHolderViewModel Option13 { get; private set; }

		public ComponentParameterRowHolderViewModel Option14 { get; private set; }

		public ComponentParameterRowHolderViewModel Option15 { get; private set; }

		public ComponentParameterRowHolderViewModel Option16 { get; private set; }

		public ComponentParameterRowHolderViewModel Option17 { get; private set; }

		public ComponentParameterRowHolderViewModel Option18 { get; private set; }

		public ComponentParameterRowHolderViewModel Option19 { get; private set; }

		public ComponentParameterRowHolderViewModel Option20 { get; private set; }

		public ComponentParameterRowHolderViewModel Option21 { get; private set; }

		public ComponentParameterRowHolderViewModel Option22 { get; private set; }

		public ComponentParameterRowHolderViewModel Option23 { get; private set; }

		public ComponentParameterRowHolderViewModel Option24 { get; private set; }

		public ComponentParameterRowHolderViewModel Option25 { get; private set; }

		public ComponentParameterRowHolderViewModel Option26 { get; private set; }

		public ComponentParameterRowHolderViewModel Option27 { get; private set; }

		public ComponentParameterRowHolderViewModel Option28 { get; private set; }

		public ComponentParameterRowHolderViewModel Option29 { get; private set; }

		public ComponentParameterRowHolderViewModel Option30 { get; private set; }

		public ComponentParameterRowHolderViewModel Option31 { get; private set; }

		public ComponentParameterRowHolderViewModel Option32 { get; private set; }

		public ComponentParameterRowHolderViewModel Option33 { get; private set; }

		public ComponentParameterRowHolderViewModel Option34 { get; private set; }

		public ComponentParameterRowHolderViewModel Option35 { get; private set; }

		public ComponentParameterRowHolderViewModel Option36 { get; private set; }

		public ComponentParameterRowHolderViewModel Option37 { get; private set; }

		public ComponentParameterRowHolderViewModel Option38 { get; private set; }

		public ComponentParameterRowHolderViewModel Option39 { get; private set; }

		public ComponentParameterRowHolderViewModel Option40 { get; private set; }

		public ComponentParameterRowHolderViewModel Option41 { get; private set; }

		public ComponentParameterRowHolderViewModel Option42 { get; private set; }

		public ComponentParameterRowHolderViewModel Option43 { get; private set; }

		public ComponentParameterRowHolderViewModel Option44 { get; private set; }

		public ComponentParameterRowHolderViewModel Option45 { get; private set; }

		public ComponentParameterRowHolderViewModel Option46 { get; private set; }

		public ComponentParameterRowHolderViewModel Option47 { get; private set; }

		public ComponentParameterRowHolderViewModel Option48 { get; private set; }

		public ComponentParameterRowHolderViewModel Option49 { get; private set; }

		public ComponentParameterRowHolderViewModel Option50 { get; private set; }

		public ComponentParameterRowHolderViewModel Option51 { get; private set; }
		public ComponentParameterRowHolderViewModel Option52 { get; private set; }
		public ComponentParameterRowHolderViewModel Option53 { get; private set; }
		public ComponentParameterRowHolderViewModel Option54 { get; private set; }
		public ComponentParameterRowHolderViewModel Option55 { get; private set; }
		public ComponentParameterRowHolderViewModel Option56 { get; private set; }
		public ComponentParameterRowHolderViewModel Option57 { get; private set; }
		public ComponentParameterRowHolderViewModel Option58 { get; private set; }
		public ComponentParameterRowHolderViewModel Option59 { get; private set; }
		public ComponentParameterRowHolderViewModel Option60 { get; private set; }
		public ComponentParameterRowHolderViewModel Option61 { get; private set; }
		public ComponentParameterRowHolderViewModel Option62 { get; private set; }
		public ComponentParameterRowHolderViewModel Option63 { get; private set; }
		public ComponentParameterRowHolderViewModel Option64 { get; private set; }
		public ComponentParameterRowHolderViewModel Option65 { get; private set; }
		public ComponentParameterRowHolderViewModel Option66 { get; private set; }
		public ComponentParameterRowHolderViewModel Option67 { get; private set; }
		public ComponentParameterRowHolderViewModel Option68 { get; private set; }
		public ComponentParameterRowHolderViewModel Option69 { get; private set; }
		public ComponentParameterRowHolderViewModel Option70 { get; private set; }
		public ComponentParameterRowHolderViewModel Option71 { get; private set; }
		public ComponentParameterRowHolderViewModel Option72 { get; private set; }
		public ComponentParameterRowHolderViewModel Option73 { get; private set; }
		public ComponentParameterRowHolderViewModel Option74 { get; private set; }
		public ComponentParameterRowHolderViewModel Option75 { get; private set; }
		public ComponentParameterRowHolderViewModel Option76 { get; private set; }
		public ComponentParameterRowHolderViewModel Option77 { get; private set; }
		public ComponentParameterRowHolderViewModel Option78 { get; private set; }
		public ComponentParameterRowHolderViewModel Option79 { get; private set; }
		public ComponentParameterRowHolderViewModel Option80 { get; private set; }
		public ComponentParameterRowHolderViewModel Option81 { get; private set; }
		public ComponentParameterRowHolderViewModel Option82 { get; private set; }
		public ComponentParameterRowHolderViewModel Option83 { get; private set; }
		public ComponentParameterRowHolderViewModel Option84 { get; private set; }
		public ComponentParameterRowHolderViewModel Option85 { get; private set; }
		public ComponentParameterRowHolderViewModel Option86 { get; private set; }
		public ComponentParameterRowHolderViewModel Option87 { get; private set; }
		public ComponentParameterRowHolderViewModel Option88 { get; private set; }
		public ComponentParameterRowHolderViewModel Option89 { get; private set; }
		public ComponentParameterRowHolderViewModel Option90 { get; private set; }
		public ComponentParameterRowHolderViewModel Option91 { get; private set; }
		public ComponentParameterRowHolderViewModel Option92 { get; private set; }
		public ComponentParameterRowHolderViewModel Option93 { get; private set; }
		public ComponentParameterRowHolderViewModel Option94 { get; private set; }
		public ComponentParameterRowHolderViewModel Option95 { get; private set; }
		public ComponentParameterRowHolderViewModel Option96 { get; private set; }
		public ComponentParameterRowHolderViewModel Option97 { get; private set; }
		public ComponentParameterRowHolderViewModel Option98 { get; private set; }
		public ComponentParameterRowHolderViewModel Option99 { get; private set; }
		public ComponentParameterRowHolderViewModel Option100 { get; private set; }
		/// <summary>
		/// Explicit interface member that forwards to the base class's RaisePropertyChanged, so
		/// code holding only an IComponentViewModel can raise change notifications on this row.
		/// </summary>
		void IComponentViewModel.RaisePropertyChanged(string propertyName)
		{
			RaisePropertyChanged(propertyName);
		}
	}
}
