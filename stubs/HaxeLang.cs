// Stand-in for the Haxe C# runtime (haxe.lang), holding only what src/PerfMeter.cs calls.
namespace haxe.lang{
	public class EmptyObject {
	}
	public struct Null<T> {
		public readonly T value;
		public readonly bool hasValue;
		public Null(T value, bool hasValue) {
			this.value = value;
			this.hasValue = hasValue;
		}
	}
	public class HxObject {
		public virtual double __hx_setField_f(string field, int hash, double @value, bool handleProperties) {
			return global::haxe.lang.Runtime.toDouble(this.__hx_setField(field, hash, @value, handleProperties));
		}
		public virtual object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			throw new global::System.MissingFieldException("Field not found: " + field);
		}
		public virtual object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			if (throwErrors) {
				throw new global::System.MissingFieldException("Field not found: " + field);
			}
			return null;
		}
		public virtual double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			return global::haxe.lang.Runtime.toDouble(this.__hx_getField(field, hash, throwErrors, false, handleProperties));
		}
		public virtual object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
			throw new global::System.MissingMethodException("Method not found: " + field);
		}
		public virtual void __hx_getFields(global::haxe.root.Array<object> baseArr) {
		}
	}
	/// <summary>
	/// This stub only reads fields. It finds the hash by a linear search, first in the object
	/// fields and then in the float fields. It has no __hx_setField override, so setting any field
	/// throws MissingFieldException. Haxe's runtime DynamicObject instead adds a missing field or
	/// changes an existing one.
	/// </summary>
	public class DynamicObject : global::haxe.lang.HxObject {
		public DynamicObject(int[] hashes, object[] values, int[] floatHashes, double[] floatValues) {
			this.hashes = hashes;
			this.values = values;
			this.floatHashes = floatHashes;
			this.floatValues = floatValues;
		}
		readonly int[] hashes;
		readonly object[] values;
		readonly int[] floatHashes;
		readonly double[] floatValues;
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			int i = global::System.Array.IndexOf(this.hashes, hash);
			if (i >= 0) {
				return this.values[i];
			}
			i = global::System.Array.IndexOf(this.floatHashes, hash);
			if (i >= 0) {
				return this.floatValues[i];
			}
			return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
		}
	}
	public abstract class Function {
		public abstract object __hx_invokeDynamic(global::haxe.root.Array dynargs);
		public object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			return this.__hx_invokeDynamic(new global::haxe.root.Array(new object[]{__fn_dyn1, __fn_dyn2}));
		}
	}
	public class Closure : global::haxe.lang.Function {
		public Closure(global::haxe.lang.HxObject obj, string field, int hash) {
			this.obj = obj;
			this.field = field;
			this.hash = hash;
		}
		readonly global::haxe.lang.HxObject obj;
		readonly string field;
		readonly int hash;
		public override object __hx_invokeDynamic(global::haxe.root.Array dynargs) {
			return this.obj.__hx_invokeField(this.field, this.hash, dynargs);
		}
	}
	public class Runtime {
		public static string concat(string s1, string s2) {
			return (s1 ?? "null") + (s2 ?? "null");
		}
		public static string toString(object obj) {
			if (obj == null) {
				return "null";
			}
			if (obj is bool) {
				return ((bool) obj) ? "true" : "false";
			}
			return global::System.Convert.ToString(obj, global::System.Globalization.CultureInfo.InvariantCulture);
		}
		public static double toDouble(object obj) {
			return (obj == null) ? 0.0 : global::System.Convert.ToDouble(obj, global::System.Globalization.CultureInfo.InvariantCulture);
		}
		public static int toInt(object obj) {
			return (int) global::haxe.lang.Runtime.toDouble(obj);
		}
		public static bool toBool(object obj) {
			return (obj != null) && ((bool) obj);
		}
	}
}
