/*
 * Measures how long repeated iterations take and reports windowed statistics. A caller brackets
 * each iteration with iterStart and iterEnd. iterEnd folds the elapsed time into a running sum,
 * mean and sum of squared deviations. Once the time since the window's first iterStart exceeds
 * updateInterval, iterEnd traces a report, can write it to a file, and resets every accumulator
 * for the next window. The remaining overrides expose the fields and methods by field-name hash to
 * the haxe runtime's dynamic access.
 */
using System;
using System.IO;
using System.Threading;
using haxe.lang;
namespace haxe.root{
	public class PerfMeter : haxe.lang.HxObject {
		/// <summary>
		/// Leaves every field at its CLR default (zero, false, null) and skips the defaulting
		/// below.
		/// </summary>
		public PerfMeter(EmptyObject empty) {
		}
		public PerfMeter(string prefix,Null<double> updateInterval,Null<bool> writeToFile) {
			global::haxe.root.PerfMeter.__hx_ctor__PerfMeter(this, prefix, updateInterval, writeToFile);
		}
		/// <summary>
		/// Unset optional arguments default to writing a file and to a one-second reporting window;
		/// the accumulators start at zero so the first iterStart opens a fresh window.
		/// </summary>
		public static void __hx_ctor__PerfMeter(global::haxe.root.PerfMeter __hx_this,string prefix,Null<double> updateInterval,Null<bool> writeToFile){
			__hx_this.varianceAccu = 0.0;
			__hx_this.meanAccu = 0.0;
			__hx_this.timeAccu = 0.0;
			__hx_this.firstIterTime = 0.0;
			__hx_this.iterCount = 0;
			if (!writeToFile.hasValue){
				__hx_this.writeToFile = true;
			}
			else {
				__hx_this.writeToFile = writeToFile.value;
			}
			if (!updateInterval.hasValue){
				__hx_this.updateInterval = 1.0;
			}
			else {
				__hx_this.updateInterval = updateInterval.value;
			}
			__hx_this.prefix = prefix;
		}
		/// <summary>
		/// Runs for 30 seconds, sleeping a random 100 to 900 ms per iteration. The window is 5
		/// seconds and file output is left at its default of on, so roughly every 5 seconds (about
		/// ten iterations) a report is traced and written.
		/// </summary>
		public static void main() {
			double duration = 30.0;
			global::haxe.root.PerfMeter perfMeter = new global::haxe.root.PerfMeter("LocalTest", new Null<double>(5.0, true), default(Null<bool>));
			double startTime = global::Sys.time();
			while (true){
				perfMeter.iterStart();
				global::System.Threading.Thread.Sleep((int) ((0.1 + global::haxe.root.Math.rand.NextDouble() * 0.8) * 1000));
				perfMeter.iterEnd();
				double curTime = global::Sys.time();
				if ((( curTime - startTime ) > duration)) {
					break;
				}
			}
		}
		/// <summary>
		/// Start time of the current window; zero means no window is open, and iterStart fills it
		/// in.
		/// </summary>
		public  double firstIterTime;
		public  string prefix;
		public  double timeAccu;
		public  double updateInterval;
		public  double varianceAccu;
		public  double iterTimeStart;
		public  double meanAccu;
		public  int iterCount;
		public  bool writeToFile;
		/// <summary>
		/// Must precede each iterEnd, since iterEnd measures from iterTimeStart.
		/// </summary>
		public virtual  void iterStart() {
			this.iterTimeStart = global::Sys.time();
			if ((( this.firstIterTime ) == 0)) {
				this.firstIterTime = this.iterTimeStart;
			}
		}
		/// <summary>
		/// Expects iterCount to already include this sample, as iterEnd arranges by incrementing
		/// first; with iterCount 1 the mean becomes the sample itself.
		/// </summary>
		public virtual  void _accumulate(double sample) {
			this.timeAccu += sample;
			// Welford's online update: the deviation from the previous mean, taken before meanAccu
			// moves. The variance term below needs this old deviation times the deviation
			// from the new mean; samples 1 and 3 give mean 2 and a sum of squares of 1*2 = 2.
			double delta = sample - this.meanAccu;
			this.meanAccu += delta / this.iterCount;
			this.varianceAccu += delta * ( sample - this.meanAccu );
		}
		public virtual  void iterEnd() {
			double iterEndTime = global::Sys.time();
			double iterTime = iterEndTime - this.iterTimeStart;
			++this.iterCount;
			this._accumulate(iterTime);
			// Measured from the window's first start, so gaps between iterations count toward the
			// interval even though timeAccu sums only iteration durations.
			double totalTime = iterEndTime - this.firstIterTime;
			if ((( totalTime ) > this.updateInterval)) {
				// Turns the running sum of squared deviations into the sample variance (divide by
				// n-1) and stores it back in varianceAccu, so the report prints the variance and
				// not the raw sum. With one iteration the divisor is kept at 1, so Var and SD read 0.
				double sd = global::System.Math.Sqrt(this.varianceAccu = this.varianceAccu / global::System.Math.Max(this.iterCount - 1, 1));
				// timeAccu divided by the count; it should agree with meanAccu, giving a
				// cross-check on the running mean.
				double grossAverage = this.timeAccu / this.iterCount;
				string s = haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("PerfMeter " , this.prefix) , " Report: Iterations=" ) , haxe.lang.Runtime.toString(this.iterCount) ) , "\tTotal time=" ) , haxe.lang.Runtime.toString(this.timeAccu) ) , "\tMean (gross)=" ) , haxe.lang.Runtime.toString(grossAverage) ) , "\tMean (accu)=" ) , haxe.lang.Runtime.toString(this.meanAccu) ) , "\tVar=" ) , haxe.lang.Runtime.toString(this.varianceAccu) ) , "\tSD=" ) , haxe.lang.Runtime.toString(sd) );
				// Passes position info naming the method, class and source file along with the
				// message.
				global::haxe.root.Log.trace.__hx_invoke2_o(0.0, s, 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"iterEnd", "PerfMeter", "PerfMeter.hx"}, new int[]{1981972957}, new double[]{77.0}));
				if (this.writeToFile) {
					// Putting the end time in the name gives each report its own file instead of
					// overwriting the last.
					string outputFilename = haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("PerfMeter-" , this.prefix) , "-" ) , haxe.lang.Runtime.toString(iterEndTime) ) , ".txt" );
					global::sys.io.FileOutput output = global::sys.io.File.write(outputFilename, new Null<bool>(false, true));
					output.writeString(s);
					output.flush();
					output.close();
				}
				// Zeroing firstIterTime lets the next iterStart open a new window; the remaining
				// fields restart the statistics so windows do not mix.
				this.firstIterTime = 0.0;
				this.iterCount = 0;
				this.timeAccu = 0.0;
				this.meanAccu = 0.0;
				this.varianceAccu = 0.0;
			}
		}
		/// <summary>
		/// Numeric setter chosen by the hash argument; only double and int fields appear, and
		/// iterCount truncates the double toward zero. Hashes not listed go to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double @value, bool handleProperties) {
			switch (hash) {
				case 991331877:
				{
					this.varianceAccu = @value;
					return @value;
				}
				case 208049401:
				{
					this.meanAccu = @value;
					return @value;
				}
				case 1623894721:
				{
					this.timeAccu = @value;
					return @value;
				}
				case 1571187822:
				{
					this.updateInterval = @value;
					return @value;
				}
				case 980025565:
				{
					this.iterTimeStart = @value;
					return @value;
				}
				case 12914069:
				{
					this.firstIterTime = @value;
					return @value;
				}
				case 1243052183:
				{
					this.iterCount = ((int) (@value) );
					return @value;
				}
				default:
				{
					return base.__hx_setField_f(field, hash, @value, handleProperties);
				}
			}
		}
		/// <summary>
		/// Boxed setter covering all nine data fields, converting through the runtime helpers; it
		/// returns the value as passed in, not the converted one.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			switch (hash) {
				case 991331877:
				{
					this.varianceAccu = global::haxe.lang.Runtime.toDouble(@value);
					return @value;
				}
				case 208049401:
				{
					this.meanAccu = global::haxe.lang.Runtime.toDouble(@value);
					return @value;
				}
				case 1623894721:
				{
					this.timeAccu = global::haxe.lang.Runtime.toDouble(@value);
					return @value;
				}
				case 242125782:
				{
					this.writeToFile = global::haxe.lang.Runtime.toBool(@value);
					return @value;
				}
				case 783735186:
				{
					this.prefix = global::haxe.lang.Runtime.toString(@value);
					return @value;
				}
				case 1571187822:
				{
					this.updateInterval = global::haxe.lang.Runtime.toDouble(@value);
					return @value;
				}
				case 980025565:
				{
					this.iterTimeStart = global::haxe.lang.Runtime.toDouble(@value);
					return @value;
				}
				case 12914069:
				{
					this.firstIterTime = global::haxe.lang.Runtime.toDouble(@value);
					return @value;
				}
				case 1243052183:
				{
					this.iterCount = global::haxe.lang.Runtime.toInt(@value);
					return @value;
				}
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
			}
		}
		/// <summary>
		/// Methods come back as closures bound to this instance so they can be called later; data
		/// fields are returned boxed.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1656436131:
				{
					return new global::haxe.lang.Closure(this, "iterEnd", 1656436131);
				}
				case 476281537:
				{
					return new global::haxe.lang.Closure(this, "_accumulate", 476281537);
				}
				case 991331877:
				{
					return this.varianceAccu;
				}
				case 208049401:
				{
					return this.meanAccu;
				}
				case 1623894721:
				{
					return this.timeAccu;
				}
				case 62892074:
				{
					return new global::haxe.lang.Closure(this, "iterStart", 62892074);
				}
				case 242125782:
				{
					return this.writeToFile;
				}
				case 783735186:
				{
					return this.prefix;
				}
				case 1571187822:
				{
					return this.updateInterval;
				}
				case 980025565:
				{
					return this.iterTimeStart;
				}
				case 12914069:
				{
					return this.firstIterTime;
				}
				case 1243052183:
				{
					return this.iterCount;
				}
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}
		/// <summary>
		/// Unboxed numeric getter; iterCount widens to double, and the bool and string fields fall
		/// through to the base class.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 991331877:
				{
					return this.varianceAccu;
				}
				case 208049401:
				{
					return this.meanAccu;
				}
				case 1623894721:
				{
					return this.timeAccu;
				}
				case 1571187822:
				{
					return this.updateInterval;
				}
				case 980025565:
				{
					return this.iterTimeStart;
				}
				case 12914069:
				{
					return this.firstIterTime;
				}
				case 1243052183:
				{
					return this.iterCount;
				}
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
			}
		}
		/// <summary>
		/// All three methods return void, so a matched call yields null; _accumulate takes its
		/// sample from the first dynamic argument.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
			switch (hash) {
				case 1656436131:
				{
					this.iterEnd();
					break;
				}
				case 476281537:
				{
					this._accumulate(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				case 62892074:
				{
					this.iterStart();
					break;
				}
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
			}
			return null;
		}
		/// <summary>
		/// Adds the nine data fields, but not the methods, before the base class appends its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("varianceAccu");
			baseArr.push("meanAccu");
			baseArr.push("timeAccu");
			baseArr.push("writeToFile");
			baseArr.push("prefix");
			baseArr.push("updateInterval");
			baseArr.push("iterTimeStart");
			baseArr.push("firstIterTime");
			baseArr.push("iterCount");
			base.__hx_getFields(baseArr);
		}
	}
}
