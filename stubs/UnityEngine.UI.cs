// Stand-in for Unity's UI Text component (Unity cannot run here; not the real engine): the
// text it would show.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
