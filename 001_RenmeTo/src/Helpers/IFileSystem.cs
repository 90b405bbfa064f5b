namespace RenmeTo.Helpers
{
    /// <summary>
    /// The phone's file system; each platform registers its own through DependencyService.
    /// </summary>
    public interface IFileSystem
    {
        /// <summary>
        /// Size in bytes of the file at path.
        /// </summary>
        int GetByteCounts(string path);
    }
}
