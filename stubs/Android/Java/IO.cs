// Stand-in for Java's java.io.File and java.io.FileInputStream as Xamarin.Android binds them (Java.IO): only
// the members 002_RenmeToDroidHelpers calls, on the files of this machine.
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Java.IO
{
    public class File
    {
        readonly string path;

        public File(string path)
        {
            this.path = path;
        }

        public string Name => Path.GetFileName(path.TrimEnd('/'));

        public string AbsolutePath => Path.GetFullPath(path);

        public string CanonicalPath => Path.GetFullPath(path);

        public bool Exists() => System.IO.File.Exists(path) || Directory.Exists(path);

        public bool Delete()
        {
            if (System.IO.File.Exists(path)) { System.IO.File.Delete(path); return true; }
            if (Directory.Exists(path) && !Directory.EnumerateFileSystemEntries(path).Any()) { Directory.Delete(path); return true; }
            return false;
        }

        /// <summary>Size in bytes; 0 when there is no such file.</summary>
        public long Length() => System.IO.File.Exists(path) ? new FileInfo(path).Length : 0;

        /// <summary>The files and folders in this folder, or null when it is not a folder.</summary>
        public Task<File[]> ListFilesAsync()
        {
            if (!Directory.Exists(path)) return Task.FromResult<File[]>(null);
            return Task.FromResult(Directory.GetFileSystemEntries(path).Select(p => new File(p)).ToArray());
        }
    }

    public class FileInputStream
    {
        readonly FileStream stream;

        public FileInputStream(File file)
        {
            stream = System.IO.File.OpenRead(file.AbsolutePath);
        }

        /// <summary>Reads up to buffer.Length bytes; -1 at the end of the file.</summary>
        public int Read(byte[] buffer)
        {
            int read = stream.Read(buffer, 0, buffer.Length);
            return read == 0 && buffer.Length > 0 ? -1 : read;
        }

        public void Close() => stream.Dispose();
    }
}
