namespace Fennotor.Timereg.Converters
{
    /// <summary>
    /// Converters shared by the Timereg views.
    /// </summary>
    public static class SharedConverters
    {
        // Calling this only ensures that the static constructor has run
        public static void InitializeStatic() { }
    }
}
