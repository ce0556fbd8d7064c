/*
 * Pairs an int CategoryId with an int Order; both are 0 if unset.
 */
namespace One.Cms.Api.Models{
    public class SubscribedCategory
    {
        public int CategoryId { get; set; }
        public int Order { get; set; }
    }
}
