using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Model.ElectronicsSystemDesign
{
	/// <summary>
	/// Represents the compiled data of a document containing an Electronics System Design.
	/// </summary>
	public class ElectronicsSystemDesignCompiledData
	{
		#region Fields 
		/// <summary>
		/// These lists start empty and only grow, through the Add methods; duplicates are not
		/// checked.
		/// </summary>
		private readonly List<ElectronicsSystemDesignFunctionInfo> functions = new List<ElectronicsSystemDesignFunctionInfo>();
		private readonly List<ElectronicsSystemDesignInterfaceInfo> interfaces = new List<ElectronicsSystemDesignInterfaceInfo>();
		private readonly List<ElectronicsSystemDesignSignalInfo> signals = new List<ElectronicsSystemDesignSignalInfo>();
		#endregion Fields 

		#region Properties 
		/// <summary>
		/// Gets a reference to the compiled <see cref="ElectronicsSystemDesignDocumentData">ESD Document</see>.
		/// </summary>
		public ElectronicsSystemDesignDocumentData EsdDocument { get; }

		/// <summary>
		/// Indicates whether this Electronics System Design is valid and can be used for compilation.
		/// </summary>
		public bool IsValid => EsdDocument != null;

		/// <summary>
		/// Gets an <see cref="IReadOnlyList{T}">IReadOnlyList</see> of <see cref="ElectronicsSystemDesignFunctionInfo">Functions</see> defined in this Electronics System Design document.
		/// </summary>
		public IReadOnlyList<ElectronicsSystemDesignFunctionInfo> Functions => functions;

		/// <summary>
		/// Gets an <see cref="IReadOnlyList{T}">IReadOnlyList</see> of <see cref="ElectronicsSystemDesignInterfaceInfo">Interfaces</see> defined in this Electronics System Design document.
		/// </summary>
		public IReadOnlyList<ElectronicsSystemDesignInterfaceInfo> Interfaces => interfaces;

		/// <summary>
		/// Gets an <see cref="IReadOnlyList{T}">IReadOnlyList</see> of <see cref="ElectronicsSystemDesignSignalInfo">Signals</see> defined in this Electronics System Design document.
		/// </summary>
		public IReadOnlyList<ElectronicsSystemDesignSignalInfo> Signals => signals;
		#endregion Properties 

		#region Constructors 
		/// <summary>
		/// Initializes a new <see cref="ElectronicsSystemDesignCompiledData"/> for an <see cref="ElectronicsSystemDesignDocumentData"/>.
		/// </summary>
		/// <param name="esdDocument">The <see cref="ElectronicsSystemDesignDocumentData">ESD Document</see> this Compiled Data refers to.</param>
		public ElectronicsSystemDesignCompiledData(ElectronicsSystemDesignDocumentData esdDocument)
		{
			// Null is accepted here and shows up only through IsValid.
			EsdDocument = esdDocument;
		}
		#endregion Constructors 

		#region Methods 
		/// <summary>
		/// Adds an Electronics System Design <see cref="ElectronicsSystemDesignFunctionInfo">Function</see> to this <see cref="ElectronicsSystemDesignCompiledData">Compiled Data</see>.
		/// </summary>
		/// <param name="function">The Electronics System Design Function to be added.</param>
		public void AddFunction(ElectronicsSystemDesignFunctionInfo function)
		{
			functions.Add(function);
		}

		/// <summary>
		/// Adds an Electronics System Design <see cref="ElectronicsSystemDesignInterfaceInfo">Interface</see> to this <see cref="ElectronicsSystemDesignCompiledData">Compiled Data</see>.
		/// </summary>
		/// <param name="intf">The Electronics System Design Interface to be added.</param>
		public void AddInterface(ElectronicsSystemDesignInterfaceInfo intf)
		{
			interfaces.Add(intf);
		}

		/// <summary>
		/// Adds an Electronics System Design <see cref="ElectronicsSystemDesignSignalInfo">Signal</see> to this <see cref="ElectronicsSystemDesignCompiledData">Compiled Data</see>.
		/// </summary>
		/// <param name="signal">The Electronics System Design Signal to be added.</param>
		public void AddSignal(ElectronicsSystemDesignSignalInfo signal)
		{
			signals.Add(signal);
		}
		#endregion Methods 
	}
}
