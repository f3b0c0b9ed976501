/*
 * Data holder whose MaxPal is a string, not a number; NeedUpdate starts false and Number at 0.
 */
namespace Entities
{
    public class Terminal
    {
        public string Name { get; set; }
        public string Group { get; set; }
        public string Label { get; set; }
        public bool NeedUpdate { get; set; } = false;
        public string MaxPal { get; set; }
        public int Number { get; set; } = 0;

    }
}
