/*
 * Holds a category's settable fields with no logic; unset strings stay null, the ints 0 and the
 * flags false.
 */
namespace One.Cms.Api.Models{
    public class Category{
        public int CategoryId {get; set;}
        public string ColorCode {get; set;}
        public bool IsDefault {get; set;}
        public bool IsUserCategory {get; set;}
        public string Name {get; set;}
        public int Order {get; set;}
        public string TypeType {get; set;}
        public string Description {get; set;}
    }
}
