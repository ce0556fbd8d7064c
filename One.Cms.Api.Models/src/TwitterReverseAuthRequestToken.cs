/*
 * Holds two strings, Parameters and Target, with no parsing or checks.
 */
namespace One.Cms.Api.Models{
    public class TwitterReverseAuthRequestToken{
        public string Parameters { get; set; }

        public string Target { get; set; }
    }
}
