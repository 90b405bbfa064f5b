// Stand-in helpers for the Android API stand-in (not an Android API): runs Debian's ffmpeg and ffprobe, splits
// a command line the way a shell would, and reads a font's advance widths for text measuring.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Android.Runtime
{
    static class Tools
    {
        /// <summary>
        /// Splits a command line into arguments as a POSIX shell does, without expanding anything:
        /// '...' is taken as it stands, "..." too except for \" and \\, and quoted and unquoted pieces
        /// with no space between them make one argument.
        /// </summary>
        public static List<string> SplitCommandLine(string line)
        {
            var args = new List<string>();
            var current = new StringBuilder();
            bool inArgument = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '\'')
                {
                    int end = line.IndexOf('\'', i + 1);
                    if (end < 0) throw new ArgumentException("unclosed ' in: " + line);
                    current.Append(line, i + 1, end - i - 1);
                    i = end;
                    inArgument = true;
                }
                else if (c == '"')
                {
                    for (i++; i < line.Length && line[i] != '"'; i++)
                    {
                        if (line[i] == '\\' && i + 1 < line.Length && (line[i + 1] == '"' || line[i + 1] == '\\'))
                            i++;
                        current.Append(line[i]);
                    }
                    if (i >= line.Length) throw new ArgumentException("unclosed \" in: " + line);
                    inArgument = true;
                }
                else if (c == '\\' && i + 1 < line.Length)
                {
                    current.Append(line[++i]);
                    inArgument = true;
                }
                else if (char.IsWhiteSpace(c))
                {
                    if (inArgument) args.Add(current.ToString());
                    current.Clear();
                    inArgument = false;
                }
                else
                {
                    current.Append(c);
                    inArgument = true;
                }
            }
            if (inArgument) args.Add(current.ToString());
            return args;
        }

        /// <summary>
        /// Runs a program of this machine and hands each line it writes to output; returns its exit code.
        /// </summary>
        public static async Task<int> RunAsync(string program, IEnumerable<string> args, Action<string> output)
        {
            var info = new ProcessStartInfo(program)
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                UseShellExecute = false,
            };
            foreach (var a in args) info.ArgumentList.Add(a);
            using (var process = new Process { StartInfo = info })
            {
                DataReceivedEventHandler handler = (s, e) => { if (e.Data != null) output?.Invoke(e.Data); };
                process.OutputDataReceived += handler;
                process.ErrorDataReceived += handler;
                try
                {
                    process.Start();
                }
                catch (System.ComponentModel.Win32Exception e)
                {
                    throw new InvalidOperationException(program + " is not installed on this machine (Debian package ffmpeg)", e);
                }
                process.StandardInput.Close();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                await process.WaitForExitAsync().ConfigureAwait(false);
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Runs a program and returns what it wrote to standard output, or null when it failed.
        /// </summary>
        public static string Run(string program, params string[] args)
        {
            var output = new StringBuilder();
            var info = new ProcessStartInfo(program) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            foreach (var a in args) info.ArgumentList.Add(a);
            using (var process = new Process { StartInfo = info })
            {
                try
                {
                    process.Start();
                }
                catch (System.ComponentModel.Win32Exception e)
                {
                    throw new InvalidOperationException(program + " is not installed on this machine (Debian package ffmpeg)", e);
                }
                var stderr = process.StandardError.ReadToEndAsync();
                string stdout = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                stderr.Wait();
                return process.ExitCode == 0 ? stdout : null;
            }
        }

        /// <summary>
        /// The phone's sans-serif font: the first of the Debian fonts below that is installed.
        /// </summary>
        public static string SystemFontPath()
        {
            string[] candidates =
            {
                "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",             // fonts-dejavu-core
                "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf", // fonts-liberation
                "/usr/share/fonts/truetype/freefont/FreeSans.ttf",             // fonts-freefont-ttf
                "/usr/share/fonts/opentype/freefont/FreeSans.otf",             // fonts-freefont-otf
            };
            foreach (var path in candidates)
                if (System.IO.File.Exists(path)) return path;
            throw new FileNotFoundException("no sans-serif font is installed: install the Debian package fonts-dejavu-core");
        }
    }

    /// <summary>
    /// The advance widths of an OpenType or TrueType font (tables head, hhea, hmtx and a format 4 cmap),
    /// which is what measuring a line of text needs.
    /// </summary>
    sealed class FontMetrics
    {
        readonly byte[] font;
        readonly int unitsPerEm, ascender, descender, numberOfHMetrics, hmtx, cmap4;

        public FontMetrics(byte[] font)
        {
            this.font = font;
            int numTables = U16(4);
            int head = 0, hhea = 0, cmap = 0;
            for (int i = 0; i < numTables; i++)
            {
                int record = 12 + 16 * i;
                string tag = Encoding.ASCII.GetString(font, record, 4);
                int offset = (int)U32(record + 8);
                if (tag == "head") head = offset;
                else if (tag == "hhea") hhea = offset;
                else if (tag == "hmtx") hmtx = offset;
                else if (tag == "cmap") cmap = offset;
            }
            if (head == 0 || hhea == 0 || hmtx == 0 || cmap == 0)
                throw new InvalidDataException("not an OpenType or TrueType font");
            unitsPerEm = U16(head + 18);
            ascender = (short)U16(hhea + 4);
            descender = (short)U16(hhea + 6);
            numberOfHMetrics = U16(hhea + 34);
            int subtables = U16(cmap + 2);
            for (int i = 0; i < subtables && cmap4 == 0; i++)
            {
                int platform = U16(cmap + 4 + 8 * i), encoding = U16(cmap + 6 + 8 * i);
                int offset = cmap + (int)U32(cmap + 8 + 8 * i);
                if ((platform == 3 && encoding == 1 || platform == 0) && U16(offset) == 4)
                    cmap4 = offset;
            }
            if (cmap4 == 0) throw new InvalidDataException("the font has no Unicode character map");
        }

        int U16(int at) => font[at] << 8 | font[at + 1];
        uint U32(int at) => (uint)(font[at] << 24 | font[at + 1] << 16 | font[at + 2] << 8 | font[at + 3]);

        int Glyph(char c)
        {
            int segments = U16(cmap4 + 6) / 2;
            int ends = cmap4 + 14, starts = ends + 2 * segments + 2, deltas = starts + 2 * segments, ranges = deltas + 2 * segments;
            for (int i = 0; i < segments; i++)
            {
                if (U16(ends + 2 * i) < c) continue;
                int start = U16(starts + 2 * i);
                if (start > c) return 0;
                int delta = U16(deltas + 2 * i), range = U16(ranges + 2 * i);
                if (range == 0) return (c + delta) & 0xFFFF;
                int glyph = U16(ranges + 2 * i + range + 2 * (c - start));
                return glyph == 0 ? 0 : (glyph + delta) & 0xFFFF;
            }
            return 0;
        }

        /// <summary>Width of the text in pixels at a size of sizePx pixels.</summary>
        public float Width(string text, float sizePx)
        {
            long units = 0;
            foreach (char c in text)
            {
                int glyph = Math.Min(Glyph(c), numberOfHMetrics - 1);
                units += U16(hmtx + 4 * glyph);
            }
            return units * sizePx / unitsPerEm;
        }

        public float Ascent(float sizePx) => ascender * sizePx / unitsPerEm;
        public float Descent(float sizePx) => -descender * sizePx / unitsPerEm;
    }
}
