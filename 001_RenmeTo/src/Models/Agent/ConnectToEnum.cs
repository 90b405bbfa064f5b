namespace RenmeTo.Models.Agent
{
    /// <summary>
    /// Connection modes sent as ConnectLenderInputModel.Mode: 1 connect, 2 disconnect.
    /// </summary>
    public enum ConnectToEnum
    {
        Save = 1,
        Diconnect = 2
    }
}
