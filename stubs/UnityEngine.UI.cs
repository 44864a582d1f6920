// Stand-in for Unity's UI: only what the game sets.
namespace UnityEngine.UI;

public class Image { public float fillAmount = 1; }

public class Text { public string text; }
