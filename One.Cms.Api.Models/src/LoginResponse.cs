/*
 * Returns a DeviceToken string and an int UserId, which is 0 if never set.
 */
namespace One.Cms.Api.Models
{
    public class LoginResponse
    {
        public string DeviceToken { get; set; }
        public int UserId { get; set; }
    }
}
