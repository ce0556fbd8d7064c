/*
 * Property bag carrying an e-mail address, a reset code and the new password.
 */
namespace One.Cms.Api.Models{
    public class ResetPassword{
        public string Email {get; set;}
        public string Code {get; set;}
        public string Password {get; set;}
    }
}
