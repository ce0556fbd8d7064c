/*
 * Carries an email and a password as plain strings; nothing here validates either.
 */
namespace One.Cms.Api.Models{
    public class EmailLogin{
        public string Email {get; set;}

        public string Password {get; set;}
    }
}
