/*
 * Groups graphical objects of a schematic document into unions by giving them a shared non-zero
 * union index; 0 means an object is in no union. Creating a union stamps every selected spatial
 * object with one more than the highest index on the document. Breaking clears the index on every
 * object that shares a hit object's index, or on all objects. Each index change is wrapped in
 * begin/end modify broadcasts through an optional robot manager, and counts are reported to the
 * user.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Properties;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Utils;
using Rt_Schematic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public class UnionManager : IUnionManager
    {
        private IRobotManager robotManagerInstance = null;
        /// <summary>
        /// Resolved lazily from IoC on first use. When no manager is registered, null is not
        /// cached, so each access tries again and the ?. calls skip the broadcasts.
        /// </summary>
        private IRobotManager RobotManager
        {
            get
            {
                return robotManagerInstance
                    ?? (robotManagerInstance = IoCProvider.ResolveOptional<IRobotManager>());
            }
        }
        private UnionManager()
        {
        }
        /// <summary>
        /// The private constructor makes this the only instance.
        /// </summary>
        public static UnionManager Instance { get; } = new UnionManager();

        public void CreateUnionForSelectedObjects(ISchDocument document, ISCH_GraphicalViewInterface aSchView)
        {
            int selectedObjectsCount = 0;
            // The index is computed once before the loop. If the highest existing index is 3,
            // every selected object gets 4. With nothing selected, no object changes.
            int newUnionIndex = GetHighestUnionIndexOnDocument(document);
            foreach (var currentGraphicalObject in document.GetObjects<IGraphicalObject>(default(TLookupDepth), RtSchematicExt.SpatialObjectsSet))
            {
                if (currentGraphicalObject.GetState_Selection())
                {
                    selectedObjectsCount++;
                    this.RobotManager?.BroadcastBeginModifyMessage(currentGraphicalObject);
                    // The finally block pairs every begin broadcast with an end broadcast, even
                    // when SetState_UnionIndex throws.
                    try
                    {
                        currentGraphicalObject.SetState_UnionIndex(newUnionIndex);
                    }
                    finally
                    {
                        this.RobotManager?.BroadcastEndModifyMessage(currentGraphicalObject);
                    }
                }
            }

            if (selectedObjectsCount > 0)
            {
                DXP.Utils.ShowInfo(
                    string.Format(Strings.ObjectsAddedToUnion, selectedObjectsCount),
                    string.Empty);
            }
        }

        public void BreakUnionForChosenObjects(ISchDocument document, ISCH_GraphicalViewInterface aSchView, bool aContextSensitive)
        {
            TLocation aHitLocation = new TLocation();
            string aMessage = Strings.ChooseObjectToRemoveFromUnion;

            // The point comes from the last click or from an interactive choice. If the user
            // cancels the choice, nothing changes.
            if (!GetLocation(aMessage, aContextSensitive, aSchView, ref aHitLocation))
            {
                return;
            }

            ISchHitTest schHitTest = (ISchHitTest)document.CreateHitTest(THitTestMode.eHitTest_AllObjects, aHitLocation);
            // Ambiguous hits ask the user which object is meant. A null result means nothing was
            // chosen.
            IGraphicalObject hitObject = schHitTest.GetObject_AskUserIfAmbiguous();
            if (hitObject is null)
            {
                return;
            }

            if (hitObject.GetState_UnionIndex() == 0)
            {
                DXP.Utils.ShowInfo(
                    string.Format(Strings.NotPartOfUnion, hitObject.GetState_DescriptionString()),
                    string.Empty);
                return;
            }

            SafeInterfaceList unionObjectList = new SafeInterfaceList();
            // Collects the whole union, including the hit object. The user confirms through
            // ImportFromUser_BreakUnion before any index is cleared.
            GetAllObjectsInUnion(document, hitObject.GetState_UnionIndex(), unionObjectList);

            bool shouldBreakUnion =
                SchDataModel.Instance.Helper.ImportFromUser_BreakUnion((Rt_Schematic.ISch_GraphicalObject)hitObject, unionObjectList);

            if (!shouldBreakUnion)
            {
                return;
            }

            // Entries that are not graphical objects or are null are skipped; every other object
            // in the list gets index 0.
            for (int i = 0; i < unionObjectList.GetCount_ISafeInterfaceList(); i++)
            {
                IGraphicalObject schGraphicalObject = (IGraphicalObject)unionObjectList.Get_ISafeInterfaceList(i);
                if (schGraphicalObject != null)
                {
                    this.RobotManager?.BroadcastBeginModifyMessage(schGraphicalObject);
                    try
                    {
                        schGraphicalObject.SetState_UnionIndex(0);
                    }
                    finally
                    {
                        this.RobotManager?.BroadcastEndModifyMessage(schGraphicalObject);
                    }
                }
            }
        }

        public void BreakAllUnions(ISchDocument document)
        {
            // The set counts distinct unions. For example, 5 objects spread over indices 2 and 7
            // report 5 objects in 2 unions.
            HashSet<int> associatedUnions = new HashSet<int>();
            int removedObjectsCount = 0;
            foreach (var currentGraphicalObject in document.GetObjects<IGraphicalObject>(default(TLookupDepth), RtSchematicExt.SpatialObjectsSet))
            {
                if (currentGraphicalObject.GetState_UnionIndex() != 0)
                {
                    removedObjectsCount++;
                    associatedUnions.Add(currentGraphicalObject.GetState_UnionIndex());
                    this.RobotManager?.BroadcastBeginModifyMessage(currentGraphicalObject);
                    try
                    {
                        currentGraphicalObject.SetState_UnionIndex(0);
                    }
                    finally
                    {
                        this.RobotManager?.BroadcastEndModifyMessage(currentGraphicalObject);
                    }
                }
            }

            // The message takes the object count, the union count and a plural suffix for each.
            if (removedObjectsCount != 0)
            {
                DXP.Utils.ShowInfo(
                    string.Format(
                        Strings.ObjectRemovedFromUnion,
                        removedObjectsCount,
                        Plural(removedObjectsCount),
                        associatedUnions.Count,
                        Plural(associatedUnions.Count)),
                    string.Empty);
            }
            else
            {
                DXP.Utils.ShowInfo(Strings.NoObjectRemovedFromUnion, string.Empty);
            }
        }

        /// <summary>
        /// Appends matches to the caller's list without clearing it. Passing index 0 collects every
        /// object that is outside all unions.
        /// </summary>
        public void GetAllObjectsInUnion(ISchDocument document, int unionIndex, ISafeInterfaceList unionList)
        {
            foreach (var currentGraphicalObject in document.GetObjects<IGraphicalObject>(default(TLookupDepth), RtSchematicExt.SpatialObjectsSet))
            {
                if (currentGraphicalObject.GetState_UnionIndex() == unionIndex)
                {
                    unionList.Add_ISafeInterfaceList(currentGraphicalObject);
                }
            }
        }

        /// <summary>
        /// Returns the maximum index plus 1, so a document with no unions gives 1. Indices below
        /// the maximum that were freed by breaking unions are not reused.
        /// </summary>
        public int GetHighestUnionIndexOnDocument(ISchDocument document)
        {
            int result = 0;
            foreach (var currentGraphicalObject in document.GetObjects<IGraphicalObject>(default(TLookupDepth), RtSchematicExt.SpatialObjectsSet))
            {
                if (currentGraphicalObject.GetState_UnionIndex() > result)
                {
                    result = currentGraphicalObject.GetState_UnionIndex();
                }
            }

            result++;
            return result;
        }

        /// <summary>
        /// In context-sensitive mode, this uses the view's last click position and always returns
        /// true. Otherwise the user picks a point, and the helper's result says whether one was
        /// chosen.
        /// </summary>
        private static bool GetLocation(string aMessage, bool aContextSensitive, ISCH_GraphicalViewInterface aSchView, ref TLocation aHitLocation)
        {
            if (!aContextSensitive)
            {
                return SchDataModel.Instance.Helper.Document_ChooseLocationInteractively(ref aHitLocation, aMessage);
            }

            aHitLocation.X = aSchView.GetState_CursorClickPositionX();
            aHitLocation.Y = aSchView.GetState_CursorClickPositionY();
            return true;
        }

        /// <summary>
        /// Returns "s" for counts above 1; 0 and 1 get no suffix.
        /// </summary>
        private static string Plural(int aNumber)
        {
            if (aNumber <= 1)
            {
                return string.Empty;
            }
            else
            {
                return "s";
            }
        }
    }
}
