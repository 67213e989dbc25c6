namespace Fennotor.Timereg.UI
{
    /// <summary>
    /// Marks a view. ServiceRegistrator registers each view under its own interface derived from
    /// this one.
    /// </summary>
    public interface IView
    {
    }
}
