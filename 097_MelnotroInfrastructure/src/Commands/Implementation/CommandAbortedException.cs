/*
 * Exception type with only a parameterless constructor, carrying no message or inner exception.
 */
using System;

namespace Melnotro.Infrastructure.Commands.Implementation;

public class CommandAbortedException : Exception
{
    public CommandAbortedException() { }
}
