namespace ZenleNex.Services
{
    /// <summary>
    /// Implemented by each platform: closes the app.
    /// </summary>
    public interface ILifeCycleManager
    {
        void CloseSelf();
    }
}
