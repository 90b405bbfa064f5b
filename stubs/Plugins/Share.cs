// Stand-in for the Plugin.Share library (Xam.Plugin.Share, not served by any registry here): only the members this app calls.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static ShareImplementation Current { get; } = new ShareImplementation();
    }

    // Prints what the phone would share or copy as one line on Console.Out.
    public class ShareImplementation
    {
        public Task<bool> SetClipboardText(string text, string label)
        {
            Console.Out.WriteLine("> clipboard " + Quote(text));
            return Task.FromResult(true);
        }

        public Task<bool> Share(ShareMessage message)
        {
            Console.Out.WriteLine("> share " + Quote(message?.Title) + " " + Quote(message?.Text));
            return Task.FromResult(true);
        }

        static string Quote(string text)
        {
            return "\"" + (text ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"";
        }
    }
}

namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Title { get; set; }

        public string Text { get; set; }
    }
}
