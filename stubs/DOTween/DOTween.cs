// Stand-in for the DOTween asset. Scripts only import its namespace and call nothing of it; the
// namespace needs one type to exist.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
