// Imported by GlassHolderManager, IndianDishesHolderManager and Jicer_Soda_Manager; nothing is
// taken from it.
namespace Managers
{
}
