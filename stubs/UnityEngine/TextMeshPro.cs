// Stand-in for Unity's engine, not Unity: TextMesh Pro's text, and the UI namespace that NewKidScript names.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.UI
{
    // The scripts use nothing here; the namespace only has to exist.
    class Nothing
    {
    }
}
