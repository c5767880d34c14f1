/*
 * Component category; ParentCategoryId is nullable and null when no parent is given.
 */
namespace Melnotro.Alnevio.Dto
{
    public class ComponentCategory
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int? ParentCategoryId { get; set; }
    }
}
