namespace RenmeTo.Services.Multimedia
{
    /// <summary>
    /// How much of the file an upload has sent so far, from 0 to 100.
    /// </summary>
    public class FileUploadProgress
    {
        public FileUploadProgress(double percentage)
        {
            Percentage = percentage;
        }

        public double Percentage { get; set; }
    }
}
