/*
 * Holds a single nested data shape, Rootobject, with four string properties and one boolean flag
 * and no behavior.
 */
namespace TbTmCaiji.Model
{
    public class Model_domin
    {
        public class Rootobject
        {
            public string result { get; set; }
            public string source { get; set; }
            public string domain { get; set; }
            public string seller { get; set;}
            public bool hidePriceRange { get; set; }
        }
    }
}
