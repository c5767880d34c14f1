/*
 * Runs the same assigned action whether the interactive event succeeds or fails.
 */
using System;

namespace Melnotro.Har.Base;

internal class ExtractObjectCallback : SCHInterfaces.IInteractiveEventActions
{
    public Action? ExtractObjectsFunction { get; set; }

    public void ExecuteIfSuccess() => ExtractObjectsFunction!();
    public void ExecuteIfFail() => ExtractObjectsFunction!();
}
