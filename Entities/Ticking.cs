/*
 * Data holder of strings, status flags and a check-in time; every string starts empty and every
 * flag starts false.
 */
namespace Entities
{
    public class Ticking
    {
        public string Tiers { get; set; } = string.Empty;
        public string Barcode { get; set; } = string.Empty;
        public string Codes { get; set; } = string.Empty;
        public string FullName { get; set; } = string.Empty;
        public bool IsNew { get; set; } = false;
        public bool IsUpdated { get; set; } = false;
        public bool IsValid { get; set; } = false;
        public bool IsCanceled { get; set; } = false;
        public bool IsDateValid { get; set; } = false;
        public bool IsTreated { get; set; } = false;
        public bool IsStarted { get; set; } = false;
        public bool IsFinish { get; set; } = false;
        public bool IsBreak { get; set; } = false;
        public string Device { get; set; } = string.Empty;
        /// <summary>
        /// CheckInTime has no initializer, so a new object holds DateTime.MinValue. The flags are
        /// independent booleans, so nothing here stops IsStarted and IsFinish from both being true.
        /// </summary>
        public DateTime CheckInTime { get; set; }

    }
}
