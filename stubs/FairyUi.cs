// Stand-in for the FairyUi namespace that the generated views import: they use no type of it.
namespace FairyUi
{
}
