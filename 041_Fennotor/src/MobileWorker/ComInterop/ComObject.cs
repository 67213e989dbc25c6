/*
 * Wraps a COM object in a DynamicObject so that dynamic property gets, property sets and method
 * calls are forwarded to it through late-bound Type.InvokeMember. Results and by-reference outputs
 * that are COM objects come back wrapped again, so chained calls stay inside the wrapper; Unwrap
 * returns the raw object.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace MobileWorker.ComInterop {
	internal class ComObject : DynamicObject {
		private readonly object _obj;
		private readonly Type _type;

		public ComObject(object obj) {
			_obj = obj;
			_type = _obj.GetType();
		}

		/// <summary>
		/// Null gives null and an existing wrapper is returned as is, so wrapping twice never
		/// nests; objects that are not COM objects throw.
		/// </summary>
		public static ComObject Wrap(object obj) {
			if(obj == null)
				return null;
			if(obj is ComObject)
				return obj as ComObject;

			var type = obj.GetType();
			if(!type.IsCOMObject)
				throw new ComInteropException("Object of type " + type.FullName +
				                              " is not a COM object and cannot be wrapped!", null);
			return new ComObject(obj);
		}

		public static object Unwrap(object obj) {
			return !(obj is ComObject comObj) ? obj : comObj._obj;
		}

		private object WrapIfNeeded(object value) {
			if(value == null)
				return null;
			if(value.GetType().IsCOMObject)
				return new ComObject(value);
			return value;
		}

		public override bool TryGetMember(GetMemberBinder binder, out object result) {
			var value = _type.InvokeMember(binder.Name, BindingFlags.GetProperty,
			                               Type.DefaultBinder, _obj, new object[] { });
			result = WrapIfNeeded(value);
			return true;
		}

		public override bool TrySetMember(SetMemberBinder binder, object value) {
			_type.InvokeMember(binder.Name, BindingFlags.SetProperty, Type.DefaultBinder, _obj, new[] { value });
			return true;
		}

		public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result) {
			// We need a by reference parameter modifier only if we have parameters
			ParameterModifier[] paramMods;
			// Every parameter is marked by-reference so the call can write back into args. With no
			// arguments the modifier array is left out, because a ParameterModifier cannot be
			// built with a count of zero.
			if(args.Length > 0) {
				var paramMod = new ParameterModifier(args.Length);
				for(var i = 0; i < args.Length; i++)
					paramMod[i] = true;
				paramMods = new[] { paramMod };
			} else
				paramMods = null;

			// Get a copy of args before invoking the method
			var originalArgs = args.ToArray();

			// Invoke the method
			var value = _type.InvokeMember(binder.Name, BindingFlags.InvokeMethod, Type.DefaultBinder, _obj,
			                               args, paramMods, null, null);

			// Wrap any args that were modified by reference
			for(var i = 0; i < args.Length; i++) {
				// A reference comparison against the copy taken before the call finds the slots
				// the call replaced; only those are rewrapped, and untouched inputs stay as
				// passed.
				if(args[i] != originalArgs[i])
					args[i] = WrapIfNeeded(args[i]);
			}

			result = WrapIfNeeded(value);
			return true;
		}
	}
}
