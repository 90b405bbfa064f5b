namespace RenmeTo.CustomControls
{
    /// <summary>
    /// What MyVideoPlayer is told to do through PlayerAction.
    /// </summary>
    public enum VideoState
    {
        PLAY,
        PAUSE,
        STOP
    }
}
