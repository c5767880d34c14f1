/*
 * Exposes a part category tree, fetched either synchronously or as a task.
 */
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;

using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch;

public interface IHasPartCategories
{
  CategoriesTree GetCategories();
  Task<CategoriesTree> GetCategoriesAsync();
}
