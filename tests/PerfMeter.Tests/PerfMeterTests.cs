/*
 * xUnit tests for PerfMeter. Each test runs in a fresh temporary folder with Console output
 * captured in a StringWriter, so the test can inspect trace lines and report files. One test runs
 * the whole program and checks the report files it leaves. One drives iterStart and iterEnd by
 * hand until the first trace appears, then checks the report's numbers against each other. One
 * feeds _accumulate known times, and one exercises field access by name and hash. xUnit builds a
 * new instance per test and calls Dispose afterwards, which undoes the process-wide directory and
 * Console changes.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using haxe.lang;
using haxe.root;
namespace PerfMeter.Tests{
	public class PerfMeterTests : IDisposable {
		readonly string oldDir = Directory.GetCurrentDirectory();
		readonly TextWriter oldOut = Console.Out;
		readonly StringWriter output = new StringWriter();
		public PerfMeterTests() {
			// Each test gets its own folder, so a file-name search only finds files that this test
			// wrote.
			Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("perfmeter").FullName);
			Console.SetOut(this.output);
		}
		public void Dispose() {
			Console.SetOut(this.oldOut);
			string dir = Directory.GetCurrentDirectory();
			// The old directory must be current again before the temporary one is deleted, along
			// with everything the test wrote.
			Directory.SetCurrentDirectory(this.oldDir);
			Directory.Delete(dir, true);
		}
		static double number(Match m, string name) {
			return double.Parse(m.Groups[name].Value, System.Globalization.CultureInfo.InvariantCulture);
		}
		[Fact]
		public void MainWritesAReportFileAboutEveryFiveSeconds() {
			EntryPoint__Main.Main();
			string[] files = Directory.GetFiles(".", "PerfMeter-LocalTest-*.txt");
			// The test asks for at least four files rather than an exact count, so timing
			// variation does not decide the result.
			Assert.True(files.Length >= 4, "report files: " + files.Length);
			foreach (string file in files) {
				string[] lines = File.ReadAllLines(file);
				Assert.Single(lines);
				Assert.StartsWith("PerfMeter LocalTest Report: Iterations=", lines[0]);
			}
		}
		[Theory]
		[InlineData(true, 50)]
		[InlineData(false, 50)]
		[InlineData(false, 400)]
		public void TimedLoopTracesOneReportAndStartsOver(bool writeToFile, int sleep) {
			global::haxe.root.PerfMeter meter = new global::haxe.root.PerfMeter("Unit", new Null<double>(0.3, true), new Null<bool>(writeToFile, true));
			int n = 0;
			// The loop stops at the first traced line. The cap of 100 iterations ends a run that
			// never reports.
			while (this.output.ToString().Length == 0 && n < 100) {
				meter.iterStart();
				System.Threading.Thread.Sleep(sleep);
				meter.iterEnd();
				n++;
			}
			string line = this.output.ToString().TrimEnd('\n');
			// PerfMeter.hx:77 is the file and line that the trace prints ahead of the message.
			// Group 1 holds the bare report, which is what the file must contain exactly.
			Match m = Regex.Match(line, @"^PerfMeter\.hx:77: (PerfMeter Unit Report: Iterations=(?<n>\d+)\tTotal time=(?<total>\S+)\tMean \(gross\)=(?<gross>\S+)\tMean \(accu\)=(?<accu>\S+)\tVar=(?<var>\S+)\tSD=(?<sd>\S+))$");
			Assert.True(m.Success, line);
			Assert.Equal(n, int.Parse(m.Groups["n"].Value));
			// Total time must cover the time slept, minus 1 ms of slack. For example, 7 iterations
			// of 50 ms need at least 0.349 s.
			Assert.True(number(m, "total") >= n * sleep / 1000.0 - 1e-3, line);
			Assert.True(number(m, "var") >= 0, line);
			Assert.Equal(number(m, "sd") * number(m, "sd"), number(m, "var"), 12);
			Assert.Equal(number(m, "accu"), number(m, "gross"), 12);
			string[] files = Directory.GetFiles(".", "PerfMeter-Unit-*.txt");
			Assert.Equal(writeToFile ? 1 : 0, files.Length);
			if (writeToFile) {
				Assert.Equal(m.Groups[1].Value, File.ReadAllText(files[0]));
			}
			// After a report the meter must be reset to start a new interval.
			Assert.Equal(0, meter.iterCount);
			Assert.Equal(0.0, meter.timeAccu);
			Assert.Equal(0.0, meter.firstIterTime);
		}
		[Fact]
		public void AccumulateKeepsWelfordMeanAndSumOfSquares() {
			global::haxe.root.PerfMeter meter = new global::haxe.root.PerfMeter("Stats", default(Null<double>), default(Null<bool>));
			// iterCount is set to the 1-based index before each call. Mean goes 1, then
			// 1+(3-1)/2=2. The squared-deviation sum adds (3-1)*(3-2)=2, which here equals the n-1
			// sample variance too.
			meter.iterCount = 1;
			meter._accumulate(1.0);
			meter.iterCount = 2;
			meter._accumulate(3.0);
			Assert.Equal(2.0, meter.meanAccu);
			Assert.Equal(2.0, meter.varianceAccu);
			Assert.Equal(4.0, meter.timeAccu);
		}
		[Fact]
		public void DynamicAccessByNameAndHash() {
			global::haxe.root.PerfMeter meter = new global::haxe.root.PerfMeter("Dyn", default(Null<double>), default(Null<bool>));
			// 3.7 goes through the double setter and must read back as 3, so it is truncated.
			meter.__hx_setField_f("iterCount", 1243052183, 3.7, false);
			Assert.Equal(3, meter.iterCount);
			meter.__hx_setField("prefix", 783735186, "Renamed", false);
			meter.__hx_setField("writeToFile", 242125782, false, false);
			Assert.Equal("Renamed", meter.__hx_getField("prefix", 783735186, true, false, false));
			Assert.Equal(false, meter.__hx_getField("writeToFile", 242125782, true, false, false));
			Function iterStart = (Function) meter.__hx_getField("iterStart", 62892074, true, false, false);
			iterStart.__hx_invokeDynamic(new global::haxe.root.Array(new object[0]));
			Assert.True(meter.firstIterTime > 0);
			meter.__hx_invokeField("_accumulate", 476281537, new global::haxe.root.Array(new object[]{0.25}));
			Assert.Equal(0.25, meter.timeAccu);
			Array<object> fields = new Array<object>();
			meter.__hx_getFields(fields);
			Assert.Equal(new object[]{"varianceAccu", "meanAccu", "timeAccu", "writeToFile", "prefix", "updateInterval", "iterTimeStart", "firstIterTime", "iterCount"}, fields);
			Assert.Throws<MissingFieldException>(() => meter.__hx_getField("unknown", 1, true, false, false));
			Assert.Null(meter.__hx_getField("unknown", 1, false, false, false));
		}
	}
}
