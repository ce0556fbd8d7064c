/*
 * Holds a single Email string, null until set, with no format check.
 */
namespace One.Cms.Api.Models{
    public class ForgotPassword{
        public string Email {get; set;}
    }
}
