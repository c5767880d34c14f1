/*
 * Resolves an EDIF instance to the cell it instantiates and exposes the library, cell and view
 * names taken from its viewRef and cellRef clauses. BuildLinks needs OwnerView set first, because
 * an instance with no library clause falls back to the library of its own cell through the owner
 * chain. A named library is searched among internal libraries first and then among external ones.
 * Once Cell is set, FindPort delegates to it, and port references use this to resolve pins on the
 * instance.
 */
using System;

using AD10=Melnotro.Dxp.Interfaces;
using AD8=Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;       //collection, strings, ..., TP0, TP1, TP2.

using Rt_TreeListAdapter;
using Melnotro.Edp.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
 internal class EdifInstance:AutoEdifInstance
 {
    /// <summary>
    /// Null until BuildLinks finds the instantiated cell.
    /// </summary>
    public EdifCell    Cell        {get;set;}
    public EdifView    OwnerView   {get;set;}
    public IntPtr      LinkedPart  {get;set;}
    
  public EdifInstance(EDIFAutoParser parser):base(parser)
  {
      Cell        = null;
      OwnerView   = null;
      LinkedPart  = IntPtr.Zero;
  }
  public string Name()
  {
      return ((EdifNameDefWithArray)FInstanceName).Name();
  }
  public void BuildLinks()
  {
      EdifExternal external = null;
      EdifLibrary library;
      if (String.IsNullOrEmpty(this.LibraryName()))
      {
          // With no library clause, the cell is assumed to live in the same library as the cell
          // that contains this instance.
          library=this.OwnerLibrary(); //Same Library
      }
      else
      {
          library=this.OwnerEdif().FindInternalLibrary(this.LibraryName());  
      }                    
      // External libraries are searched only when no internal library was found.
      if(library==null) external=this.OwnerEdif().FindExternalLibrary(this.LibraryName());
      if (library == null && external == null)
      {
          EdifUtils.HandleSemanticError("Missing Library "+ this.LibraryName() + " for Instance "+this.Name() , this);              
      }
      
      // The cell is looked up in whichever library was found, with internal libraries taking
      // precedence.
      if(library!=null) Cell = library.FindCell(this.CellName());
      else Cell = external.FindCell(this.CellName());

      if (this.Cell==null)
      {
          EdifUtils.HandleSemanticError("Missing Cell " + this.CellName() + " for Instance " + this.Name(), this);   
      }      
  }                          
  public EdifCell OwnerCell()
  {
      if(this.OwnerView!=null) return this.OwnerView.OwnerCell;
      return null;
  }
  public Edif OwnerEdif()
  {
      if(this.OwnerView!=null) return this.OwnerView.OwnerEdif();
      return null;
  }
  public EdifLibrary OwnerLibrary()
  {
      if (this.OwnerCell() != null) return this.OwnerCell().OwnerLibrary;
      return null;
  }
  
  public string CellName()
  {
      if (this.FViewRef == null)
      {
          EdifUtils.HandleSemanticError("Missing Instance ViewRef", this);
      }
      if (this.FViewRef.FCellRef == null)
      {
          EdifUtils.HandleSemanticError("Missing Instance CellRef", this.FViewRef);
      }
      // A cell name given with the name keyword uses that identifier in place of the bare
      // identifier.
      if (this.FViewRef.FCellRef.FCell.FName != null) //cell name specified with name keyword
      {
          return this.FViewRef.FCellRef.FCell.FName.FIdentifier;
      }
      else return this.FViewRef.FCellRef.FCell.FIdentifier; //just the string name
  }
  
  /// <summary>
  /// Returns an empty string when the cellRef has no library clause, which BuildLinks treats as a
  /// reference into the same library.
  /// </summary>
  public string LibraryName()
  {
      if (this.FViewRef == null)
      {
          EdifUtils.HandleSemanticError("Missing Instance ViewRef", this);
      }
      if (this.FViewRef.FCellRef == null)
      {
          EdifUtils.HandleSemanticError("Missing Instance CellRef", this.FViewRef);
      }
      if (this.FViewRef.FCellRef.FLibrary != null)
      {
          if (this.FViewRef.FCellRef.FLibrary.FLibraryName.FName != null) //library name specified with name keyword
          {
              return this.FViewRef.FCellRef.FLibrary.FLibraryName.FName.FIdentifier;
          }
          else return this.FViewRef.FCellRef.FLibrary.FLibraryName.FIdentifier; //just the string name
      }
      return String.Empty;
  }
  
  public string ViewName()
  {
      if (this.FViewRef == null)
      {
          EdifUtils.HandleSemanticError("Missing Instance ViewRef", this);
      }
      return ((EdifViewRef)this.FViewRef).Name();
  }
  
  public EdifPort FindPort(string portName)
  {       
      // Returns null until BuildLinks has set Cell.
      if (this.Cell != null) return this.Cell.FindPort(portName);      
      else return null;
  }
    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        forcedCaption = "Instance Name=" + this.Name();
        // For example, the caption "Instance Name=U1 LibraryName=LIB CellName=NAND2
        // ViewName=NETLIST"; empty parts are left out.
        if(!String.IsNullOrEmpty(this.LibraryName())) forcedCaption = forcedCaption + " LibraryName=" + this.LibraryName();
        if (!String.IsNullOrEmpty(this.CellName())) forcedCaption = forcedCaption + " CellName=" + this.CellName();
        if (!String.IsNullOrEmpty(this.ViewName())) forcedCaption = forcedCaption + " ViewName=" + this.ViewName();
        
        return base.Export_ToTreeView(treeView,treeNode,forcedCaption);
    }
}
}
