/*
 * Declares a COM interface, with a fixed IID, for a polyline drawing item. The item carries a type
 * tag, a colour, a line size, four area edges and an ordered list of vertices. The interface is
 * IUnknown-based, so its slots follow the order of declaration. Reordering members, or inserting
 * one between others, breaks callers on the other side.
 */
using System;
using System.Runtime.InteropServices;


using Melnotro.DXP.DelphiInterop;
using Melnotro.DXP.DelphiInterop.DIOPascal;
using Melnotro.DXP.DelphiInterop.DIOVCL;
using Melnotro.DXP.DelphiInterop.DIOGraphics;
using Melnotro.DXP.DelphiInterop.DIOInternalTypes;
using Melnotro.DXP.DelphiInterop.DIOVCLSupport;
using Melnotro.DXP.DelphiInterop.DIORTSupport;
using Melnotro.DXP.DelphiInterop.DIOSystem;
using Basic;
using Rt_User;
using Rt_Vault;
using Rt_Organization;
using Rt_EDMS;
using Rt_Representations;
using Rt_Files;
using Rt_ViewDependencies;
using Rt_BOMView;
using Rt_Reportings;
using Rt_Items;
using Rt_PropertyTemplates;
using Rt_RequirementVerification;
using Rt_Comments.Interfaces;
using Rt_Comments;
using Rt_vcl;
using Rt_Comments;
using Rt_vcl;
using Rt_Comments;
using Rt_Comments.Interfaces;
using Rt_vcl;
using Rt_Comments;
using Rt_Comments;
using Rt_vcl;

namespace Rt_Comments.Interfaces
{
  [Guid("F4CC9CB7-714E-42C3-A6A5-A4E46AF3650C")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IPolylineDrawingItem: IDrawingItem
  {
    Rt_Comments.Interfaces.TDrawingItemType GetItemType();
    uint GetColor();
    Rt_Comments.Interfaces.TDrawingLineSize GetLineSize();
    int GetAreaTop();
    int GetAreaLeft();
    int GetAreaBottom();
    int GetAreaRight();
    void SetItemType(Rt_Comments.Interfaces.TDrawingItemType argValue);
    void SetColor(uint argValue);
    void SetLineSize(Rt_Comments.Interfaces.TDrawingLineSize argValue);
    void SetAreaTop(int argValue);
    void SetAreaLeft(int argValue);
    void SetAreaBottom(int argValue);
    void SetAreaRight(int argValue);
    /// <summary>
    /// Pair this with GetVertex to walk the vertices. The interface can only append, through
    /// AddVertex; it has no call to remove or replace a vertex.
    /// </summary>
    int GetVerticesCount();
    Basic.TPoint GetVertex(int argIndex);
    void AddVertex([In]  Basic.TPoint argPoint);
  }
}
