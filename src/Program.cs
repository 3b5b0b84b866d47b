/*
 * Reads an FBX file path and a motion end time, given in 60 FPS frames, from the command-line
 * arguments or from console prompts when they are absent. It then passes the path to a
 * ModelConverterCore as an LMT_FBX source and calls fixFbxSettings with that frame count.
 */
using System;
using System.Text;
using System.IO;
using ModelUtils;

namespace FBXSetting {
    class Program {

        /// <summary>
        /// Indexes 0 and 1 are prompts, 2 asks to re-enter a number, 3 reports a missing file, 4
        /// takes the path and frame count, and 5 reports completion.
        /// </summary>
        static string[] messages = new string[] {
            "修正するFBXファイルのパスを入力してください。",
            "モーションの終了時間を60FPS基準のフレーム数単位の数値で入力してください。",
            "数値形式で入力してください。",
            "入力されたファイルが見つかりませんでした。終了します。",
            "{0}のモーションの終了時間を{1}フレームに変更します。",
            "変更が完了しました。"
        };

        static void Main(string[] args) {
            string input = "";
            if (args.Length >= 1) {
                input = args[0];
            } else {
                Console.WriteLine(messages[0]);
                input = Console.ReadLine();
            }

            int endTime = 0;
            // The second argument is used only if it parses as an int; otherwise the console is
            // read until a line parses.
            if (!(args.Length >= 2 && int.TryParse(args[1], out endTime))) {
                Console.WriteLine(messages[1]);
                string line;
                while (!int.TryParse(line = Console.ReadLine(), out endTime)) {
                    // ReadLine gives null at end of input, which ends the program instead of
                    // looping forever.
                    if (line == null) return;
                    Console.WriteLine(messages[2]);
                }
            }
            if (!File.Exists(input)) {
                Console.WriteLine(messages[3]);
                System.Threading.Thread.Sleep(1000);
                return;
            }

            Console.WriteLine(String.Format(messages[4], input, endTime));

            ModelConverterCore core = new ModelConverterCore();
            // The path string itself, encoded as UTF-8 bytes, is passed rather than the file's
            // contents.
            core.setSource(Encoding.UTF8.GetBytes(input), SourceType.LMT_FBX);
            core.fixFbxSettings(endTime);

            Console.WriteLine(messages[5]);
            System.Threading.Thread.Sleep(1000);
        }
    }

}
