/*
 * Keeps a list of objects that pass a filter expression, while subclasses decide whether an object
 * matches and how to mark it. Setting Expression, calling EnableAll or DisableAll, or closing the
 * outermost BeginUpdate/EndUpdate pair calls the subclass Refresh. FilterObject treats an empty
 * expression as matching everything, can apply the result to the object, and adds matches to Items
 * without duplicates. Dispose clears Items and disposes the engine wrapper.
 */
using Melnotro.Sch.Base.Utils;
using RT_CommonInterfaces;
using SCHInterfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Eco
{
    public abstract class AbstractFilterResultSet<T> : IDisposable
        where T : class
    {
        /// <summary>
        /// SetupEngine registers the current Expression as a script function under this name.
        /// </summary>
        protected const string ExpressionEngineInternalFuncName = "__1Internal2__3Function4__5Name6__";
        string expression;
        bool disposed;

        protected abstract bool IsObjectFiltered(T obj);
        protected abstract void ApplyFilter(T obj, bool filtered);
        public abstract void Refresh(bool doApplyFilter);

        protected ComWrapper<ISchExpressionEngineWrapper> ExpressionEngine { get; }
        protected List<T> Items { get; } = new List<T>();
        protected int UpdateCount { get; private set; }
        protected bool ClearExisting { get; private set; }

        public IInterruptor? Interruptor { get; set; }

        public string Expression
        {
            get => expression;
            set
            {
                expression = value;
                // Refresh runs on every assignment, because UpdateCount is not checked here.
                Refresh(true);
            }
        }

        public bool Aborted => Interruptor?.GetInterrupted() ?? false;
        public int Count => Items.Count;
        public T this[int index]
        {
            // An out-of-range index returns null instead of throwing.
            get { try { return Items[index]; } catch { return null; } }
        }

        protected AbstractFilterResultSet(ComWrapper<ISchExpressionEngineWrapper> expressionEngine = null)
        {
            ExpressionEngine = expressionEngine;
            Interruptor = null;
            // Only SetState_ClearExisting changes this flag, and this class never reads it, so
            // subclasses decide what it means.
            ClearExisting = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls do nothing.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                Items.Clear();
                ExpressionEngine?.Dispose();
            }

            disposed = true;
        }

        public void BeginUpdate()
        {
            UpdateCount++;
        }

        public void EndUpdate()
        {
            UpdateCount--;
            // Calls must be paired: two BeginUpdate calls followed by two EndUpdate calls refresh
            // only once, on the second EndUpdate.
            if (UpdateCount == 0)
            {
                Refresh(true);
            }
        }

        public void SetState_ClearExisting(bool value)
        {
            ClearExisting = value;
        }

        public void DisableAll()
        {
            Expression = "False";
        }

        public void EnableAll()
        {
            // An empty expression makes FilterObject accept every valid object without calling
            // IsObjectFiltered.
            Expression = "";
        }

        public virtual void Clear()
        {
            try { Items.Clear(); } catch { }
        }

        protected virtual void SetupEngine()
        {
            // Earlier registrations are cleared before the expression is registered, and without
            // an engine both calls are skipped.
            ExpressionEngine?.Value.Clear();
            ExpressionEngine?.Value.AddScriptFunction(ExpressionEngineInternalFuncName, Expression);
        }

        public virtual bool ValidObjectToFilter(T obj)
        {
            return true;
        }

        public void FilterObject(T obj, bool doApplyFilter)
        {
            if (!ValidObjectToFilter(obj))
            {
                return;
            }

            // Because of short-circuiting, IsObjectFiltered is never called when Expression is
            // empty.
            var filtered = string.IsNullOrEmpty(Expression) || IsObjectFiltered(obj);

            if (doApplyFilter)
            {
                ApplyFilter(obj, filtered);
            }

            if (filtered)
            {
                // AddObject checks ValidObjectToFilter again and skips objects already in Items,
                // so filtering the same object again adds no duplicate.
                AddObject(obj);
            }
        }

        public virtual void DeleteObject(T obj)
        {
            // Removes the first match, and does nothing if the object is absent.
            Items.Remove(obj);
        }

        public virtual void AddObject(T obj)
        {
            if (!ValidObjectToFilter(obj))
            {
                return;
            }

            if (!Items.Contains(obj))
            {
                Items.Add(obj);
            }
        }
    }
}
