/*
 * Three string properties with no defaults, so each starts null.
 */
namespace Entities
{
    public class ScanProgress
    {
        public string Type { get; set; }
        public string BarCode { get; set; }
        public string User { get; set; }
    }
}
