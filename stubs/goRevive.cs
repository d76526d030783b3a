// Stand-in for the namespace goRevive.UI, which src/enemyB.cs imports and uses nothing from; a namespace
// exists for another assembly only through a type in it.
namespace goRevive.UI
{
    internal static class NamespacePlaceholder { }
}
