/*
 * Plain holder for license details: product, email, serial number, trial day count and expiry
 * text.
 */
namespace Wpf.Models
{
    public class License
    {
        public string ProductId { get; set; }
        public string EmailAddress { get; set; }
        public string SerialNumber { get; set; }
        public int TrialDays { get; set; }
        public string ExpiredDate { get; set; }
    }
}
