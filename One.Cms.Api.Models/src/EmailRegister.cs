/*
 * Plain property bag carrying a registration's e-mail address, first and last name, and password.
 */
namespace One.Cms.Api.Models{
    public class EmailRegister{
        public string Email {get; set;}
        public string Firstname {get; set;}
        public string Lastname {get; set;}
        public string Password {get; set;}
    }
}
