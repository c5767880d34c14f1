/*
 * Wraps parsed EDIF syntax nodes with name accessors, owner back-references and name-keyed lookup
 * tables, so a netlist can be navigated and shown as a tree. BuildLinks runs top-down: a library
 * registers its cells, a view registers its ports, then its instances, then its nets, and each net
 * registers its port references. Each child gets its owner set before its own BuildLinks is
 * called. Tables are keyed by the upper-cased name, and every Find method upper-cases its
 * argument, so lookups ignore case. Owner accessors climb these back-references and return null as
 * soon as a link up the chain is unset.
 */
using System;

using AD10=Melnotro.Dxp.Interfaces;
using AD8=Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;       //collection, strings, ..., TP0, TP1, TP2.
using Rt_TreeListAdapter;

using Melnotro.Edp.Interfaces;



namespace Melnotro.WorkspaceManager.DataModel
{    
 internal class EdifLibrary:AutoEdifLibrary
 {
    /// <summary>
    /// Filled only by BuildLinks, so FindCell finds nothing before BuildLinks has run.
    /// </summary>
    public DXP.TSortedStringList Cells      {get;set;}
    public Edif OwnerEdif                   {get;set;}
    
  public EdifLibrary(EDIFAutoParser parser):base(parser)
  {
      this.Cells = new DXP.TSortedStringList();
      this.OwnerEdif = null;
  }
  /// <summary>
  /// The cast means the library name node must be an EdifNameDef, so a rename takes precedence over
  /// the plain identifier.
  /// </summary>
  public string Name()
  {
      return ((EdifNameDef)this.FLibraryName).Name();
  }
  public void BuildLinks()
  {       
      for (int i = 0, c = this.List_Cells.Count; i < c; i++)
      {
          EdifCell cell = (EdifCell)this.List_Cells[i];
          // The owner link is set before cell.BuildLinks so that links built beneath the cell can
          // reach this library through the owner chain.
          this.Cells.AddObject(cell.Name().ToUpper(), cell);
          cell.OwnerLibrary = this;
          cell.BuildLinks();
      }    
  }
  /// <summary>
  /// Case-insensitive lookup that returns null on a miss; for example, a cell added as "Nand2" is
  /// stored under "NAND2" and found by FindCell("nand2").
  /// </summary>
  public EdifCell FindCell(string cellName)
  {
      int index=0;
      if (this.Cells.Find(cellName.ToUpper(), ref index))
      {
          return (EdifCell)this.Cells.Objects[index];
      }
      return null;
  }
    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        // The caption passed in is discarded and replaced with one built from the library name.
        forcedCaption = "Library Name="+ this.Name();
        return base.Export_ToTreeView(treeView,treeNode,forcedCaption);
    }
}

 internal class EdifNameDef : AutoEdifNameDef
 {
  public EdifNameDef(EDIFAutoParser parser):base(parser)
  {
  }
  /// <summary>
  /// Precedence is rename first, then the name clause's identifier, then the bare identifier.
  /// </summary>
  public string Name()
  {
      if(this.FRename!=null) return ((EdifRename)this.FRename).Name();
      if(this.FName!=null) return this.FName.FIdentifier;
      return this.FIdentifier;
  }
}
 internal class EdifNameDefWithArray : AutoEdifNameDefWithArray
 {
  public EdifNameDefWithArray(EDIFAutoParser parser):base(parser)
  {
  }
  public string Name()
  {
      // For an array declaration, the array's own name is returned, and an empty string when
      // neither form is present.
      if (this.FNameDef != null) return ((EdifNameDef)this.FNameDef).Name();
      if (this.FArray != null) return ((EdifNameDef)this.FArray.FArrayName).Name();
      return string.Empty;
  }
}
 internal class EdifNameRef : AutoEdifNameRef
 {
  public EdifNameRef(EDIFAutoParser parser):base(parser)
  {
  }   
  public string Name()
  {
      if(this.FName!=null) return this.FName.FIdentifier;
      return this.FIdentifier;
  }
}
 internal class EdifNameRefWithMember : AutoEdifNameRefWithMember
 {
  public EdifNameRefWithMember(EDIFAutoParser parser):base(parser)
  {
  }   
  public string Name()
  {
      // For a member reference, the name of the array it indexes is returned, so every bit of a
      // bus yields the bus name; MemberIndex supplies the bit.
      if (this.FNameRef != null) return ((EdifNameRef)this.FNameRef).Name();
      if (this.FMember != null) return ((EdifNameRef)this.FMember.FArrayName).Name();
      return string.Empty;
  }
}
 internal class EdifNet : AutoEdifNet
 {
  /// <summary>
  /// Assigned by EdifView.BuildLinks just before this net's BuildLinks runs.
  /// </summary>
  public EdifView OwnerView       {get;set;}   
  /// <summary>
  /// Keyed by the port name alone, without the instance name.
  /// </summary>
  public DXP.TSortedStringList Ports {get;set;}   
  
  public EdifNet(EDIFAutoParser parser):base(parser)
  {
      this.OwnerView = null;
      this.Ports = new DXP.TSortedStringList();      
  }
  /// <summary>
  /// Each owner accessor walks view, cell, library, then Edif, and returns null at the first
  /// missing link.
  /// </summary>
  public EdifCell OwnerCell()
  {
      if (this.OwnerView != null) return this.OwnerView.OwnerCell;
      return null;
  }
  public EdifLibrary OwnerLibrary()
  {
      if (this.OwnerCell() != null) return this.OwnerCell().OwnerLibrary;
      return null;
  }
  public EdifExternal OwnerExternal()
  {
      if (this.OwnerCell() != null) return this.OwnerCell().OwnerExternal;
      return null;
  }
  public Edif OwnerEdif()
  {
      if (this.OwnerLibrary() != null) return this.OwnerLibrary().OwnerEdif;
      return null;
  }
  public string Name()
  {
      return ((EdifNameDefWithArray)this.FNetName).Name();      
  }
  public void BuildLinks()
  {
      //build references
      for (int i = 0, c = this.FJoined.List_Ports.Count; i < c; i++)
      {
          EdifPortRef portref = (EdifPortRef)this.FJoined.List_Ports[i];
          // OwnerNet must be set before portref.BuildLinks, because the port reference finds its
          // view through OwnerNet.OwnerView.
          Ports.AddObject(portref.Name().ToUpper(), portref);
          portref.OwnerNet = this;
          portref.BuildLinks();
      }
  }
    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        forcedCaption = "Net Name=" + this.Name();
        return base.Export_ToTreeView(treeView, treeNode, forcedCaption);
    }
}
 internal class EdifPort : AutoEdifPort
 {
  public IntPtr OwnerNet       {get;set;}
    public EdifPort(EDIFAutoParser parser):base(parser)
  {
      this.OwnerNet = IntPtr.Zero;
  }  
  public string Name()
  {
      return ((EdifNameDefWithArray)this.FPortName).Name();      
  }
    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        forcedCaption = "Port "+this.Name();
        // The direction kind is cast to an int to index the direction-name table; with no
        // direction clause the caption reads, for example, "Port CLK (Direction unspecified)".
        if(this.FDirection!=null) forcedCaption = forcedCaption + " ("+EdifTypes.CDirectionKindStrings[(int)(this.FDirection.FKind)]+")";
        else forcedCaption +=" (Direction unspecified)";
        
        return base.Export_ToTreeView(treeView, treeNode, forcedCaption);
    }
}
 internal class EdifPortRef : AutoEdifPortRef
 {
  /// <summary>
  /// Port and Instance are resolved by BuildLinks; Instance stays null for a port on the net's own
  /// view.
  /// </summary>
  public EdifPort Port       {get;set;}
  public EdifInstance Instance    {get;set;}
  public EdifNet OwnerNet         {get;set;}
   
  public EdifPortRef(EDIFAutoParser parser):base(parser)
  {
      this.OwnerNet = null;
      this.Port = null;
      this.Instance = null;
  }
  public EdifView OwnerView()
  {
      if (this.OwnerNet != null) return this.OwnerNet.OwnerView;
      return  null;
  }
  public EdifCell OwnerCell()
  {
      if (this.OwnerNet != null) return this.OwnerNet.OwnerCell();      
      return null;
  }
  public EdifLibrary OwnerLibrary()
  {
      if (this.OwnerCell() != null) return this.OwnerCell().OwnerLibrary;
      return null;
  }
  public EdifExternal OwnerExternal()
  {
      if (this.OwnerCell() != null) return this.OwnerCell().OwnerExternal;
      return null;
  }
  /// <summary>
  /// Climbs through the view rather than through the library chain.
  /// </summary>
  public Edif OwnerEdif()
  {
      if (this.OwnerView() != null) return this.OwnerView().OwnerEdif();
      return null;
  }
  public string Name()
  {
      return ((EdifNameRefWithMember)this.FPortName).Name();      
  }

  /// <summary>
  /// An empty result marks a reference to a port of the enclosing view itself, which is how
  /// BuildLinks picks its branch.
  /// </summary>
  public string InstanceName()
  {
      if (this.FInstanceRef != null)
      {
          if (this.FInstanceRef.FInstanceName != null)
          {
              return ((EdifNameRefWithMember)this.FInstanceRef.FInstanceName).Name();
          }
      }
      return string.Empty;
  }

  /// <summary>
  /// Returns the identifier of the cell referenced inside the viewRef's cellRef, and an empty
  /// string when there is no viewRef.
  /// </summary>
  public string ViewName()
  {
      if (this.FViewRef != null)
      {
          if (this.FViewRef.FCellRef == null)
          {
              EdifUtils.HandleSemanticError("Missing CellRef in ViewRef", this);
          }
          if (this.FViewRef.FCellRef.FCell.FName != null) //cell name specified with name keyword
          {
              return this.FViewRef.FCellRef.FCell.FName.FIdentifier;
          }
          else return this.FViewRef.FCellRef.FCell.FIdentifier;
      }
      return string.Empty;
  }

  /// <summary>
  /// Gives the first index of a member reference, for example 3 for bit 3 of a bus, and -1 when the
  /// port is not a member reference or has no indices.
  /// </summary>
  public int MemberIndex()
  {
      AutoEdifMember member = ((EdifNameRefWithMember)this.FPortName).FMember;
      if (member == null) return -1;
      if (member.List_Indices.Count > 0) return member.List_Indices[0].FIntegerToken;
      return -1;
  } 
  /// <summary>
  /// Requires OwnerNet to be set. The instance branch also needs the view's instances registered
  /// and their Cell resolved, which EdifView.BuildLinks ensures by linking instances before nets.
  /// </summary>
  public void BuildLinks()
  {
      if (String.IsNullOrEmpty(this.InstanceName())) //top level port
      {
          this.Instance = null;
          this.Port = OwnerView().FindPort(this.Name());
          if (this.Port == null)
          {
              EdifUtils.HandleSemanticError("Unresolved port name in PortRef " + this.Name()+"in net "+this.OwnerNet.Name(), this.FPortName);
          }
      }
      else //instance            
      {
          this.Instance = OwnerView().FindInstance(this.InstanceName());
          if (this.Instance == null)
          {
              EdifUtils.HandleSemanticError("Unresolved instance name "+ this.InstanceName() + " in PortRef " + this.Name() + "in net " + this.OwnerNet.Name(), this.FInstanceRef);
          }
          // The port is looked up on the instantiated cell's interface, not on this view.
          this.Port = this.Instance.FindPort(this.Name());
          if (this.Port == null)
          {
              EdifUtils.HandleSemanticError("Unresolved port name in PortRef " + this.Name() + "in net " + this.OwnerNet.Name(), this.FPortName);
          }
      }
  }
    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        forcedCaption = "Port Name=" + this.Name();
        // Empty instance and view parts are left out of the caption.
        if (!String.IsNullOrEmpty(this.InstanceName())) forcedCaption = forcedCaption + " Instance=" + this.InstanceName();
        if (!String.IsNullOrEmpty(this.ViewName())) forcedCaption = forcedCaption + " View=" + this.ViewName();

        return base.Export_ToTreeView(treeView, treeNode, forcedCaption);
    }
}
 internal class EdifProperty : AutoEdifProperty
 {
  public EdifProperty(EDIFAutoParser parser):base(parser)
  {
  }  
  public string Name()
  {
      return ((EdifNameDef)this.FPropertyName).Name();
  }
  /// <summary>
  /// Returns only the first string token of a string-typed value, with quotes stripped; non-string
  /// values and empty lists give an empty string.
  /// </summary>
  public string Value()
  {
      if (this.FTypedValue !=null&& this.FTypedValue.FString!=null)
      {
          if(this.FTypedValue.FString.List_Value.Count>0) return EdifUtils.StripQuotes(this.FTypedValue.FString.List_Value[0].FStringToken);
      }
      return string.Empty;
  }
}
 internal class EdifRename : AutoEdifRename
 {
  public EdifRename(EDIFAutoParser parser):base(parser)
  {
  }   
  public string Name()
  {
      // The name clause's identifier overrides the bare identifier.
      string RetVal=this.FIdentifier;
      if(this.FName!=null) RetVal=this.FName.FIdentifier;
      return RetVal;
  }
}
 internal class EdifView : AutoEdifView
 {
  /// <summary>
  /// These three tables are keyed by upper-cased names and are filled by BuildLinks.
  /// </summary>
  public DXP.TSortedStringList Ports;
  public DXP.TSortedStringList Instances;
  public DXP.TSortedStringList Nets;
  public EdifCell OwnerCell;
            
  public EdifView(EDIFAutoParser parser):base(parser)
  {
      this.OwnerCell = null;
      this.Ports=new DXP.TSortedStringList();
      this.Instances=new DXP.TSortedStringList();
      this.Nets=new DXP.TSortedStringList();
  }
  public string Name()
  {
      return ((EdifNameDef)this.FViewName).Name();
  }
  public void BuildLinks()
  {
        //build references
        for (int i = 0, c = this.FInterface.List_Ports.Count; i < c; i++)
        {
            EdifPort port = (EdifPort)this.FInterface.List_Ports[i];
            this.Ports.AddObject(port.Name().ToUpper(), port);                
        }

        // A view without a contents clause gets only its interface ports, so Instances and Nets
        // stay empty.
        if (this.FContents != null) //internal cell
        {
            // Instances are linked before nets, because port references in nets resolve instances
            // and their cells during net.BuildLinks.
            for (int i = 0, c = this.FContents.List_Instances.Count; i < c; i++)
            {
                EdifInstance instance = (EdifInstance)this.FContents.List_Instances[i];
                this.Instances.AddObject(instance.Name().ToUpper(), instance);
                instance.OwnerView = this;
                instance.BuildLinks();
            }
            for (int i = 0, c = this.FContents.List_Nets.Count; i < c; i++)
            {
                EdifNet net = (EdifNet)this.FContents.List_Nets[i];
                this.Nets.AddObject(net.Name().ToUpper(), net);
                net.OwnerView = this;
                net.BuildLinks();
            }
        }
  }
  public Edif OwnerEdif()
  {
      if (this.OwnerCell != null) return this.OwnerCell.OwnerEdif();
      return null;
  }

  public EdifPort FindPort(string portName)
    {
        int index=0;
        if (this.Ports.Find(portName.ToUpper(), ref index))
        {
            return (EdifPort)this.Ports.Objects[index];
        }
        return null;
  }

  public EdifInstance FindInstance(string instanceName)
    {
    int index=0;
      if (this.Instances.Find(instanceName.ToUpper(), ref index))
      {
          return (EdifInstance)this.Instances.Objects[index];
      }
      return null;
  }
    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        // The view kind is cast to an int to index the view-kind name table.
        forcedCaption = "View Name=" + this.Name()+" Type="+EdifTypes.CViewKindStrings[(int)(this.FViewType.FKind)];
        return base.Export_ToTreeView(treeView, treeNode, forcedCaption);
    }
}
 internal class EdifViewRef : AutoEdifViewRef
 {
    public EdifViewRef(EDIFAutoParser parser)
        : base(parser)
  {
  }   
  public string Name()
  {
      return ((EdifNameRef)this.FViewName).Name();
  }
}
}
