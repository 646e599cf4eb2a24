// Imported by the Pratha, Kabab, Kheer and Nan upgrade scripts; nothing is taken from it.
namespace Stores
{
}
