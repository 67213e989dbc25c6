/*
 * Plain data holder pairing a completion key with its description text.
 */
namespace Fennotor.Timereg.Controls
{
    public class IntelliCompleteItem
    {
        public string Key { get; set; }
        public string Description { get; set; }
    }
}
