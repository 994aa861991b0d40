// Stands in for ComponentOne's C1.Win.C1Input (not to be had here): the error settings that the
// designers give the text boxes (kept, not used).
namespace C1.Win.C1Input
{
    public class ErrorInfo
    {
        public string ErrorMessage { get; set; }
        public string ErrorMessageCaption { get; set; }
        public bool ShowErrorMessage { get; set; }
    }
}
