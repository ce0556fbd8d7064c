namespace One.Cms.Api.Models{
    /// <summary>
    /// Body of the Facebook sign-in request: the access token of the Facebook session.
    /// </summary>
    public class FacebookLogin{
        public string AccessToken { get; set; }
    }
}
