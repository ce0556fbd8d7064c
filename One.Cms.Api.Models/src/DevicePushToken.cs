/*
 * Pairs two token strings, DeviceToken and PushToken, without any checking or logic.
 */
namespace One.Cms.Api.Models
{
    public class DevicePushToken
    {
        public string DeviceToken { get; set; }
        public string PushToken { get; set; }
    }
}
