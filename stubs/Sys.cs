// Stand-in for the Haxe C# runtime (Sys, sys.io), holding only what src/PerfMeter.cs calls.
public class Sys {
	public static double time() {
		return (global::System.DateTime.UtcNow - global::System.DateTime.UnixEpoch).TotalSeconds;
	}
}
namespace sys.io{
	public class File {
		public static global::sys.io.FileOutput write(string path, global::haxe.lang.Null<bool> binary) {
			return new global::sys.io.FileOutput(new global::System.IO.StreamWriter(path, false));
		}
	}
	public class FileOutput {
		public FileOutput(global::System.IO.StreamWriter writer) {
			this.writer = writer;
		}
		readonly global::System.IO.StreamWriter writer;
		public void writeString(string s) {
			this.writer.Write(s);
		}
		public void flush() {
			this.writer.Flush();
		}
		public void close() {
			this.writer.Close();
		}
	}
}
