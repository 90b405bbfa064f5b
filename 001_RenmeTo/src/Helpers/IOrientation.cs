namespace RenmeTo.Helpers
{
    /// <summary>
    /// Turns the phone's screen rotation on and off; each platform registers its own through
    /// DependencyService.
    /// </summary>
    public interface IOrientation
    {
        /// <summary>
        /// Keeps the screen in landscape when isLandscape is true, else in portrait.
        /// </summary>
        void LockOrientation(bool isLandscape);

        void UnlockOrientation();
    }
}
