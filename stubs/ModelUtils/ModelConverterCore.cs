// Replaces the ModelUtils library, which cannot be had here, with only what FBXSetting calls.
using System.Buffers.Binary;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ModelUtils {
    public enum SourceType { LMT_FBX }

    public class ModelConverterCore {
        string path;

        public void setSource(byte[] source, SourceType type) {
            path = Encoding.UTF8.GetString(source);
        }

        /// <summary>
        /// Sets the end time properties of the binary or ASCII FBX file in place, in 60 FPS frames.
        /// </summary>
        public void fixFbxSettings(int endFrame) {
            long ticks = endFrame * 769769300L;
            byte[] time = new byte[8];
            BinaryPrimitives.WriteInt64LittleEndian(time, ticks);
            string names = "(?:TimeSpanStop|LocalStop|ReferenceStop)";
            string text = Encoding.Latin1.GetString(File.ReadAllBytes(path));
            text = Regex.Replace(text, "(S.\0\0\0" + names + "S\x05\0\0\0KTimeS\x04\0\0\0TimeS\0\0\0\0L).{8}",
                m => m.Groups[1].Value + Encoding.Latin1.GetString(time), RegexOptions.Singleline);
            text = Regex.Replace(text, "(\"" + names + "\", \"KTime\", \"Time\", \"\", ?)-?\\d+", "${1}" + ticks);
            File.WriteAllBytes(path, Encoding.Latin1.GetBytes(text));
        }
    }
}
