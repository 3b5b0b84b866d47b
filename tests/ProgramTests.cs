/*
 * Runs the program's entry point in-process with redirected console input and output, then checks
 * the FBX file it rewrote. Each test drives the program through arguments or typed lines against a
 * temporary file.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace FBXSetting.Tests {
    public class ProgramTests {
        static string Run(string typed, params string[] args) {
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(typed));
            Console.SetOut(output);
            // The entry point comes from the assembly that holds the converter, so the program
            // must be built into that same assembly.
            typeof(ModelUtils.ModelConverterCore).Assembly.EntryPoint.Invoke(null, new object[] { args });
            return output.ToString();
        }

        static string BinaryFbx(long ticks) {
            string time = "S\x05\0\0\0KTimeS\x04\0\0\0TimeS\0\0\0\0L" + Encoding.Latin1.GetString(BitConverter.GetBytes(ticks));
            return "Kaydara FBX Binary  \0S\f\0\0\0TimeSpanStop" + time + "S\t\0\0\0LocalStop" + time;
        }

        [Fact]
        public void SetsBinaryFbxFromArguments() {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, Encoding.Latin1.GetBytes(BinaryFbx(0)));
            Assert.Contains("120フレームに変更します。", Run("", path, "120"));
            // Both time records now hold 120 × 769769300 = 92372316000 ticks as eight bytes.
            Assert.Equal(BinaryFbx(120 * 769769300L), Encoding.Latin1.GetString(File.ReadAllBytes(path)));
        }

        [Fact]
        public void AsksAgainAndSetsAsciiFbx() {
            string path = Path.GetTempFileName();
            string line = "P: \"ReferenceStop\", \"KTime\", \"Time\", \"\",";
            File.WriteAllText(path, line + "0\n");
            Assert.Contains("数値形式で入力してください。", Run(path + "\nabc\n90\n"));
            // The line "abc" is rejected and 90 is accepted, so 90 × 769769300 = 69279237000
            // replaces the trailing 0.
            Assert.Equal(line + "69279237000\n", File.ReadAllText(path));
        }

        [Fact]
        public void StopsWhenFileIsMissing() {
            string output = Run("", Path.Combine(Path.GetTempPath(), "missing.fbx"), "10");
            Assert.Contains("入力されたファイルが見つかりませんでした。", output);
            Assert.DoesNotContain("変更が完了しました。", output);
        }
    }
}
