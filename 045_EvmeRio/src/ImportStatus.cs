/*
 * Pairs a row's numeric status with its text; DataImporter stores one in each row's ImportStatus
 * column.
 */
namespace EvmeRio
{
    public class ImportStatus
    {
        public short Status { get; set; }
        public string Description { get; set; }
    }
}
