// Stand-in for the Haxe C# runtime (haxe.root Array, Math, Log), holding only what src/PerfMeter.cs calls.
namespace haxe.root{
	public class Array<T> : global::System.Collections.Generic.List<T> {
		public int push(T x) {
			this.Add(x);
			return this.Count;
		}
	}
	public class Array : global::haxe.root.Array<object> {
		public Array(object[] native) {
			this.AddRange(native);
		}
	}
	public class Math {
		public static global::System.Random rand = new global::System.Random();
	}
	public class Log {
		public static global::haxe.lang.Function trace = new global::haxe.root.Log.Trace();
		class Trace : global::haxe.lang.Function {
			public override object __hx_invokeDynamic(global::haxe.root.Array dynargs) {
				// A null infos argument throws here. Haxe's own trace prints the message alone in
				// that case.
				global::haxe.lang.HxObject infos = (global::haxe.lang.HxObject) dynargs[1];
				string fileName = global::haxe.lang.Runtime.toString(infos.__hx_getField("fileName", 1648581351, false, false, false));
				string lineNumber = global::haxe.lang.Runtime.toString(infos.__hx_getField_f("lineNumber", 1981972957, false, false));
				global::System.Console.WriteLine(fileName + ":" + lineNumber + ": " + global::haxe.lang.Runtime.toString(dynargs[0]));
				return null;
			}
		}
	}
}
