/*
 * Declares two interfaces: one looks up a method's member info by class and name, the other is
 * called before an object is freed.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
public interface IProxySystemSupport
{
	bool GetMethodAddress([TAliasType(typeof(TClass))] TMetaClass AClass, [System.Runtime.InteropServices.InAttribute] string AName, out MemberInfo ACode);
}

public interface IFreeNotify
{
	void BeforeFree();
}
}
