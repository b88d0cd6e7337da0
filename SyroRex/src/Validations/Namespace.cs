// EditMultipleTextForm imports this namespace; none of its types are used in the program.
namespace SyroRex.Data.Validations
{
}
