// Stand-in for TextMesh Pro, written for this project from how its scripts call it; not TextMesh Pro.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public int value;
    }
}
