/*
 * Declares only delegate types and interfaces, with no implementation; other code supplies the
 * callbacks and implementers.
 */
using System;
using System.Reflection;

namespace Borland.Delphi
{
  public delegate void _FinalizeHandler();
  public delegate void TVCLFreeNotify(  object AInstance);
  public delegate string TVCLGetClassName(  Type AType,   string ASuggestedName);
  public interface IProxySystemSupport
  {
    /// <summary>
    /// Reports success as the bool result and passes the found member back through ACode.
    /// </summary>
    bool GetMethodAddress(  TClass AClass,   string AName,   out MemberInfo ACode);
  }
  public interface IFreeNotify
  {
    void BeforeFree();
  }
}
