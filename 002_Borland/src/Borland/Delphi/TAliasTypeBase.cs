/*
 * Gives objects a Delphi-style TObject API built on .NET reflection. TAliasTypeBase forwards each
 * of its calls to the matching static method of TObjectHelper, passing either itself or a Meta
 * class object. TObjectHelper does the work: freeing through IDisposable, naming classes, testing
 * inheritance, finding methods and fields by name, and dispatching messages to handler methods.
 * Dispatch caches one MessageTable per class in the shared Units.System.MethodMaps hashtable.
 * Several steps call optional hooks on Units.System, and each hook is used only when it is not
 * null.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Borland.Delphi
{
	[TUnitName("Borland.Delphi.System")]
	public class TAliasTypeBase
	{
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public TMetaClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level methods take the Meta object as Self, so they work on a class without
		/// needing an instance.
		/// </summary>
		[TMethod(4u)]
		public static System.String ClassName(TAliasTypeBase.Meta Self)
		{
			return TObjectHelper.ClassName(Self);
		}

        [TMethod(4u)]
        public static System.Boolean ClassNameIs(TAliasTypeBase.Meta Self,[System.Runtime.InteropServices.InAttribute()] System.String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		public static TMetaClass ClassParent(TAliasTypeBase.Meta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(TAliasTypeBase.Meta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static System.Boolean InheritsFrom(TAliasTypeBase.Meta Self, TMetaClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(TAliasTypeBase.Meta Self, [System.Runtime.InteropServices.InAttribute()] System.String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static System.String MethodName(TAliasTypeBase.Meta Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] System.String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref System.Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class Meta : TMetaClass
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(TAliasTypeBase).TypeHandle;
			}

			public static Meta Instance = new Meta();

			public virtual System.Object Create()
			{
				return new TAliasTypeBase();
			}
		}
	}

	[TUnitName("Borland.Delphi.System"), TClassHelper(typeof(System.Object)), ComVisible(false), CLSCompliant(false)]
	public class TObjectHelper : TClassHelperBase
	{
		/// <summary>
		/// Does nothing for null or for objects that are not IDisposable. Otherwise it calls
		/// BeforeFree on an IFreeNotify object, then the VCLFreeNotify hook, then Dispose, so both
		/// notices run before disposal.
		/// </summary>
		[TMethod(32u)]
		public static void Free(System.Object Self)
		{
			if (Self != null && Self is System.IDisposable)
			{
				IFreeNotify NotifySelf = Self as IFreeNotify;
				if (NotifySelf != null)
				{
					NotifySelf.BeforeFree();
					NotifySelf = null;
				}
				if (Units.System.VCLFreeNotify != null)
				{
					Units.System.VCLFreeNotify(Self);
				}
				((System.IDisposable)Self).Dispose();
			}
		}

		[TMethod(32u)]
		public static TMetaClass ClassType(System.Object Self)
		{
			// Goes from the object to its meta class, then to that meta class's instance Type,
			// then back to the meta class registered for that Type's handle.
			return Units.System.GetMetaClass(TObjectHelper.ClassInfo(Units.System.GetMetaFromObject(Self)).TypeHandle);
		}

		/// <summary>
		/// Starts from the bare .NET type name, such as "Object". With TraditionalClassNames on,
		/// Object, Guid and TMetaClass become TObject, TGUID and TClass. The VCLGetClassName hook,
		/// if set, then has the final say for every type.
		/// </summary>
		[TMethod(36u)]
		public static System.String ClassName(TMetaClass Self)
		{
			Type InstanceClass = Self.InstanceType();
			System.String Result = InstanceClass.Name;
			if (Borland.Delphi.Units.System.TraditionalClassNames)
			{
				if (InstanceClass.Equals(typeof(object)))
				{
					Result = "TObject";
				}
				else if (InstanceClass.Equals(typeof(System.Guid)))
				{
					Result = "TGUID";
				}
				else if (InstanceClass.Equals(typeof(TMetaClass)))
				{
					Result = "TClass";
				}
				if (Units.System.VCLGetClassName != null)
				{
					Result = Units.System.VCLGetClassName(InstanceClass, Result);
				}
			}
			return Result;
		}

        /// <summary>
        /// Compares without regard to case against the name ClassName gives, hooks included, so
        /// "tobject" matches System.Object when traditional names are on.
        /// </summary>
        [TMethod(36u)]
        public static System.Boolean ClassNameIs(TMetaClass Self,[System.Runtime.InteropServices.InAttribute()] System.String Name)
		{
			return System.String.Compare(TObjectHelper.ClassName(Self), Name, true) == 0;
		}

		[TMethod(36u)]
		public static TMetaClass ClassParent(TMetaClass Self)
		{
			return Self.ClassParent();
		}

		[TMethod(36u)]
		public static System.Type ClassInfo(TMetaClass Self)
		{
			return Self.InstanceType();
		}

		[TMethod(38u)]
		public static System.Boolean Equals(System.Object AObj1, System.Object AObj2)
		{
			System.Boolean Result;
			if (AObj1 != null && AObj2 != null)
			{
				Result = AObj1.Equals(AObj2);
			}
			else
			{
				Result = AObj1 == null && AObj2 == null;
			}
			return Result;
		}

        /// <summary>
        /// Returns false if either class is null. A class inherits from itself, and an implemented
        /// interface also counts, because IsAssignableFrom holds in both cases.
        /// </summary>
        [TMethod(36u)]
        public static System.Boolean InheritsFrom(TMetaClass Self, TMetaClass AClass)
		{
			Boolean Result = false;
			if (Self != null && AClass != null)
			{
				System.Type SelfType = TObjectHelper.ClassInfo(Self);
				System.Type AClassType = TObjectHelper.ClassInfo(AClass);
				Result = AClassType.IsAssignableFrom(SelfType);
			}
			return Result;
		}

        /// <summary>
        /// The proxy support object, if set, is asked first. Reflection is used only when the proxy
        /// is absent or returns false. A null or empty name then yields null; otherwise the result
        /// is a public or non-public instance method of that name, or null.
        /// </summary>
        [TMethod(36u)]
        public static MemberInfo MethodAddress(TMetaClass Self, [System.Runtime.InteropServices.InAttribute()] System.String AName)
		{
			MemberInfo Result;
			if (Units.System.ProxySystemSupport == null || Units.System.ProxySystemSupport.GetMethodAddress(Self, AName, out Result) == false)
			{
				if ((AName == null ? 0 : AName.Length) > 0)
				{
					Result = Self.InstanceType().GetMethod(AName,
						BindingFlags.Instance
						| BindingFlags.Public
						| BindingFlags.NonPublic
						| BindingFlags.InvokeMethod);
				}
				else
				{
					Result = null;
				}
			}
			return Result;
		}

        [TMethod(36u)]
        public static System.String MethodName(TMetaClass Self, System.Reflection.MemberInfo ACode)
		{
			System.String Result;
			// Because && binds tighter than ||, the last two tests form one case: the member's
			// declaring type is neither the class's type nor assignable from it. A null member, an
			// empty name or no declaring type also gives "".
			if (ACode == null
				|| Units.System.CompareStrings(ACode.Name, "") == 0
				|| ACode.DeclaringType == null
				|| ACode.DeclaringType.Equals(TObjectHelper.ClassInfo(Self)) == false
				&& ACode.DeclaringType.IsAssignableFrom(TObjectHelper.ClassInfo(Self)) == false)
			{
				Result = "";
			}
			else
			{
				Result = ACode.Name;
			}
			return Result;
		}

		/// <summary>
		/// Returns the FieldInfo looked up on the object's runtime type, not the field's value.
		/// GetField(string) finds only public fields, and a null or empty name gives null.
		/// </summary>
		[TMethod(32u)]
		public static System.Object FieldAddress(System.Object Self, [System.Runtime.InteropServices.InAttribute()] System.String AName)
		{
			System.Object Result;
			if ((AName == null ? 0 : AName.Length) > 0)
			{
				Result = Self.GetType().GetField(AName);
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Walks from the object's runtime type up through its base types and invokes the first
		/// handler registered for the message ID. If no level has one, it falls back to the Default
		/// handler of the lowest class that offers one.
		/// </summary>
		[TMethod(32u)]
		public static void Dispatch(System.Object Self, ref System.Object Message)
		{
			System.Object Msg = Message;
			Int32 Id = Units.System.GetMessageID(Msg);
			Type InstanceClass = Self.GetType();
			System.Object[] Args = new System.Object[1];
			// dispatch the method along its class tree. The Message ID is being used as index in the method table
			MethodInfo m = null;
			if ((InstanceClass != null))
			{
				do
				{
					// The shared cache is created on the first dispatch. Each class's MessageTable
					// is then built once and stored under its type handle.
					if (Units.System.MethodMaps == null)
					{
						Units.System.MethodMaps = new System.Collections.Hashtable();
					}
					MessageTable methodMap = (MessageTable)Units.System.MethodMaps[InstanceClass.TypeHandle];
                    if (methodMap == null)
                    {
                        methodMap = new MessageTable(InstanceClass);
                        Units.System.MethodMaps[InstanceClass.TypeHandle] = methodMap;
                    }
					// found a method on this class level
					MethodInfo currentMethod = methodMap[Id];
					if (currentMethod != null)
					{
						// A ref parameter reports a by-ref type, so its element type is the type
						// the message must match.
						Type expectedType = currentMethod.GetParameters()[0].ParameterType;
						if (expectedType.IsByRef)
						{
							expectedType = expectedType.GetElementType();
						}
						bool adjustVariant = false;
						if (expectedType.IsInstanceOfType(Msg))
						{
							Args[0] = Msg;
						}
						else
						{
							// A message of another type is converted using invariant formatting,
							// for example an Int32 message for an Int64 handler. Because the
							// converted argument is a different object, it is not written back to
							// Message.
							adjustVariant = true;
							Args[0] = System.Convert.ChangeType(Msg, expectedType, System.Globalization.NumberFormatInfo.InvariantInfo);
						}
						try
						{
							currentMethod.Invoke(Self, Args);
						}
						catch (Exception e)
						{
							Units.System.VCLDispatchException = e;
							Exception inner = e;
							// Reflection wraps handler exceptions in TargetInvocationException.
							// The loop unwraps them so callers see the handler's own exception,
							// while VCLDispatchException keeps the wrapped one.
							while (inner is TargetInvocationException && (inner as TargetInvocationException).InnerException != null)
							{
								inner = (inner as TargetInvocationException).InnerException;
							}
							throw inner;
						}
						// Reflection copies a changed ref argument back into Args, so a handler's
						// edits reach the caller.
						if (adjustVariant == false)
						{
							Message = Args[0];
						}
						// Only the first level with a handler runs; base-class handlers for the
						// same ID are not called.
						return;
					}
					else if (m == null)
					{
						// remember this method as the message handler candidate. This will be set only
						// once as soon as the first default handler is found on any of the class
						// levels from bottom to top.
						m = methodMap.Default;
					}
					// not found, search the tree upwards
					InstanceClass = InstanceClass.BaseType;
				} while (InstanceClass != null);
			}
			// The default handler receives the unconverted message, and Args[0] is always written
			// back afterwards.
			if (m != null)
			{
				Args[0] = Msg;
				try
				{
					m.Invoke(Self, Args);
				}
				catch (Exception e)
				{
					Units.System.VCLDispatchException = e;
					Exception inner = e;
					while (inner is TargetInvocationException && (inner as TargetInvocationException).InnerException != null)
					{
						inner = (inner as TargetInvocationException).InnerException;
					}
					throw inner;
				}
				Message = Args[0];
			}
		}

		/// <summary>
		/// Instance forms of the static helpers, each applied to FInstance, the object this helper
		/// wraps.
		/// </summary>
		[TMethod(129u)]
		public void DispatchInstance(ref System.Object Message)
		{
			TObjectHelper.Dispatch(FInstance, ref Message);
		}

		[TMethod(129u)]
		public System.Object InstanceFieldAddress([System.Runtime.InteropServices.InAttribute()] System.String AName)
		{
			return TObjectHelper.FieldAddress(FInstance, AName);
		}

		[TMethod(129u)]
		public TMetaClass InstanceClassType()
		{
			return TObjectHelper.ClassType(FInstance);
		}

		[TMethod(129u)]
		public void FreeInstance()
		{
			TObjectHelper.Free(FInstance);
		}
	}
}
