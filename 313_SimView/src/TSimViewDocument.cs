/*
 * A concrete document class that only passes the server module, kind and file name to
 * TAbstractSimViewDocument.
 */
using System;
using RT_ClientServerInterface;

namespace SimView;

public class TSimViewDocument : TAbstractSimViewDocument
{
    public TSimViewDocument(IServerModule argServerModule, String argKind, String argFileName) 
        : base(argServerModule, argKind, argFileName)
    {
    }
}
