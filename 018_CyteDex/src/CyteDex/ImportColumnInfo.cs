/*
 * Holds the settings for one import column, and ImportColumnInfoCollection looks it up by its
 * Name.
 */
namespace CyteDex
{
    public class ImportColumnInfo
    {
        public string Name { get; set; }
        public string TableField { get; set; }
        public string SaveName { get; set; }
        public bool AllowNull { get; set; }
        public string ValidateQuery { get; set; }
    }
}
