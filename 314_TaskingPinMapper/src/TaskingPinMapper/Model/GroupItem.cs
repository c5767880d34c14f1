/*
 * A named group and the electrical type of the pins it collects.
 */
using EDP;

namespace TaskingPinMapper.Model
{
    public class GroupItem
    {
        public string Name { get; set; }
        public TPinElectrical Electrical { get; set; }
    }
}
