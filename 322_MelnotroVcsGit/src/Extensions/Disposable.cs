/*
 * Pairs a value with a cleanup action: Dispose passes Member to that action, and the implicit
 * conversion lets the wrapper be used wherever a T is expected.
 */
using System;

namespace Melnotro.Vcs.Git.Extensions;

internal class Disposable<T> : IDisposable
{
    private readonly Action<T> dispose;

    public T Member { get; }

    public Disposable(T member, Action<T> dispose)
    {
        Member = member;
        this.dispose = dispose;
    }

    public static implicit operator T(Disposable<T> repDisposable)
    {
        return repDisposable.Member;
    }

    public void Dispose()
    {
        dispose.Invoke(Member);
    }
}
