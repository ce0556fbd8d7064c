namespace One.Cms.Api.Models{
    /// <summary>
    /// Declared in SocialLogin.cs but named FacebookLogin; use the class name when referencing it.
    /// </summary>
    public class FacebookLogin{
        public string AccessToken { get; set; }
    }
}
