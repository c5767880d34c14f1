/*
 * Runs a callback against an IDbCachingService under one process-wide reader/writer lock, then
 * disposes the service in every case. Readers call the callback directly, while writers wrap it in
 * a transaction from BeginTransaction. An SQLiteException sets success to false instead of being
 * thrown; any other exception propagates after the lock is released.
 */
using System;
using System.Data.SQLite;
using System.Threading;
using Melnotro.Dxp.Edms.VaultCachingClient.Interface;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache;

public static class CacheExtensions
{
    private const int WriteCacheDelay = 20;
    /// <summary>
    /// Static, so every caching service in the process shares it; with the default no-recursion
    /// policy, a callback that re-enters these methods on the same thread throws
    /// LockRecursionException.
    /// </summary>
    private static readonly ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim();
    
    public static TResult UsingWithReadLock<TResult>(this IDbCachingService cachingService, Func<IDbCachingService, TResult> action)
    {
        return cachingService.UsingWithReadLock(action, out _);
    }
    
    public static TResult UsingWithReadLock<TResult>(this IDbCachingService cachingService, Func<IDbCachingService, TResult> action, out bool success)
    {
        using (cachingService)
        {
            cacheLock.EnterReadLock();
            
            try
            {
                // If action throws SQLiteException, the catch overwrites this and the caller gets
                // default(TResult), such as null or 0.
                success = true;
                return action(cachingService);
            }
            catch (SQLiteException)
            {
                success = false;
                return default;
            }
            finally
            {
                cacheLock.ExitReadLock();
            }
        }
    }

    public static void UsingWithWriteLock(this IDbCachingService cachingService,
        Action<IDbCachingService> action)
    {
        cachingService.UsingWithWriteLock(action, out _);
    }
    
    public static void UsingWithWriteLock(this IDbCachingService cachingService,
        Action<IDbCachingService> action, out bool success)
    {
        success = true;
        using (cachingService)
        {
            while (true)
            {
                var retryLock = false;
                cacheLock.EnterWriteLock();
                
                try
                {
                    // Give priority to reader, release lock and try again
                    if (cacheLock.WaitingReadCount > 0)
                    {
                        // While holding the write lock, a waiting reader makes this writer release
                        // it in finally, sleep WriteCacheDelay (20 ms) and loop again.
                        retryLock = true;
                    }
                    else
                    {
                        // If action throws, Commit is skipped; on SQLiteException the method
                        // returns at once with success false and does not retry.
                        using (var transaction = cachingService.BeginTransaction())
                        {
                            action(cachingService);
                            transaction.Commit();
                        }
                    }
                }
                catch (SQLiteException)
                {
                    success = false;
                    return;
                }
                finally
                {
                    cacheLock.ExitWriteLock();
                }

                if (!retryLock)
                {
                    break;
                }

                Thread.Sleep(WriteCacheDelay);
            }
        }
    }
}
