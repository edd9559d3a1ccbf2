// Stand-in for TextMesh Pro: the text components that the scripts read and write.
using UnityEngine;

namespace TMPro;

public class TextMeshPro : MonoBehaviour
{
    public string text = "";
}

public class TMP_InputField : MonoBehaviour
{
    public string text = "";
}
