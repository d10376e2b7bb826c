// Stand-in for TextMesh Pro's TextMeshProUGUI: not TextMesh Pro, only the member that the game's
// scripts call.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }
}
