/*
 * Delegate types for a finalization callback, choosing a class name for a type, and free
 * notification for an instance.
 */
using System;

namespace Borland.Delphi
{
public delegate void _FinalizeHandler();
public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
public delegate void TVCLFreeNotify(object AInstance);
}
