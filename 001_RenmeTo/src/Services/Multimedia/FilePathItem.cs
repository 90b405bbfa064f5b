namespace RenmeTo.Services.Multimedia
{
    /// <summary>
    /// A file to upload: its path on the phone and the form field it is sent under.
    /// </summary>
    public class FilePathItem
    {
        public FilePathItem(string field, string path)
        {
            Field = field;
            Path = path;
        }

        public string Field { get; set; }
        public string Path { get; set; }
    }
}
