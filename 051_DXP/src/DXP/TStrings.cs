/*
 * Base string list whose shared behaviour is built only on the abstract storage members (Get,
 * GetCount, Clear, Delete, Insert) and the optional virtual ones for objects, capacity and update
 * state. Add, Put, Exchange, Assign and AddStrings all reach storage through those members, so a
 * derived list changes how every one of them behaves by overriding the few members it needs. The
 * one piece of shared state is fUpdateCount, and BeginUpdate and EndUpdate calls must pair for the
 * update state to be reported correctly.
 */
using System;
using Melnotro.Dxp.Classes;

namespace DXP
{
    /// <summary>
    /// Base of the string lists: strings with an object each, read and written by index through
    /// the storage members a derived list supplies. BeginUpdate/EndUpdate nest; the update state
    /// is reported when the first BeginUpdate starts and the last EndUpdate ends it.
    /// </summary>
    public abstract partial class TStrings : Disposable
    {
        /// <summary>
        /// Nesting depth of the update brackets, kept as a plain counter that EndUpdate decrements
        /// without checking.
        /// </summary>
        protected int fUpdateCount;

        protected TStrings()
        {
            // Both accessors are made once and hold this list, so Strings[i] and Objects[i] go
            // through the same Get, Put, GetObject and PutObject as the list's own members.
            Strings = new TStringsAccessor(this);
            Objects = new TObjectsAccessor(this);
        }

        public int Count => GetCount();

        public int Capacity
        {
            get { return GetCapacity(); }
            set { SetCapacity(value); }
        }

        public string this[int index]
        {
            get { return Get(index); }
            set { Put(index, value); }
        }

        public TStringsAccessor Strings { get; }

        public TObjectsAccessor Objects { get; }

        protected abstract string Get(int index);
        protected abstract int GetCount();
        /// <summary>
        /// Unless a derived list overrides these, capacity reads as the count and setting it has no
        /// effect.
        /// </summary>
        protected virtual int GetCapacity() => GetCount();
        protected virtual void SetCapacity(int newCapacity) { }
        /// <summary>
        /// A list that stores no objects answers null here and drops them in PutObject, so
        /// AddObject and InsertObject then keep only the string.
        /// </summary>
        protected virtual object GetObject(int index) => null;
        protected virtual void PutObject(int index, object aObject) { }
        protected virtual void SetUpdateState(bool updating) { }

        protected virtual void Put(int index, string s)
        {
            // The object is read before Delete removes the item, then reinserted with the new
            // string at the same index, so replacing a string keeps its object.
            object tmpObject = GetObject(index);
            BeginUpdate();
            try
            {
                Delete(index);
                InsertObject(index, s, tmpObject);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Throws the list error with data put in the message's {0}.
        /// </summary>
        protected void Error(string msg, int data)
        {
            throw new InvalidOperationException(string.Format(msg, data));
        }

        public virtual int CompareStrings(string s1, string s2)
        {
            // Ordinal and case-blind by default, so "abc" and "ABC" compare as 0 and IndexOf finds
            // either.
            return StringUtils.CompareText(s1, s2);
        }

        public virtual int Add(string s)
        {
            // The new index is the old count: on a list of three strings, Add inserts at index 3
            // and returns 3.
            int result = GetCount();
            Insert(result, s);
            return result;
        }

        public virtual int AddObject(string s, object aObject)
        {
            int result = Add(s);
            PutObject(result, aObject);
            return result;
        }

        public abstract void Clear();
        public abstract void Delete(int index);
        public abstract void Insert(int index, string s);

        public virtual void InsertObject(int index, string s, object aObject)
        {
            Insert(index, s);
            PutObject(index, aObject);
        }

        public virtual void Exchange(int index1, int index2)
        {
            BeginUpdate();
            try
            {
                // Index1's string and object are saved first because Put overwrites them; swapping
                // 0 and 2 puts item 2's pair at 0, then the saved pair at 2.
                string tmpString = Get(index1);
                object tmpObject = GetObject(index1);
                Put(index1, Get(index2));
                PutObject(index1, GetObject(index2));
                Put(index2, tmpString);
                PutObject(index2, tmpObject);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Linear search with CompareStrings; -1 when absent.
        /// </summary>
        public virtual int IndexOf(string s)
        {
            int count = GetCount();
            for (int i = 0; i < count; i++)
            {
                if (CompareStrings(Get(i), s) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Replaces the items with those of aSource (strings and objects).
        /// </summary>
        public virtual void Assign(TStrings aSource)
        {
            BeginUpdate();
            try
            {
                Clear();
                // aSource must not be null, since its count is read here, after Clear has already
                // emptied this list.
                int count = aSource.Count;
                for (int i = 0; i < count; i++)
                    AddObject(aSource.Get(i), aSource.GetObject(i));
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Adds each string in order, as Add does (a sorted list places them by its rules).
        /// </summary>
        public virtual void AddStrings(System.Collections.Generic.IEnumerable<string> aStrings)
        {
            BeginUpdate();
            try
            {
                foreach (string s in aStrings)
                    Add(s);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void BeginUpdate()
        {
            // Only the outermost bracket reports. With two nested BeginUpdate calls, the state
            // turns true on the 0→1 step; the later EndUpdate calls go 2→1 without reporting and
            // report false at 1→0.
            if (fUpdateCount == 0)
                SetUpdateState(true);
            fUpdateCount++;
        }

        public void EndUpdate()
        {
            fUpdateCount--;
            if (fUpdateCount == 0)
                SetUpdateState(false);
        }

        /// <summary>
        /// Strings[index] of a list.
        /// </summary>
        public sealed class TStringsAccessor
        {
            private readonly TStrings owner;
            internal TStringsAccessor(TStrings owner) { this.owner = owner; }

            public string this[int index]
            {
                get { return owner.Get(index); }
                set { owner.Put(index, value); }
            }
        }

        /// <summary>
        /// Objects[index] of a list.
        /// </summary>
        public sealed class TObjectsAccessor
        {
            private readonly TStrings owner;
            internal TObjectsAccessor(TStrings owner) { this.owner = owner; }

            public object this[int index]
            {
                get { return owner.GetObject(index); }
                set { owner.PutObject(index, value); }
            }
        }
    }
}
