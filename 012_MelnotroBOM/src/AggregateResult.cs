/*
 * Collects exceptions under one lock so several threads can add, read and clear them; Success
 * means the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM;

public class AggregateResult : IAggregateResult
{
    private readonly List<Exception> errors = new List<Exception>();
    private readonly object errorsLock = new object();

    public AggregateResult() { }
    public AggregateResult(IEnumerable<Exception> errors) { AddErrors(errors); }
    /// <summary>
    /// Only failed results contribute, each through its Error; the aggregate overload takes every
    /// Error of each failed aggregate.
    /// </summary>
    public AggregateResult(IEnumerable<IResult> results) : this(results.Where(r => !r.Success).Select(r => r.Error)) { }
    public AggregateResult(IEnumerable<IAggregateResult> results) : this(results.Where(r => !r.Success).SelectMany(r => r.Errors)) { }

    public bool Success
    {
        get
        {
            lock (errorsLock)
            {
                return errors.Count == 0;
            }
        }
    }
    
    public IEnumerable<Exception> Errors
    {
        get
        {
            lock (errorsLock)
            {
                // Returns a copy, so callers can enumerate it while other threads add or clear
                // errors.
                return errors.ToArray();
            }
        }
    }
    
    public void AddError(Exception error)
    {
        lock (errorsLock)
        {
            switch (error)
            {
                // An AggregateException is flattened and only its inner exceptions are stored, so
                // nested aggregates never reach Errors.
                case AggregateException aggregate:
                    errors.AddRange(aggregate.Flatten().InnerExceptions);
                    break;
                default:
                    errors.Add(error);
                    break;
            }
        }
    }

    public void AddErrors(IEnumerable<Exception> errors)
    {
        lock (errorsLock)
        {
            // AddError takes the same lock again; C# lock is reentrant, so the nesting does not
            // block.
            errors.ForEach(e => AddError(e));
        }
    }

    public void ClearErrors()
    {
        lock (errorsLock)
        {
            errors.Clear();
        }
    }

    public void ClearDuplicatedErrors()
    {
        lock (errorsLock)
        {
            var uniqueErrors = errors.Distinct(ExceptionComparer.TypeAndMessage);
            errors.RemoveAll(e => !uniqueErrors.Contains(e));
        }
    }
}
